namespace NORSALIO.WS {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vellalio.com/")]
    public class NORSALIOServerData {
        
        private NORSALIOSecureMessageType secureMessageTypeField;
        
        private bool secureSiteField;
        
        /// <remarks/>
        public NORSALIOSecureMessageType SecureMessageType {
            get {
                return this.secureMessageTypeField;
            }
            set {
                this.secureMessageTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool SecureSite {
            get {
                return this.secureSiteField;
            }
            set {
                this.secureSiteField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vellalio.com/")]
    public class NORSALIORecipientData {
        
        private int recipientIDField;
        
        private int distributionIDField;
        
        private string emailField;
        
        private bool collectedField;
        
        private int recipientTypeField;
        
        private string passwordField;
        
        /// <remarks/>
        public int RecipientID {
            get {
                return this.recipientIDField;
            }
            set {
                this.recipientIDField = value;
            }
        }
        
        /// <remarks/>
        public int DistributionID {
            get {
                return this.distributionIDField;
            }
            set {
                this.distributionIDField = value;
            }
        }
        
        /// <remarks/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public bool Collected {
            get {
                return this.collectedField;
            }
            set {
                this.collectedField = value;
            }
        }
        
        /// <remarks/>
        public int RecipientType {
            get {
                return this.recipientTypeField;
            }
            set {
                this.recipientTypeField = value;
            }
        }
        
        /// <remarks/>
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vellalio.com/")]
    public class NORSALIODistributionData {
        
        private int distributionIDField;
        
        private int userIDField;
        
        private string subjectField;
        
        private string messageField;
        
        private string secureMessageField;
        
        private string passwordField;
        
        private System.DateTime dateSentField;
        
        private System.DateTime dateExpiresField;
        
        private bool notifyField;
        
        private bool collectedField;
        
        private bool isExpiredField;
        
        private NORSALIORecipientData[] toRecipientsField;
        
        private NORSALIORecipientData[] ccRecipientsField;
        
        private NORSALIORecipientData[] bccRecipientsField;
        
        /// <remarks/>
        public int DistributionID {
            get {
                return this.distributionIDField;
            }
            set {
                this.distributionIDField = value;
            }
        }
        
        /// <remarks/>
        public int UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        public string Subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public string SecureMessage {
            get {
                return this.secureMessageField;
            }
            set {
                this.secureMessageField = value;
            }
        }
        
        /// <remarks/>
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DateSent {
            get {
                return this.dateSentField;
            }
            set {
                this.dateSentField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DateExpires {
            get {
                return this.dateExpiresField;
            }
            set {
                this.dateExpiresField = value;
            }
        }
        
        /// <remarks/>
        public bool Notify {
            get {
                return this.notifyField;
            }
            set {
                this.notifyField = value;
            }
        }
        
        /// <remarks/>
        public bool Collected {
            get {
                return this.collectedField;
            }
            set {
                this.collectedField = value;
            }
        }
        
        /// <remarks/>
        public bool IsExpired {
            get {
                return this.isExpiredField;
            }
            set {
                this.isExpiredField = value;
            }
        }
        
        /// <remarks/>
        public NORSALIORecipientData[] ToRecipients {
            get {
                return this.toRecipientsField;
            }
            set {
                this.toRecipientsField = value;
            }
        }
        
        /// <remarks/>
        public NORSALIORecipientData[] CcRecipients {
            get {
                return this.ccRecipientsField;
            }
            set {
                this.ccRecipientsField = value;
            }
        }
        
        /// <remarks/>
        public NORSALIORecipientData[] BccRecipients {
            get {
                return this.bccRecipientsField;
            }
            set {
                this.bccRecipientsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vellalio.com/")]
    public class NORSALIOUserGroupData {
        
        private int userGroupIDField;
        
        private string nameField;
        
        /// <remarks/>
        public int UserGroupID {
            get {
                return this.userGroupIDField;
            }
            set {
                this.userGroupIDField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vellalio.com/")]
    public class NORSALIOPermissionListItemData {
        
        private int folderPermissionIDField;
        
        private int folderIDField;
        
        private int permissionField;
        
        private int userIDField;
        
        private int userGroupIDField;
        
        /// <remarks/>
        public int FolderPermissionID {
            get {
                return this.folderPermissionIDField;
            }
            set {
                this.folderPermissionIDField = value;
            }
        }
        
        /// <remarks/>
        public int FolderID {
            get {
                return this.folderIDField;
            }
            set {
                this.folderIDField = value;
            }
        }
        
        /// <remarks/>
        public int Permission {
            get {
                return this.permissionField;
            }
            set {
                this.permissionField = value;
            }
        }
        
        /// <remarks/>
        public int UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        public int UserGroupID {
            get {
                return this.userGroupIDField;
            }
            set {
                this.userGroupIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vellalio.com/")]
    public class NORSALIOUserData {
        
        private int userIDField;
        
        private string nameField;
        
        private string domainUsernameField;
        
        private bool domainUserFlagField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string emailField;
        
        private int roleField;
        
        private bool activeField;
        
        private bool deletedField;
        
        private string userSyncIDField;
        
        private string fullNameField;
        
        private string sortableNameField;
        
        private System.Nullable<int> homeFolderIDField;
        
        /// <remarks/>
        public int UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string DomainUsername {
            get {
                return this.domainUsernameField;
            }
            set {
                this.domainUsernameField = value;
            }
        }
        
        /// <remarks/>
        public bool DomainUserFlag {
            get {
                return this.domainUserFlagField;
            }
            set {
                this.domainUserFlagField = value;
            }
        }
        
        /// <remarks/>
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        /// <remarks/>
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        /// <remarks/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public int Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }
        
        /// <remarks/>
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        /// <remarks/>
        public bool Deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
        
        /// <remarks/>
        public string UserSyncID {
            get {
                return this.userSyncIDField;
            }
            set {
                this.userSyncIDField = value;
            }
        }
        
        /// <remarks/>
        public string FullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }
        
        /// <remarks/>
        public string SortableName {
            get {
                return this.sortableNameField;
            }
            set {
                this.sortableNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> HomeFolderID {
            get {
                return this.homeFolderIDField;
            }
            set {
                this.homeFolderIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vellalio.com/")]
    public class NORSALIOFileSystemLogItemData {
        
        private int folderIDField;
        
        private int fileIDField;
        
        private int userIDField;
        
        private string emailAddressField;
        
        private int operationField;
        
        private string operationDescriptionField;
        
        private System.DateTime dateLoggedField;
        
        private string iPAddressField;
        
        private NORSALIOUserData userInfoField;
        
        /// <remarks/>
        public int FolderID {
            get {
                return this.folderIDField;
            }
            set {
                this.folderIDField = value;
            }
        }
        
        /// <remarks/>
        public int FileID {
            get {
                return this.fileIDField;
            }
            set {
                this.fileIDField = value;
            }
        }
        
        /// <remarks/>
        public int UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        public string EmailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
            }
        }
        
        /// <remarks/>
        public int Operation {
            get {
                return this.operationField;
            }
            set {
                this.operationField = value;
            }
        }
        
        /// <remarks/>
        public string OperationDescription {
            get {
                return this.operationDescriptionField;
            }
            set {
                this.operationDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DateLogged {
            get {
                return this.dateLoggedField;
            }
            set {
                this.dateLoggedField = value;
            }
        }
        
        /// <remarks/>
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
            }
        }
        
        /// <remarks/>
        public NORSALIOUserData UserInfo {
            get {
                return this.userInfoField;
            }
            set {
                this.userInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vellalio.com/")]
    public class NORSALIOFileMetadataItemData {
        
        private int fileMetadataIDField;
        
        private int fileIDField;
        
        private string nameField;
        
        private int dataTypeField;
        
        private object dataField;
        
        /// <remarks/>
        public int FileMetadataID {
            get {
                return this.fileMetadataIDField;
            }
            set {
                this.fileMetadataIDField = value;
            }
        }
        
        /// <remarks/>
        public int FileID {
            get {
                return this.fileIDField;
            }
            set {
                this.fileIDField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public int DataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
            }
        }
        
        /// <remarks/>
        public object Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vellalio.com/")]
    public class NORSALIOFolderMetadataItemData {
        
        private int folderMetadataIDField;
        
        private int folderIDField;
        
        private string nameField;
        
        private int dataTypeField;
        
        private object dataField;
        
        /// <remarks/>
        public int FolderMetadataID {
            get {
                return this.folderMetadataIDField;
            }
            set {
                this.folderMetadataIDField = value;
            }
        }
        
        /// <remarks/>
        public int FolderID {
            get {
                return this.folderIDField;
            }
            set {
                this.folderIDField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public int DataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
            }
        }
        
        /// <remarks/>
        public object Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vellalio.com/")]
    public class NORSALIOFileSearchPagingData {
        
        private string searchStringField;
        
        private int requestedStartIndexField;
        
        private int requestedLengthField;
        
        private int totalMatchingFilesField;
        
        private NORSALIOFileData[] pageFilesField;
        
        /// <remarks/>
        public string SearchString {
            get {
                return this.searchStringField;
            }
            set {
                this.searchStringField = value;
            }
        }
        
        /// <remarks/>
        public int RequestedStartIndex {
            get {
                return this.requestedStartIndexField;
            }
            set {
                this.requestedStartIndexField = value;
            }
        }
        
        /// <remarks/>
        public int RequestedLength {
            get {
                return this.requestedLengthField;
            }
            set {
                this.requestedLengthField = value;
            }
        }
        
        /// <remarks/>
        public int TotalMatchingFiles {
            get {
                return this.totalMatchingFilesField;
            }
            set {
                this.totalMatchingFilesField = value;
            }
        }
        
        /// <remarks/>
        public NORSALIOFileData[] PageFiles {
            get {
                return this.pageFilesField;
            }
            set {
                this.pageFilesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vellalio.com/")]
    public class NORSALIOFileData {
        
        private int fileIDField;
        
        private int parentFolderIDField;
        
        private string nameField;
        
        private long sizeField;
        
        private int effectivePermissionField;
        
        private System.DateTime dateCreatedField;
        
        private System.DateTime dateModifiedField;
        
        private int createdByUserIDField;
        
        private int modifiedByUserIDField;
        
        private int versionField;
        
        private bool isDeletedField;
        
        private bool isQuarantinedField;
        
        /// <remarks/>
        public int FileID {
            get {
                return this.fileIDField;
            }
            set {
                this.fileIDField = value;
            }
        }
        
        /// <remarks/>
        public int ParentFolderID {
            get {
                return this.parentFolderIDField;
            }
            set {
                this.parentFolderIDField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public long Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        /// <remarks/>
        public int EffectivePermission {
            get {
                return this.effectivePermissionField;
            }
            set {
                this.effectivePermissionField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DateCreated {
            get {
                return this.dateCreatedField;
            }
            set {
                this.dateCreatedField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DateModified {
            get {
                return this.dateModifiedField;
            }
            set {
                this.dateModifiedField = value;
            }
        }
        
        /// <remarks/>
        public int CreatedByUserID {
            get {
                return this.createdByUserIDField;
            }
            set {
                this.createdByUserIDField = value;
            }
        }
        
        /// <remarks/>
        public int ModifiedByUserID {
            get {
                return this.modifiedByUserIDField;
            }
            set {
                this.modifiedByUserIDField = value;
            }
        }
        
        /// <remarks/>
        public int Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public bool IsDeleted {
            get {
                return this.isDeletedField;
            }
            set {
                this.isDeletedField = value;
            }
        }
        
        /// <remarks/>
        public bool IsQuarantined {
            get {
                return this.isQuarantinedField;
            }
            set {
                this.isQuarantinedField = value;
            }
        }
    }
}
