namespace NORSALIO.WS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NORSALIOServiceSoap", Namespace="http://www.service.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NORSALIOFolderMetadataItemData[]))]
    public class NORSALIOService : System.Web.Services.Protocols.SoapHttpClientProtocol, NORSALIO.WS.Services.IFTHService, NORSALIO.WS.Services.IProxiableWebService {
        
        private System.Threading.SendOrPostCallback GetServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback OpenOperationCompleted;
        
        private System.Threading.SendOrPostCallback OpenWithTicketOperationCompleted;
        
        private System.Threading.SendOrPostCallback CloseOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRootFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFolderCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFolderByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFoldersOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchForFoldersOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchForFolders2OperationCompleted;
        
        private System.Threading.SendOrPostCallback AdvancedSearchForFoldersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFolderSizeOperationCompleted;

        private System.Threading.SendOrPostCallback GetFileCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchForFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchForFiles2OperationCompleted;
        
        private System.Threading.SendOrPostCallback AdvancedSearchForFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveFoldersOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveFilesOperationCompleted;

        private System.Threading.SendOrPostCallback GetFolderMetadataOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateFolderMetadataOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFolderMetadataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileMetadataOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateFileMetadataOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFileMetadataOperationCompleted;
          
        private System.Threading.SendOrPostCallback GetFolderPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFilePathOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFolderFilesystemLogOperationCompleted;

        private System.Threading.SendOrPostCallback GetFileFilesystemLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFolderPermissionListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetFolderPermissionListOperationCompleted;

        private System.Threading.SendOrPostCallback CreateUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateDomainUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserByUserSyncIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UndeleteUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserGroupOperationCompleted;

        private System.Threading.SendOrPostCallback GetDistributionCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDistributionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDistributionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDistributionFoldersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDistributionFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDistributionRecipientsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateDistribution2OperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteDistributionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddDistributionRecipientOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveDistributionFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveDistributionFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveDistributionRecipientOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExpireDistributionsNowOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExpireDistributionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ModifyDistributionOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <summary>
        /// prepares a web-proxy configuration to be used with web-services running behind a firewall
        /// </summary>
        /// <param name="config">the configuration class holding all the necessary parameters</param>
        /// <returns>the proxy that was set before the configuration was applied</returns>
        public System.Net.IWebProxy SetupProxy(global::NORSALIO.Config.ProxyConfig config) {
            System.Net.IWebProxy previousProxy = this.Proxy;
            if (config != null) {
                NORSALIO.Config.ProxySettings.ApplyTo(new NORSALIO.WS.Services.ProxyAwareWebService(this), config);
            }
            return previousProxy;
        }
        public void SetProxy(System.Net.IWebProxy proxy) {
            this.Proxy = proxy;
        }
        /// <remarks/>
        public NORSALIOService() {
            this.Url = "https://fileserver.example/WS3/fthservice.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if (((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetServerCompletedEventHandler GetServerCompleted;
        
        /// <remarks/>
        public event GetTimeCompletedEventHandler GetTimeCompleted;
        
        /// <remarks/>
        public event OpenCompletedEventHandler OpenCompleted;

        /// <remarks/>
        public event OpenWithTicketCompletedEventHandler OpenWithTicketCompleted;
        
        /// <remarks/>
        public event CloseCompletedEventHandler CloseCompleted;
        
        /// <remarks/>
        public event GetRootFolderCompletedEventHandler GetRootFolderCompleted;
        
        /// <remarks/>
        public event GetFolderCountCompletedEventHandler GetFolderCountCompleted;
        
        /// <remarks/>
        public event GetFolderCompletedEventHandler GetFolderCompleted;
        
        /// <remarks/>
        public event GetFolderByNameCompletedEventHandler GetFolderByNameCompleted;
        
        /// <remarks/>
        public event GetFoldersCompletedEventHandler GetFoldersCompleted;
        
        /// <remarks/>
        public event SaveFolderCompletedEventHandler SaveFolderCompleted;
        
        /// <remarks/>
        public event DeleteFolderCompletedEventHandler DeleteFolderCompleted;
        
        /// <remarks/>
        public event CreateFolderCompletedEventHandler CreateFolderCompleted;
        
        /// <remarks/>
        public event SearchForFoldersCompletedEventHandler SearchForFoldersCompleted;
        
        /// <remarks/>
        public event SearchForFolders2CompletedEventHandler SearchForFolders2Completed;
        
        /// <remarks/>
        public event AdvancedSearchForFoldersCompletedEventHandler AdvancedSearchForFoldersCompleted;
        
        /// <remarks/>
        public event GetFolderSizeCompletedEventHandler GetFolderSizeCompleted;

        /// <remarks/>
        public event GetFileCountCompletedEventHandler GetFileCountCompleted;
        
        /// <remarks/>
        public event GetFileCompletedEventHandler GetFileCompleted;

        /// <remarks/>
        public event GetFileByNameCompletedEventHandler GetFileByNameCompleted;
        
        /// <remarks/>
        public event GetFilesCompletedEventHandler GetFilesCompleted;

        /// <remarks/>
        public event SaveFileCompletedEventHandler SaveFileCompleted;

        /// <remarks/>
        public event DeleteFileCompletedEventHandler DeleteFileCompleted;

        /// <remarks/>
        public event SearchForFilesCompletedEventHandler SearchForFilesCompleted;
        
        /// <remarks/>
        public event SearchForFiles2CompletedEventHandler SearchForFiles2Completed;

        /// <remarks/>
        public event AdvancedSearchForFilesCompletedEventHandler AdvancedSearchForFilesCompleted;

        /// <remarks/>
        public event MoveFoldersCompletedEventHandler MoveFoldersCompleted;
        
        /// <remarks/>
        public event MoveFilesCompletedEventHandler MoveFilesCompleted;

        /// <remarks/>
        public event GetFolderMetadataCompletedEventHandler GetFolderMetadataCompleted;
        
        /// <remarks/>
        public event CreateFolderMetadataCompletedEventHandler CreateFolderMetadataCompleted;
        
        /// <remarks/>
        public event SaveFolderMetadataCompletedEventHandler SaveFolderMetadataCompleted;
        
        /// <remarks/>
        public event GetFileMetadataCompletedEventHandler GetFileMetadataCompleted;
        
        /// <remarks/>
        public event CreateFileMetadataCompletedEventHandler CreateFileMetadataCompleted;
        
        /// <remarks/>
        public event SaveFileMetadataCompletedEventHandler SaveFileMetadataCompleted;
        
        /// <remarks/>
        public event GetFolderPathCompletedEventHandler GetFolderPathCompleted;
        
        /// <remarks/>
        public event GetFilePathCompletedEventHandler GetFilePathCompleted;
        
        /// <remarks/>
        public event GetFolderFilesystemLogCompletedEventHandler GetFolderFilesystemLogCompleted;

        /// <remarks/>
        public event GetFileFilesystemLogCompletedEventHandler GetFileFilesystemLogCompleted;
        
        /// <remarks/>
        public event GetFolderPermissionListCompletedEventHandler GetFolderPermissionListCompleted;
        
        /// <remarks/>
        public event SetFolderPermissionListCompletedEventHandler SetFolderPermissionListCompleted;

        /// <remarks/>
        public event CreateUserCompletedEventHandler CreateUserCompleted;
        
        /// <remarks/>
        public event CreateDomainUserCompletedEventHandler CreateDomainUserCompleted;
        
        /// <remarks/>
        public event GetUserCompletedEventHandler GetUserCompleted;
        
        /// <remarks/>
        public event GetUserByUserSyncIDCompletedEventHandler GetUserByUserSyncIDCompleted;
        
        /// <remarks/>
        public event FindUsersCompletedEventHandler FindUsersCompleted;
        
        /// <remarks/>
        public event SaveUserCompletedEventHandler SaveUserCompleted;
        
        /// <remarks/>
        public event DeleteUserCompletedEventHandler DeleteUserCompleted;
        
        /// <remarks/>
        public event UndeleteUserCompletedEventHandler UndeleteUserCompleted;

        /// <remarks/>
        public event GetUserGroupCompletedEventHandler GetUserGroupCompleted;

        /// <remarks/>
        public event GetDistributionCountCompletedEventHandler GetDistributionCountCompleted;
        
        /// <remarks/>
        public event GetDistributionCompletedEventHandler GetDistributionCompleted;
        
        /// <remarks/>
        public event GetDistributionsCompletedEventHandler GetDistributionsCompleted;
        
        /// <remarks/>
        public event GetDistributionFoldersCompletedEventHandler GetDistributionFoldersCompleted;
        
        /// <remarks/>
        public event GetDistributionFilesCompletedEventHandler GetDistributionFilesCompleted;
        
        /// <remarks/>
        public event GetDistributionRecipientsCompletedEventHandler GetDistributionRecipientsCompleted;
        
        /// <remarks/>
        public event CreateDistribution2CompletedEventHandler CreateDistribution2Completed;
        
        /// <remarks/>
        public event DeleteDistributionCompletedEventHandler DeleteDistributionCompleted;
        
        /// <remarks/>
        public event AddDistributionRecipientCompletedEventHandler AddDistributionRecipientCompleted;
        
        /// <remarks/>
        public event RemoveDistributionFolderCompletedEventHandler RemoveDistributionFolderCompleted;
        
        /// <remarks/>
        public event RemoveDistributionFileCompletedEventHandler RemoveDistributionFileCompleted;
        
        /// <remarks/>
        public event RemoveDistributionRecipientCompletedEventHandler RemoveDistributionRecipientCompleted;
        
        /// <remarks/>
        public event ExpireDistributionsNowCompletedEventHandler ExpireDistributionsNowCompleted;
        
        /// <remarks/>
        public event ExpireDistributionsCompletedEventHandler ExpireDistributionsCompleted;
        
        /// <remarks/>
        public event ModifyDistributionCompletedEventHandler ModifyDistributionCompleted;
        
 
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetServer", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOServerData GetServer() {
            object[] results = this.Invoke("GetServer", new object[0]);
            return ((NORSALIOServerData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetServer(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServer", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOServerData EndGetServer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOServerData)(results[0]));
        }
        
        /// <remarks/>
        public void GetServerAsync() {
            this.GetServerAsync(null);
        }
        
        /// <remarks/>
        public void GetServerAsync(object userState) {
            if ((this.GetServerOperationCompleted == null)) {
                this.GetServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServerOperationCompleted);
            }
            this.InvokeAsync("GetServer", new object[0], this.GetServerOperationCompleted, userState);
        }
        
        private void OnGetServerOperationCompleted(object arg) {
            if ((this.GetServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServerCompleted(this, new GetServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetTime", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime GetTime() {
            object[] results = this.Invoke("GetTime", new object[0]);
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetTime(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTime", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public System.DateTime EndGetTime(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public void GetTimeAsync() {
            this.GetTimeAsync(null);
        }
        
        /// <remarks/>
        public void GetTimeAsync(object userState) {
            if ((this.GetTimeOperationCompleted == null)) {
                this.GetTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTimeOperationCompleted);
            }
            this.InvokeAsync("GetTime", new object[0], this.GetTimeOperationCompleted, userState);
        }
        
        private void OnGetTimeOperationCompleted(object arg) {
            if ((this.GetTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTimeCompleted(this, new GetTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/Open", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOSessionData Open(string userName, string password, int applicationID) {
            object[] results = this.Invoke("Open", new object[] {
                        userName,
                        password,
                        applicationID});
            return ((NORSALIOSessionData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginOpen(string userName, string password, int applicationID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Open", new object[] {
                        userName,
                        password,
                        applicationID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOSessionData EndOpen(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOSessionData)(results[0]));
        }
        
        /// <remarks/>
        public void OpenAsync(string userName, string password, int applicationID) {
            this.OpenAsync(userName, password, applicationID, null);
        }
        
        /// <remarks/>
        public void OpenAsync(string userName, string password, int applicationID, object userState) {
            if ((this.OpenOperationCompleted == null)) {
                this.OpenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenOperationCompleted);
            }
            this.InvokeAsync("Open", new object[] {
                        userName,
                        password,
                        applicationID}, this.OpenOperationCompleted, userState);
        }
        
        private void OnOpenOperationCompleted(object arg) {
            if ((this.OpenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OpenCompleted(this, new OpenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/OpenWithTicket", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOSessionData OpenWithTicket(string ticket, int applicationID) {
            object[] results = this.Invoke("OpenWithTicket", new object[] {
                        ticket,
                        applicationID});
            return ((NORSALIOSessionData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginOpenWithTicket(string ticket, int applicationID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("OpenWithTicket", new object[] {
                        ticket,
                        applicationID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOSessionData EndOpenWithTicket(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOSessionData)(results[0]));
        }
        
        /// <remarks/>
        public void OpenWithTicketAsync(string ticket, int applicationID) {
            this.OpenWithTicketAsync(ticket, applicationID, null);
        }
        
        /// <remarks/>
        public void OpenWithTicketAsync(string ticket, int applicationID, object userState) {
            if ((this.OpenWithTicketOperationCompleted == null)) {
                this.OpenWithTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenWithTicketOperationCompleted);
            }
            this.InvokeAsync("OpenWithTicket", new object[] {
                        ticket,
                        applicationID}, this.OpenWithTicketOperationCompleted, userState);
        }
        
        private void OnOpenWithTicketOperationCompleted(object arg) {
            if ((this.OpenWithTicketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OpenWithTicketCompleted(this, new OpenWithTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/Close", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Close(System.Guid sessionID) {
            this.Invoke("Close", new object[] {
                        sessionID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginClose(System.Guid sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Close", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndClose(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CloseAsync(System.Guid sessionID) {
            this.CloseAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void CloseAsync(System.Guid sessionID, object userState) {
            if ((this.CloseOperationCompleted == null)) {
                this.CloseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloseOperationCompleted);
            }
            this.InvokeAsync("Close", new object[] {
                        sessionID}, this.CloseOperationCompleted, userState);
        }
        
        private void OnCloseOperationCompleted(object arg) {
            if ((this.CloseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetRootFolder", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderData GetRootFolder(System.Guid sessionID) {
            object[] results = this.Invoke("GetRootFolder", new object[] {
                        sessionID});
            return ((NORSALIOFolderData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRootFolder(System.Guid sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRootFolder", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderData EndGetRootFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderData)(results[0]));
        }
        
        /// <remarks/>
        public void GetRootFolderAsync(System.Guid sessionID) {
            this.GetRootFolderAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void GetRootFolderAsync(System.Guid sessionID, object userState) {
            if ((this.GetRootFolderOperationCompleted == null)) {
                this.GetRootFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRootFolderOperationCompleted);
            }
            this.InvokeAsync("GetRootFolder", new object[] {
                        sessionID}, this.GetRootFolderOperationCompleted, userState);
        }
        
        private void OnGetRootFolderOperationCompleted(object arg) {
            if ((this.GetRootFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRootFolderCompleted(this, new GetRootFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFolderCount", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetFolderCount(System.Guid sessionID, int parentFolderID) {
            object[] results = this.Invoke("GetFolderCount", new object[] {
                        sessionID,
                        parentFolderID});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolderCount(System.Guid sessionID, int parentFolderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolderCount", new object[] {
                        sessionID,
                        parentFolderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetFolderCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderCountAsync(System.Guid sessionID, int parentFolderID) {
            this.GetFolderCountAsync(sessionID, parentFolderID, null);
        }
        
        /// <remarks/>
        public void GetFolderCountAsync(System.Guid sessionID, int parentFolderID, object userState) {
            if ((this.GetFolderCountOperationCompleted == null)) {
                this.GetFolderCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderCountOperationCompleted);
            }
            this.InvokeAsync("GetFolderCount", new object[] {
                        sessionID,
                        parentFolderID}, this.GetFolderCountOperationCompleted, userState);
        }
        
        private void OnGetFolderCountOperationCompleted(object arg) {
            if ((this.GetFolderCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFolderCountCompleted(this, new GetFolderCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFolder", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderData GetFolder(System.Guid sessionID, int folderID) {
            object[] results = this.Invoke("GetFolder", new object[] {
                        sessionID,
                        folderID});
            return ((NORSALIOFolderData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolder(System.Guid sessionID, int folderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolder", new object[] {
                        sessionID,
                        folderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderData EndGetFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderData)(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderAsync(System.Guid sessionID, int folderID) {
            this.GetFolderAsync(sessionID, folderID, null);
        }
        
        /// <remarks/>
        public void GetFolderAsync(System.Guid sessionID, int folderID, object userState) {
            if ((this.GetFolderOperationCompleted == null)) {
                this.GetFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderOperationCompleted);
            }
            this.InvokeAsync("GetFolder", new object[] {
                        sessionID,
                        folderID}, this.GetFolderOperationCompleted, userState);
        }
        
        private void OnGetFolderOperationCompleted(object arg) {
            if ((this.GetFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFolderCompleted(this, new GetFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFolderByName", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderData GetFolderByName(System.Guid sessionID, int parentFolderID, string name) {
            object[] results = this.Invoke("GetFolderByName", new object[] {
                        sessionID,
                        parentFolderID,
                        name});
            return ((NORSALIOFolderData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolderByName(System.Guid sessionID, int parentFolderID, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolderByName", new object[] {
                        sessionID,
                        parentFolderID,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderData EndGetFolderByName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderData)(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderByNameAsync(System.Guid sessionID, int parentFolderID, string name) {
            this.GetFolderByNameAsync(sessionID, parentFolderID, name, null);
        }
        
        /// <remarks/>
        public void GetFolderByNameAsync(System.Guid sessionID, int parentFolderID, string name, object userState) {
            if ((this.GetFolderByNameOperationCompleted == null)) {
                this.GetFolderByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderByNameOperationCompleted);
            }
            this.InvokeAsync("GetFolderByName", new object[] {
                        sessionID,
                        parentFolderID,
                        name}, this.GetFolderByNameOperationCompleted, userState);
        }
        
        private void OnGetFolderByNameOperationCompleted(object arg) {
            if ((this.GetFolderByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFolderByNameCompleted(this, new GetFolderByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFolders", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderData[] GetFolders(System.Guid sessionID, int parentFolderID, int index, int length) {
            object[] results = this.Invoke("GetFolders", new object[] {
                        sessionID,
                        parentFolderID,
                        index,
                        length});
            return ((NORSALIOFolderData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolders(System.Guid sessionID, int parentFolderID, int index, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolders", new object[] {
                        sessionID,
                        parentFolderID,
                        index,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderData[] EndGetFolders(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFoldersAsync(System.Guid sessionID, int parentFolderID, int index, int length) {
            this.GetFoldersAsync(sessionID, parentFolderID, index, length, null);
        }
        
        /// <remarks/>
        public void GetFoldersAsync(System.Guid sessionID, int parentFolderID, int index, int length, object userState) {
            if ((this.GetFoldersOperationCompleted == null)) {
                this.GetFoldersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFoldersOperationCompleted);
            }
            this.InvokeAsync("GetFolders", new object[] {
                        sessionID,
                        parentFolderID,
                        index,
                        length}, this.GetFoldersOperationCompleted, userState);
        }
        
        private void OnGetFoldersOperationCompleted(object arg) {
            if ((this.GetFoldersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFoldersCompleted(this, new GetFoldersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/SaveFolder", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderData SaveFolder(System.Guid sessionID, NORSALIOFolderData folder) {
            object[] results = this.Invoke("SaveFolder", new object[] {
                        sessionID,
                        folder});
            return ((NORSALIOFolderData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaveFolder(System.Guid sessionID, NORSALIOFolderData folder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveFolder", new object[] {
                        sessionID,
                        folder}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderData EndSaveFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderData)(results[0]));
        }
        
        /// <remarks/>
        public void SaveFolderAsync(System.Guid sessionID, NORSALIOFolderData folder) {
            this.SaveFolderAsync(sessionID, folder, null);
        }
        
        /// <remarks/>
        public void SaveFolderAsync(System.Guid sessionID, NORSALIOFolderData folder, object userState) {
            if ((this.SaveFolderOperationCompleted == null)) {
                this.SaveFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveFolderOperationCompleted);
            }
            this.InvokeAsync("SaveFolder", new object[] {
                        sessionID,
                        folder}, this.SaveFolderOperationCompleted, userState);
        }
        
        private void OnSaveFolderOperationCompleted(object arg) {
            if ((this.SaveFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveFolderCompleted(this, new SaveFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/DeleteFolder", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderData DeleteFolder(System.Guid sessionID, int folderID) {
            object[] results = this.Invoke("DeleteFolder", new object[] {
                        sessionID,
                        folderID});
            return ((NORSALIOFolderData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteFolder(System.Guid sessionID, int folderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteFolder", new object[] {
                        sessionID,
                        folderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderData EndDeleteFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderData)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteFolderAsync(System.Guid sessionID, int folderID) {
            this.DeleteFolderAsync(sessionID, folderID, null);
        }
        
        /// <remarks/>
        public void DeleteFolderAsync(System.Guid sessionID, int folderID, object userState) {
            if ((this.DeleteFolderOperationCompleted == null)) {
                this.DeleteFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFolderOperationCompleted);
            }
            this.InvokeAsync("DeleteFolder", new object[] {
                        sessionID,
                        folderID}, this.DeleteFolderOperationCompleted, userState);
        }
        
        private void OnDeleteFolderOperationCompleted(object arg) {
            if ((this.DeleteFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteFolderCompleted(this, new DeleteFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/CreateFolder", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderData CreateFolder(System.Guid sessionID, int parentFolderID, string name) {
            object[] results = this.Invoke("CreateFolder", new object[] {
                        sessionID,
                        parentFolderID,
                        name});
            return ((NORSALIOFolderData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateFolder(System.Guid sessionID, int parentFolderID, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateFolder", new object[] {
                        sessionID,
                        parentFolderID,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderData EndCreateFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderData)(results[0]));
        }
        
        /// <remarks/>
        public void CreateFolderAsync(System.Guid sessionID, int parentFolderID, string name) {
            this.CreateFolderAsync(sessionID, parentFolderID, name, null);
        }
        
        /// <remarks/>
        public void CreateFolderAsync(System.Guid sessionID, int parentFolderID, string name, object userState) {
            if ((this.CreateFolderOperationCompleted == null)) {
                this.CreateFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateFolderOperationCompleted);
            }
            this.InvokeAsync("CreateFolder", new object[] {
                        sessionID,
                        parentFolderID,
                        name}, this.CreateFolderOperationCompleted, userState);
        }
        
        private void OnCreateFolderOperationCompleted(object arg) {
            if ((this.CreateFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateFolderCompleted(this, new CreateFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/SearchForFolders", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderData[] SearchForFolders(System.Guid sessionID, string searchString) {
            object[] results = this.Invoke("SearchForFolders", new object[] {
                        sessionID,
                        searchString});
            return ((NORSALIOFolderData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSearchForFolders(System.Guid sessionID, string searchString, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchForFolders", new object[] {
                        sessionID,
                        searchString}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderData[] EndSearchForFolders(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderData[])(results[0]));
        }

        /// <remarks/>
        public void SearchForFoldersAsync(System.Guid sessionID, string searchString) {
            this.SearchForFoldersAsync(sessionID, searchString, null);
        }
        
        /// <remarks/>
        public void SearchForFoldersAsync(System.Guid sessionID, string searchString, object userState) {
            if ((this.SearchForFoldersOperationCompleted == null)) {
                this.SearchForFoldersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchForFoldersOperationCompleted);
            }
            this.InvokeAsync("SearchForFolders", new object[] {
                        sessionID,
                        searchString}, this.SearchForFoldersOperationCompleted, userState);
        }
        
        private void OnSearchForFoldersOperationCompleted(object arg) {
            if ((this.SearchForFoldersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchForFoldersCompleted(this, new SearchForFoldersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/SearchForFolders2", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderSearchPagingData SearchForFolders2(System.Guid sessionID, string searchString, int index, int length) {
            object[] results = this.Invoke("SearchForFolders2", new object[] {
                        sessionID,
                        searchString,
                        index,
                        length});
            return ((NORSALIOFolderSearchPagingData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSearchForFolders2(System.Guid sessionID, string searchString, int index, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchForFolders2", new object[] {
                        sessionID,
                        searchString,
                        index,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderSearchPagingData EndSearchForFolders2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderSearchPagingData)(results[0]));
        }
        
        /// <remarks/>
        public void SearchForFolders2Async(System.Guid sessionID, string searchString, int index, int length) {
            this.SearchForFolders2Async(sessionID, searchString, index, length, null);
        }
        
        /// <remarks/>
        public void SearchForFolders2Async(System.Guid sessionID, string searchString, int index, int length, object userState) {
            if ((this.SearchForFolders2OperationCompleted == null)) {
                this.SearchForFolders2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchForFolders2OperationCompleted);
            }
            this.InvokeAsync("SearchForFolders2", new object[] {
                        sessionID,
                        searchString,
                        index,
                        length}, this.SearchForFolders2OperationCompleted, userState);
        }
        
        private void OnSearchForFolders2OperationCompleted(object arg) {
            if ((this.SearchForFolders2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchForFolders2Completed(this, new SearchForFolders2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/AdvancedSearchForFolders", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderData[] AdvancedSearchForFolders(System.Guid sessionID, string keywordSearch, bool keywordAll, string nameSearch, bool nameAll, string descriptionSearch, bool descriptionAll, string modifiedBySearch, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> endDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> folderID, bool recursive, int index, int length) {
            object[] results = this.Invoke("AdvancedSearchForFolders", new object[] {
                        sessionID,
                        keywordSearch,
                        keywordAll,
                        nameSearch,
                        nameAll,
                        descriptionSearch,
                        descriptionAll,
                        modifiedBySearch,
                        startDate,
                        endDate,
                        folderID,
                        recursive,
                        index,
                        length});
            return ((NORSALIOFolderData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAdvancedSearchForFolders(System.Guid sessionID, string keywordSearch, bool keywordAll, string nameSearch, bool nameAll, string descriptionSearch, bool descriptionAll, string modifiedBySearch, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<int> folderID, bool recursive, int index, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AdvancedSearchForFolders", new object[] {
                        sessionID,
                        keywordSearch,
                        keywordAll,
                        nameSearch,
                        nameAll,
                        descriptionSearch,
                        descriptionAll,
                        modifiedBySearch,
                        startDate,
                        endDate,
                        folderID,
                        recursive,
                        index,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderData[] EndAdvancedSearchForFolders(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderData[])(results[0]));
        }
        
        /// <remarks/>
        public void AdvancedSearchForFoldersAsync(System.Guid sessionID, string keywordSearch, bool keywordAll, string nameSearch, bool nameAll, string descriptionSearch, bool descriptionAll, string modifiedBySearch, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<int> folderID, bool recursive, int index, int length) {
            this.AdvancedSearchForFoldersAsync(sessionID, keywordSearch, keywordAll, nameSearch, nameAll, descriptionSearch, descriptionAll, modifiedBySearch, startDate, endDate, folderID, recursive, index, length, null);
        }
        
        /// <remarks/>
        public void AdvancedSearchForFoldersAsync(System.Guid sessionID, string keywordSearch, bool keywordAll, string nameSearch, bool nameAll, string descriptionSearch, bool descriptionAll, string modifiedBySearch, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<int> folderID, bool recursive, int index, int length, object userState) {
            if ((this.AdvancedSearchForFoldersOperationCompleted == null)) {
                this.AdvancedSearchForFoldersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAdvancedSearchForFoldersOperationCompleted);
            }
            this.InvokeAsync("AdvancedSearchForFolders", new object[] {
                        sessionID,
                        keywordSearch,
                        keywordAll,
                        nameSearch,
                        nameAll,
                        descriptionSearch,
                        descriptionAll,
                        modifiedBySearch,
                        startDate,
                        endDate,
                        folderID,
                        recursive,
                        index,
                        length}, this.AdvancedSearchForFoldersOperationCompleted, userState);
        }
        
        private void OnAdvancedSearchForFoldersOperationCompleted(object arg) {
            if ((this.AdvancedSearchForFoldersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AdvancedSearchForFoldersCompleted(this, new AdvancedSearchForFoldersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFolderSize", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetFolderSize(System.Guid sessionID, int folderID) {
            object[] results = this.Invoke("GetFolderSize", new object[] {
                        sessionID,
                        folderID});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolderSize(System.Guid sessionID, int folderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolderSize", new object[] {
                        sessionID,
                        folderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndGetFolderSize(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderSizeAsync(System.Guid sessionID, int folderID) {
            this.GetFolderSizeAsync(sessionID, folderID, null);
        }
        
        /// <remarks/>
        public void GetFolderSizeAsync(System.Guid sessionID, int folderID, object userState) {
            if ((this.GetFolderSizeOperationCompleted == null)) {
                this.GetFolderSizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderSizeOperationCompleted);
            }
            this.InvokeAsync("GetFolderSize", new object[] {
                        sessionID,
                        folderID}, this.GetFolderSizeOperationCompleted, userState);
        }
        
        private void OnGetFolderSizeOperationCompleted(object arg) {
            if ((this.GetFolderSizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFolderSizeCompleted(this, new GetFolderSizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFileCount", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetFileCount(System.Guid sessionID, int parentFolderID) {
            object[] results = this.Invoke("GetFileCount", new object[] {
                        sessionID,
                        parentFolderID});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFileCount(System.Guid sessionID, int parentFolderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFileCount", new object[] {
                        sessionID,
                        parentFolderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetFileCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetFileCountAsync(System.Guid sessionID, int parentFolderID) {
            this.GetFileCountAsync(sessionID, parentFolderID, null);
        }
        
        /// <remarks/>
        public void GetFileCountAsync(System.Guid sessionID, int parentFolderID, object userState) {
            if ((this.GetFileCountOperationCompleted == null)) {
                this.GetFileCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileCountOperationCompleted);
            }
            this.InvokeAsync("GetFileCount", new object[] {
                        sessionID,
                        parentFolderID}, this.GetFileCountOperationCompleted, userState);
        }
        
        private void OnGetFileCountOperationCompleted(object arg) {
            if ((this.GetFileCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileCountCompleted(this, new GetFileCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFile", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFileData GetFile(System.Guid sessionID, int fileID) {
            object[] results = this.Invoke("GetFile", new object[] {
                        sessionID,
                        fileID});
            return ((NORSALIOFileData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFile(System.Guid sessionID, int fileID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFile", new object[] {
                        sessionID,
                        fileID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFileData EndGetFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFileData)(results[0]));
        }
        
        /// <remarks/>
        public void GetFileAsync(System.Guid sessionID, int fileID) {
            this.GetFileAsync(sessionID, fileID, null);
        }
        
        /// <remarks/>
        public void GetFileAsync(System.Guid sessionID, int fileID, object userState) {
            if ((this.GetFileOperationCompleted == null)) {
                this.GetFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileOperationCompleted);
            }
            this.InvokeAsync("GetFile", new object[] {
                        sessionID,
                        fileID}, this.GetFileOperationCompleted, userState);
        }
        
        private void OnGetFileOperationCompleted(object arg) {
            if ((this.GetFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileCompleted(this, new GetFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFileByName", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFileData GetFileByName(System.Guid sessionID, int parentFolderID, string name) {
            object[] results = this.Invoke("GetFileByName", new object[] {
                        sessionID,
                        parentFolderID,
                        name});
            return ((NORSALIOFileData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFileByName(System.Guid sessionID, int parentFolderID, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFileByName", new object[] {
                        sessionID,
                        parentFolderID,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFileData EndGetFileByName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFileData)(results[0]));
        }
        
        /// <remarks/>
        public void GetFileByNameAsync(System.Guid sessionID, int parentFolderID, string name) {
            this.GetFileByNameAsync(sessionID, parentFolderID, name, null);
        }
        
        /// <remarks/>
        public void GetFileByNameAsync(System.Guid sessionID, int parentFolderID, string name, object userState) {
            if ((this.GetFileByNameOperationCompleted == null)) {
                this.GetFileByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileByNameOperationCompleted);
            }
            this.InvokeAsync("GetFileByName", new object[] {
                        sessionID,
                        parentFolderID,
                        name}, this.GetFileByNameOperationCompleted, userState);
        }
        
        private void OnGetFileByNameOperationCompleted(object arg) {
            if ((this.GetFileByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileByNameCompleted(this, new GetFileByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFiles", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFileData[] GetFiles(System.Guid sessionID, int parentFolderID, int index, int length) {
            object[] results = this.Invoke("GetFiles", new object[] {
                        sessionID,
                        parentFolderID,
                        index,
                        length});
            return ((NORSALIOFileData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFiles(System.Guid sessionID, int parentFolderID, int index, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFiles", new object[] {
                        sessionID,
                        parentFolderID,
                        index,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFileData[] EndGetFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFileData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFilesAsync(System.Guid sessionID, int parentFolderID, int index, int length) {
            this.GetFilesAsync(sessionID, parentFolderID, index, length, null);
        }
        
        /// <remarks/>
        public void GetFilesAsync(System.Guid sessionID, int parentFolderID, int index, int length, object userState) {
            if ((this.GetFilesOperationCompleted == null)) {
                this.GetFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFilesOperationCompleted);
            }
            this.InvokeAsync("GetFiles", new object[] {
                        sessionID,
                        parentFolderID,
                        index,
                        length}, this.GetFilesOperationCompleted, userState);
        }
        
        private void OnGetFilesOperationCompleted(object arg) {
            if ((this.GetFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFilesCompleted(this, new GetFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/SaveFile", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFileData SaveFile(System.Guid sessionID, NORSALIOFileData file) {
            object[] results = this.Invoke("SaveFile", new object[] {
                        sessionID,
                        file});
            return ((NORSALIOFileData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaveFile(System.Guid sessionID, NORSALIOFileData file, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveFile", new object[] {
                        sessionID,
                        file}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFileData EndSaveFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFileData)(results[0]));
        }
        
        /// <remarks/>
        public void SaveFileAsync(System.Guid sessionID, NORSALIOFileData file) {
            this.SaveFileAsync(sessionID, file, null);
        }

        /// <remarks/>
        public void SaveFileAsync(System.Guid sessionID, NORSALIOFileData file, object userState) {
            if ((this.SaveFileOperationCompleted == null)) {
                this.SaveFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveFileOperationCompleted);
            }
            this.InvokeAsync("SaveFile", new object[] {
                        sessionID,
                        file}, this.SaveFileOperationCompleted, userState);
        }
        
        private void OnSaveFileOperationCompleted(object arg) {
            if ((this.SaveFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveFileCompleted(this, new SaveFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/DeleteFile", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteFile(System.Guid sessionID, int fileID) {
            this.Invoke("DeleteFile", new object[] {
                        sessionID,
                        fileID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteFile(System.Guid sessionID, int fileID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteFile", new object[] {
                        sessionID,
                        fileID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteFile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteFileAsync(System.Guid sessionID, int fileID) {
            this.DeleteFileAsync(sessionID, fileID, null);
        }
        
        /// <remarks/>
        public void DeleteFileAsync(System.Guid sessionID, int fileID, object userState) {
            if ((this.DeleteFileOperationCompleted == null)) {
                this.DeleteFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFileOperationCompleted);
            }
            this.InvokeAsync("DeleteFile", new object[] {
                        sessionID,
                        fileID}, this.DeleteFileOperationCompleted, userState);
        }
        
        private void OnDeleteFileOperationCompleted(object arg) {
            if ((this.DeleteFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/SearchForFiles", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFileData[] SearchForFiles(System.Guid sessionID, string searchString) {
            object[] results = this.Invoke("SearchForFiles", new object[] {
                        sessionID,
                        searchString});
            return ((NORSALIOFileData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSearchForFiles(System.Guid sessionID, string searchString, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchForFiles", new object[] {
                        sessionID,
                        searchString}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFileData[] EndSearchForFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFileData[])(results[0]));
        }
        
        /// <remarks/>
        public void SearchForFilesAsync(System.Guid sessionID, string searchString) {
            this.SearchForFilesAsync(sessionID, searchString, null);
        }
        
        /// <remarks/>
        public void SearchForFilesAsync(System.Guid sessionID, string searchString, object userState) {
            if ((this.SearchForFilesOperationCompleted == null)) {
                this.SearchForFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchForFilesOperationCompleted);
            }
            this.InvokeAsync("SearchForFiles", new object[] {
                        sessionID,
                        searchString}, this.SearchForFilesOperationCompleted, userState);
        }
        
        private void OnSearchForFilesOperationCompleted(object arg) {
            if ((this.SearchForFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchForFilesCompleted(this, new SearchForFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/SearchForFiles2", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFileSearchPagingData SearchForFiles2(System.Guid sessionID, string searchString, int index, int length) {
            object[] results = this.Invoke("SearchForFiles2", new object[] {
                        sessionID,
                        searchString,
                        index,
                        length});
            return ((NORSALIOFileSearchPagingData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSearchForFiles2(System.Guid sessionID, string searchString, int index, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchForFiles2", new object[] {
                        sessionID,
                        searchString,
                        index,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFileSearchPagingData EndSearchForFiles2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFileSearchPagingData)(results[0]));
        }
        
        /// <remarks/>
        public void SearchForFiles2Async(System.Guid sessionID, string searchString, int index, int length) {
            this.SearchForFiles2Async(sessionID, searchString, index, length, null);
        }
        
        /// <remarks/>
        public void SearchForFiles2Async(System.Guid sessionID, string searchString, int index, int length, object userState) {
            if ((this.SearchForFiles2OperationCompleted == null)) {
                this.SearchForFiles2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchForFiles2OperationCompleted);
            }
            this.InvokeAsync("SearchForFiles2", new object[] {
                        sessionID,
                        searchString,
                        index,
                        length}, this.SearchForFiles2OperationCompleted, userState);
        }
        
        private void OnSearchForFiles2OperationCompleted(object arg) {
            if ((this.SearchForFiles2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchForFiles2Completed(this, new SearchForFiles2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/AdvancedSearchForFiles", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFileData[] AdvancedSearchForFiles(System.Guid sessionID, string keywordSearch, bool keywordAll, string nameSearch, bool nameAll, string descriptionSearch, bool descriptionAll, string modifiedBySearch, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> endDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> folderID, bool recursive, int index, int length) {
            object[] results = this.Invoke("AdvancedSearchForFiles", new object[] {
                        sessionID,
                        keywordSearch,
                        keywordAll,
                        nameSearch,
                        nameAll,
                        descriptionSearch,
                        descriptionAll,
                        modifiedBySearch,
                        startDate,
                        endDate,
                        folderID,
                        recursive,
                        index,
                        length});
            return ((NORSALIOFileData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAdvancedSearchForFiles(System.Guid sessionID, string keywordSearch, bool keywordAll, string nameSearch, bool nameAll, string descriptionSearch, bool descriptionAll, string modifiedBySearch, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<int> folderID, bool recursive, int index, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AdvancedSearchForFiles", new object[] {
                        sessionID,
                        keywordSearch,
                        keywordAll,
                        nameSearch,
                        nameAll,
                        descriptionSearch,
                        descriptionAll,
                        modifiedBySearch,
                        startDate,
                        endDate,
                        folderID,
                        recursive,
                        index,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFileData[] EndAdvancedSearchForFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFileData[])(results[0]));
        }
        
        /// <remarks/>
        public void AdvancedSearchForFilesAsync(System.Guid sessionID, string keywordSearch, bool keywordAll, string nameSearch, bool nameAll, string descriptionSearch, bool descriptionAll, string modifiedBySearch, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<int> folderID, bool recursive, int index, int length) {
            this.AdvancedSearchForFilesAsync(sessionID, keywordSearch, keywordAll, nameSearch, nameAll, descriptionSearch, descriptionAll, modifiedBySearch, startDate, endDate, folderID, recursive, index, length, null);
        }
        
        /// <remarks/>
        public void AdvancedSearchForFilesAsync(System.Guid sessionID, string keywordSearch, bool keywordAll, string nameSearch, bool nameAll, string descriptionSearch, bool descriptionAll, string modifiedBySearch, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<int> folderID, bool recursive, int index, int length, object userState) {
            if ((this.AdvancedSearchForFilesOperationCompleted == null)) {
                this.AdvancedSearchForFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAdvancedSearchForFilesOperationCompleted);
            }
            this.InvokeAsync("AdvancedSearchForFiles", new object[] {
                        sessionID,
                        keywordSearch,
                        keywordAll,
                        nameSearch,
                        nameAll,
                        descriptionSearch,
                        descriptionAll,
                        modifiedBySearch,
                        startDate,
                        endDate,
                        folderID,
                        recursive,
                        index,
                        length}, this.AdvancedSearchForFilesOperationCompleted, userState);
        }
        
        private void OnAdvancedSearchForFilesOperationCompleted(object arg) {
            if ((this.AdvancedSearchForFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AdvancedSearchForFilesCompleted(this, new AdvancedSearchForFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/MoveFolders", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MoveFolders(System.Guid sessionID, int[] folderIDList, int destinationFolderID) {
            this.Invoke("MoveFolders", new object[] {
                        sessionID,
                        folderIDList,
                        destinationFolderID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveFolders(System.Guid sessionID, int[] folderIDList, int destinationFolderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveFolders", new object[] {
                        sessionID,
                        folderIDList,
                        destinationFolderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMoveFolders(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MoveFoldersAsync(System.Guid sessionID, int[] folderIDList, int destinationFolderID) {
            this.MoveFoldersAsync(sessionID, folderIDList, destinationFolderID, null);
        }
        
        /// <remarks/>
        public void MoveFoldersAsync(System.Guid sessionID, int[] folderIDList, int destinationFolderID, object userState) {
            if ((this.MoveFoldersOperationCompleted == null)) {
                this.MoveFoldersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveFoldersOperationCompleted);
            }
            this.InvokeAsync("MoveFolders", new object[] {
                        sessionID,
                        folderIDList,
                        destinationFolderID}, this.MoveFoldersOperationCompleted, userState);
        }
        
        private void OnMoveFoldersOperationCompleted(object arg) {
            if ((this.MoveFoldersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MoveFoldersCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/MoveFiles", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MoveFiles(System.Guid sessionID, int[] fileIDList, int destinationFolderID) {
            this.Invoke("MoveFiles", new object[] {
                        sessionID,
                        fileIDList,
                        destinationFolderID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveFiles(System.Guid sessionID, int[] fileIDList, int destinationFolderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveFiles", new object[] {
                        sessionID,
                        fileIDList,
                        destinationFolderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMoveFiles(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MoveFilesAsync(System.Guid sessionID, int[] fileIDList, int destinationFolderID) {
            this.MoveFilesAsync(sessionID, fileIDList, destinationFolderID, null);
        }
        
        /// <remarks/>
        public void MoveFilesAsync(System.Guid sessionID, int[] fileIDList, int destinationFolderID, object userState) {
            if ((this.MoveFilesOperationCompleted == null)) {
                this.MoveFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveFilesOperationCompleted);
            }
            this.InvokeAsync("MoveFiles", new object[] {
                        sessionID,
                        fileIDList,
                        destinationFolderID}, this.MoveFilesOperationCompleted, userState);
        }
        
        private void OnMoveFilesOperationCompleted(object arg) {
            if ((this.MoveFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MoveFilesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFolderMetadata", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderMetadataItemData[] GetFolderMetadata(System.Guid sessionID, int folderID) {
            object[] results = this.Invoke("GetFolderMetadata", new object[] {
                        sessionID,
                        folderID});
            return ((NORSALIOFolderMetadataItemData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolderMetadata(System.Guid sessionID, int folderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolderMetadata", new object[] {
                        sessionID,
                        folderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderMetadataItemData[] EndGetFolderMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderMetadataItemData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderMetadataAsync(System.Guid sessionID, int folderID) {
            this.GetFolderMetadataAsync(sessionID, folderID, null);
        }
        
        /// <remarks/>
        public void GetFolderMetadataAsync(System.Guid sessionID, int folderID, object userState) {
            if ((this.GetFolderMetadataOperationCompleted == null)) {
                this.GetFolderMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderMetadataOperationCompleted);
            }
            this.InvokeAsync("GetFolderMetadata", new object[] {
                        sessionID,
                        folderID}, this.GetFolderMetadataOperationCompleted, userState);
        }
        
        private void OnGetFolderMetadataOperationCompleted(object arg) {
            if ((this.GetFolderMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFolderMetadataCompleted(this, new GetFolderMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/CreateFolderMetadata", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderMetadataItemData CreateFolderMetadata(System.Guid sessionID, int folderID, string name, object data) {
            object[] results = this.Invoke("CreateFolderMetadata", new object[] {
                        sessionID,
                        folderID,
                        name,
                        data});
            return ((NORSALIOFolderMetadataItemData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateFolderMetadata(System.Guid sessionID, int folderID, string name, object data, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateFolderMetadata", new object[] {
                        sessionID,
                        folderID,
                        name,
                        data}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderMetadataItemData EndCreateFolderMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderMetadataItemData)(results[0]));
        }
        
        /// <remarks/>
        public void CreateFolderMetadataAsync(System.Guid sessionID, int folderID, string name, object data) {
            this.CreateFolderMetadataAsync(sessionID, folderID, name, data, null);
        }
        
        /// <remarks/>
        public void CreateFolderMetadataAsync(System.Guid sessionID, int folderID, string name, object data, object userState) {
            if ((this.CreateFolderMetadataOperationCompleted == null)) {
                this.CreateFolderMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateFolderMetadataOperationCompleted);
            }
            this.InvokeAsync("CreateFolderMetadata", new object[] {
                        sessionID,
                        folderID,
                        name,
                        data}, this.CreateFolderMetadataOperationCompleted, userState);
        }
        
        private void OnCreateFolderMetadataOperationCompleted(object arg) {
            if ((this.CreateFolderMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateFolderMetadataCompleted(this, new CreateFolderMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/SaveFolderMetadata", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderMetadataItemData SaveFolderMetadata(System.Guid sessionID, int folderID, string name, object data) {
            object[] results = this.Invoke("SaveFolderMetadata", new object[] {
                        sessionID,
                        folderID,
                        name,
                        data});
            return ((NORSALIOFolderMetadataItemData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaveFolderMetadata(System.Guid sessionID, int folderID, string name, object data, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveFolderMetadata", new object[] {
                        sessionID,
                        folderID,
                        name,
                        data}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderMetadataItemData EndSaveFolderMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderMetadataItemData)(results[0]));
        }
        
        /// <remarks/>
        public void SaveFolderMetadataAsync(System.Guid sessionID, int folderID, string name, object data) {
            this.SaveFolderMetadataAsync(sessionID, folderID, name, data, null);
        }
        
        /// <remarks/>
        public void SaveFolderMetadataAsync(System.Guid sessionID, int folderID, string name, object data, object userState) {
            if ((this.SaveFolderMetadataOperationCompleted == null)) {
                this.SaveFolderMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveFolderMetadataOperationCompleted);
            }
            this.InvokeAsync("SaveFolderMetadata", new object[] {
                        sessionID,
                        folderID,
                        name,
                        data}, this.SaveFolderMetadataOperationCompleted, userState);
        }
        
        private void OnSaveFolderMetadataOperationCompleted(object arg) {
            if ((this.SaveFolderMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveFolderMetadataCompleted(this, new SaveFolderMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFileMetadata", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFileMetadataItemData[] GetFileMetadata(System.Guid sessionID, int fileID) {
            object[] results = this.Invoke("GetFileMetadata", new object[] {
                        sessionID,
                        fileID});
            return ((NORSALIOFileMetadataItemData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFileMetadata(System.Guid sessionID, int fileID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFileMetadata", new object[] {
                        sessionID,
                        fileID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFileMetadataItemData[] EndGetFileMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFileMetadataItemData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFileMetadataAsync(System.Guid sessionID, int fileID) {
            this.GetFileMetadataAsync(sessionID, fileID, null);
        }
        
        /// <remarks/>
        public void GetFileMetadataAsync(System.Guid sessionID, int fileID, object userState) {
            if ((this.GetFileMetadataOperationCompleted == null)) {
                this.GetFileMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileMetadataOperationCompleted);
            }
            this.InvokeAsync("GetFileMetadata", new object[] {
                        sessionID,
                        fileID}, this.GetFileMetadataOperationCompleted, userState);
        }
        
        private void OnGetFileMetadataOperationCompleted(object arg) {
            if ((this.GetFileMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileMetadataCompleted(this, new GetFileMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/CreateFileMetadata", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFileMetadataItemData CreateFileMetadata(System.Guid sessionID, int fileID, string name, object data) {
            object[] results = this.Invoke("CreateFileMetadata", new object[] {
                        sessionID,
                        fileID,
                        name,
                        data});
            return ((NORSALIOFileMetadataItemData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateFileMetadata(System.Guid sessionID, int fileID, string name, object data, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateFileMetadata", new object[] {
                        sessionID,
                        fileID,
                        name,
                        data}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFileMetadataItemData EndCreateFileMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFileMetadataItemData)(results[0]));
        }
        
        /// <remarks/>
        public void CreateFileMetadataAsync(System.Guid sessionID, int fileID, string name, object data) {
            this.CreateFileMetadataAsync(sessionID, fileID, name, data, null);
        }
        
        /// <remarks/>
        public void CreateFileMetadataAsync(System.Guid sessionID, int fileID, string name, object data, object userState) {
            if ((this.CreateFileMetadataOperationCompleted == null)) {
                this.CreateFileMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateFileMetadataOperationCompleted);
            }
            this.InvokeAsync("CreateFileMetadata", new object[] {
                        sessionID,
                        fileID,
                        name,
                        data}, this.CreateFileMetadataOperationCompleted, userState);
        }
        
        private void OnCreateFileMetadataOperationCompleted(object arg) {
            if ((this.CreateFileMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateFileMetadataCompleted(this, new CreateFileMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/SaveFileMetadata", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFileMetadataItemData SaveFileMetadata(System.Guid sessionID, int fileID, string name, object data) {
            object[] results = this.Invoke("SaveFileMetadata", new object[] {
                        sessionID,
                        fileID,
                        name,
                        data});
            return ((NORSALIOFileMetadataItemData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaveFileMetadata(System.Guid sessionID, int fileID, string name, object data, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveFileMetadata", new object[] {
                        sessionID,
                        fileID,
                        name,
                        data}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFileMetadataItemData EndSaveFileMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFileMetadataItemData)(results[0]));
        }
        
        /// <remarks/>
        public void SaveFileMetadataAsync(System.Guid sessionID, int fileID, string name, object data) {
            this.SaveFileMetadataAsync(sessionID, fileID, name, data, null);
        }
        
        /// <remarks/>
        public void SaveFileMetadataAsync(System.Guid sessionID, int fileID, string name, object data, object userState) {
            if ((this.SaveFileMetadataOperationCompleted == null)) {
                this.SaveFileMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveFileMetadataOperationCompleted);
            }
            this.InvokeAsync("SaveFileMetadata", new object[] {
                        sessionID,
                        fileID,
                        name,
                        data}, this.SaveFileMetadataOperationCompleted, userState);
        }
        
        private void OnSaveFileMetadataOperationCompleted(object arg) {
            if ((this.SaveFileMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveFileMetadataCompleted(this, new SaveFileMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFolderPath", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFolderPath(System.Guid sessionID, int folderID) {
            object[] results = this.Invoke("GetFolderPath", new object[] {
                        sessionID,
                        folderID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolderPath(System.Guid sessionID, int folderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolderPath", new object[] {
                        sessionID,
                        folderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetFolderPath(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderPathAsync(System.Guid sessionID, int folderID) {
            this.GetFolderPathAsync(sessionID, folderID, null);
        }
        
        /// <remarks/>
        public void GetFolderPathAsync(System.Guid sessionID, int folderID, object userState) {
            if ((this.GetFolderPathOperationCompleted == null)) {
                this.GetFolderPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderPathOperationCompleted);
            }
            this.InvokeAsync("GetFolderPath", new object[] {
                        sessionID,
                        folderID}, this.GetFolderPathOperationCompleted, userState);
        }
        
        private void OnGetFolderPathOperationCompleted(object arg) {
            if ((this.GetFolderPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFolderPathCompleted(this, new GetFolderPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFilePath", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFilePath(System.Guid sessionID, int fileID) {
            object[] results = this.Invoke("GetFilePath", new object[] {
                        sessionID,
                        fileID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFilePath(System.Guid sessionID, int fileID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFilePath", new object[] {
                        sessionID,
                        fileID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetFilePath(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetFilePathAsync(System.Guid sessionID, int fileID) {
            this.GetFilePathAsync(sessionID, fileID, null);
        }
        
        /// <remarks/>
        public void GetFilePathAsync(System.Guid sessionID, int fileID, object userState) {
            if ((this.GetFilePathOperationCompleted == null)) {
                this.GetFilePathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFilePathOperationCompleted);
            }
            this.InvokeAsync("GetFilePath", new object[] {
                        sessionID,
                        fileID}, this.GetFilePathOperationCompleted, userState);
        }
        
        private void OnGetFilePathOperationCompleted(object arg) {
            if ((this.GetFilePathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFilePathCompleted(this, new GetFilePathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFolderFilesystemLog", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFileSystemLogItemData[] GetFolderFilesystemLog(System.Guid sessionID, int folderID) {
            object[] results = this.Invoke("GetFolderFilesystemLog", new object[] {
                        sessionID,
                        folderID});
            return ((NORSALIOFileSystemLogItemData[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetFolderFilesystemLog(System.Guid sessionID, int folderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolderFilesystemLog", new object[] {
                        sessionID,
                        folderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFileSystemLogItemData[] EndGetFolderFilesystemLog(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFileSystemLogItemData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderFilesystemLogAsync(System.Guid sessionID, int folderID) {
            this.GetFolderFilesystemLogAsync(sessionID, folderID, null);
        }
        
        /// <remarks/>
        public void GetFolderFilesystemLogAsync(System.Guid sessionID, int folderID, object userState) {
            if ((this.GetFolderFilesystemLogOperationCompleted == null)) {
                this.GetFolderFilesystemLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderFilesystemLogOperationCompleted);
            }
            this.InvokeAsync("GetFolderFilesystemLog", new object[] {
                        sessionID,
                        folderID}, this.GetFolderFilesystemLogOperationCompleted, userState);
        }
        
        private void OnGetFolderFilesystemLogOperationCompleted(object arg) {
            if ((this.GetFolderFilesystemLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFolderFilesystemLogCompleted(this, new GetFolderFilesystemLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFileFilesystemLog", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFileSystemLogItemData[] GetFileFilesystemLog(System.Guid sessionID, int fileID) {
            object[] results = this.Invoke("GetFileFilesystemLog", new object[] {
                        sessionID,
                        fileID});
            return ((NORSALIOFileSystemLogItemData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFileFilesystemLog(System.Guid sessionID, int fileID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFileFilesystemLog", new object[] {
                        sessionID,
                        fileID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFileSystemLogItemData[] EndGetFileFilesystemLog(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFileSystemLogItemData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFileFilesystemLogAsync(System.Guid sessionID, int fileID) {
            this.GetFileFilesystemLogAsync(sessionID, fileID, null);
        }
        
        /// <remarks/>
        public void GetFileFilesystemLogAsync(System.Guid sessionID, int fileID, object userState) {
            if ((this.GetFileFilesystemLogOperationCompleted == null)) {
                this.GetFileFilesystemLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileFilesystemLogOperationCompleted);
            }
            this.InvokeAsync("GetFileFilesystemLog", new object[] {
                        sessionID,
                        fileID}, this.GetFileFilesystemLogOperationCompleted, userState);
        }
        
        private void OnGetFileFilesystemLogOperationCompleted(object arg) {
            if ((this.GetFileFilesystemLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileFilesystemLogCompleted(this, new GetFileFilesystemLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetFolderPermissionList", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOPermissionListItemData[] GetFolderPermissionList(System.Guid sessionID, int folderID) {
            object[] results = this.Invoke("GetFolderPermissionList", new object[] {
                        sessionID,
                        folderID});
            return ((NORSALIOPermissionListItemData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolderPermissionList(System.Guid sessionID, int folderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolderPermissionList", new object[] {
                        sessionID,
                        folderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOPermissionListItemData[] EndGetFolderPermissionList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOPermissionListItemData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderPermissionListAsync(System.Guid sessionID, int folderID) {
            this.GetFolderPermissionListAsync(sessionID, folderID, null);
        }
        
        /// <remarks/>
        public void GetFolderPermissionListAsync(System.Guid sessionID, int folderID, object userState) {
            if ((this.GetFolderPermissionListOperationCompleted == null)) {
                this.GetFolderPermissionListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderPermissionListOperationCompleted);
            }
            this.InvokeAsync("GetFolderPermissionList", new object[] {
                        sessionID,
                        folderID}, this.GetFolderPermissionListOperationCompleted, userState);
        }
        
        private void OnGetFolderPermissionListOperationCompleted(object arg) {
            if ((this.GetFolderPermissionListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFolderPermissionListCompleted(this, new GetFolderPermissionListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/SetFolderPermissionList", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetFolderPermissionList(System.Guid sessionID, int folderID, NORSALIOPermissionListItemData[] newPermissionList) {
            this.Invoke("SetFolderPermissionList", new object[] {
                        sessionID,
                        folderID,
                        newPermissionList});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetFolderPermissionList(System.Guid sessionID, int folderID, NORSALIOPermissionListItemData[] newPermissionList, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetFolderPermissionList", new object[] {
                        sessionID,
                        folderID,
                        newPermissionList}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetFolderPermissionList(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetFolderPermissionListAsync(System.Guid sessionID, int folderID, NORSALIOPermissionListItemData[] newPermissionList) {
            this.SetFolderPermissionListAsync(sessionID, folderID, newPermissionList, null);
        }
        
        /// <remarks/>
        public void SetFolderPermissionListAsync(System.Guid sessionID, int folderID, NORSALIOPermissionListItemData[] newPermissionList, object userState) {
            if ((this.SetFolderPermissionListOperationCompleted == null)) {
                this.SetFolderPermissionListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetFolderPermissionListOperationCompleted);
            }
            this.InvokeAsync("SetFolderPermissionList", new object[] {
                        sessionID,
                        folderID,
                        newPermissionList}, this.SetFolderPermissionListOperationCompleted, userState);
        }
        
        private void OnSetFolderPermissionListOperationCompleted(object arg) {
            if ((this.SetFolderPermissionListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetFolderPermissionListCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/CreateUser", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOUserData CreateUser(System.Guid sessionID, string name, string firstName, string lastName, string email, bool createHomeFolder, int role, bool active, string homeFolderName) {
            object[] results = this.Invoke("CreateUser", new object[] {
                        sessionID,
                        name,
                        firstName,
                        lastName,
                        email,
                        createHomeFolder,
                        role,
                        active,
                        homeFolderName});
            return ((NORSALIOUserData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateUser(System.Guid sessionID, string name, string firstName, string lastName, string email, bool createHomeFolder, int role, bool active, string homeFolderName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateUser", new object[] {
                        sessionID,
                        name,
                        firstName,
                        lastName,
                        email,
                        createHomeFolder,
                        role,
                        active,
                        homeFolderName}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOUserData EndCreateUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOUserData)(results[0]));
        }
        
        /// <remarks/>
        public void CreateUserAsync(System.Guid sessionID, string name, string firstName, string lastName, string email, bool createHomeFolder, int role, bool active, string homeFolderName) {
            this.CreateUserAsync(sessionID, name, firstName, lastName, email, createHomeFolder, role, active, homeFolderName, null);
        }
        
        /// <remarks/>
        public void CreateUserAsync(System.Guid sessionID, string name, string firstName, string lastName, string email, bool createHomeFolder, int role, bool active, string homeFolderName, object userState) {
            if ((this.CreateUserOperationCompleted == null)) {
                this.CreateUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateUserOperationCompleted);
            }
            this.InvokeAsync("CreateUser", new object[] {
                        sessionID,
                        name,
                        firstName,
                        lastName,
                        email,
                        createHomeFolder,
                        role,
                        active,
                        homeFolderName}, this.CreateUserOperationCompleted, userState);
        }
        
        private void OnCreateUserOperationCompleted(object arg) {
            if ((this.CreateUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateUserCompleted(this, new CreateUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/CreateDomainUser", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOUserData CreateDomainUser(System.Guid sessionID, string domainUsername, string userSyncID, string firstName, string lastName, string email, bool createHomeFolder, int role, bool active) {
            object[] results = this.Invoke("CreateDomainUser", new object[] {
                        sessionID,
                        domainUsername,
                        userSyncID,
                        firstName,
                        lastName,
                        email,
                        createHomeFolder,
                        role,
                        active});
            return ((NORSALIOUserData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateDomainUser(System.Guid sessionID, string domainUsername, string userSyncID, string firstName, string lastName, string email, bool createHomeFolder, int role, bool active, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateDomainUser", new object[] {
                        sessionID,
                        domainUsername,
                        userSyncID,
                        firstName,
                        lastName,
                        email,
                        createHomeFolder,
                        role,
                        active}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOUserData EndCreateDomainUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOUserData)(results[0]));
        }
        
        /// <remarks/>
        public void CreateDomainUserAsync(System.Guid sessionID, string domainUsername, string userSyncID, string firstName, string lastName, string email, bool createHomeFolder, int role, bool active) {
            this.CreateDomainUserAsync(sessionID, domainUsername, userSyncID, firstName, lastName, email, createHomeFolder, role, active, null);
        }
        
        /// <remarks/>
        public void CreateDomainUserAsync(System.Guid sessionID, string domainUsername, string userSyncID, string firstName, string lastName, string email, bool createHomeFolder, int role, bool active, object userState) {
            if ((this.CreateDomainUserOperationCompleted == null)) {
                this.CreateDomainUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDomainUserOperationCompleted);
            }
            this.InvokeAsync("CreateDomainUser", new object[] {
                        sessionID,
                        domainUsername,
                        userSyncID,
                        firstName,
                        lastName,
                        email,
                        createHomeFolder,
                        role,
                        active}, this.CreateDomainUserOperationCompleted, userState);
        }
        
        private void OnCreateDomainUserOperationCompleted(object arg) {
            if ((this.CreateDomainUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateDomainUserCompleted(this, new CreateDomainUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetUser", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOUserData GetUser(System.Guid sessionID, int userID) {
            object[] results = this.Invoke("GetUser", new object[] {
                        sessionID,
                        userID});
            return ((NORSALIOUserData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUser(System.Guid sessionID, int userID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUser", new object[] {
                        sessionID,
                        userID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOUserData EndGetUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOUserData)(results[0]));
        }
        
        /// <remarks/>
        public void GetUserAsync(System.Guid sessionID, int userID) {
            this.GetUserAsync(sessionID, userID, null);
        }
        
        /// <remarks/>
        public void GetUserAsync(System.Guid sessionID, int userID, object userState) {
            if ((this.GetUserOperationCompleted == null)) {
                this.GetUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserOperationCompleted);
            }
            this.InvokeAsync("GetUser", new object[] {
                        sessionID,
                        userID}, this.GetUserOperationCompleted, userState);
        }
        
        private void OnGetUserOperationCompleted(object arg) {
            if ((this.GetUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserCompleted(this, new GetUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetUserByUserSyncID", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOUserData GetUserByUserSyncID(System.Guid sessionID, string userSyncID) {
            object[] results = this.Invoke("GetUserByUserSyncID", new object[] {
                        sessionID,
                        userSyncID});
            return ((NORSALIOUserData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUserByUserSyncID(System.Guid sessionID, string userSyncID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserByUserSyncID", new object[] {
                        sessionID,
                        userSyncID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOUserData EndGetUserByUserSyncID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOUserData)(results[0]));
        }
        
        /// <remarks/>
        public void GetUserByUserSyncIDAsync(System.Guid sessionID, string userSyncID) {
            this.GetUserByUserSyncIDAsync(sessionID, userSyncID, null);
        }
        
        /// <remarks/>
        public void GetUserByUserSyncIDAsync(System.Guid sessionID, string userSyncID, object userState) {
            if ((this.GetUserByUserSyncIDOperationCompleted == null)) {
                this.GetUserByUserSyncIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserByUserSyncIDOperationCompleted);
            }
            this.InvokeAsync("GetUserByUserSyncID", new object[] {
                        sessionID,
                        userSyncID}, this.GetUserByUserSyncIDOperationCompleted, userState);
        }
        
        private void OnGetUserByUserSyncIDOperationCompleted(object arg) {
            if ((this.GetUserByUserSyncIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserByUserSyncIDCompleted(this, new GetUserByUserSyncIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/FindUsers", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOUserData[] FindUsers(System.Guid sessionID, string emailSearch, bool emailAll, string nameSearch, bool nameAll, string fullNameSearch, bool fullNameAll, string companyNameSearch, bool companyNameAll, bool includeDeleted) {
            object[] results = this.Invoke("FindUsers", new object[] {
                        sessionID,
                        emailSearch,
                        emailAll,
                        nameSearch,
                        nameAll,
                        fullNameSearch,
                        fullNameAll,
                        companyNameSearch,
                        companyNameAll,
                        includeDeleted});
            return ((NORSALIOUserData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindUsers(System.Guid sessionID, string emailSearch, bool emailAll, string nameSearch, bool nameAll, string fullNameSearch, bool fullNameAll, string companyNameSearch, bool companyNameAll, bool includeDeleted, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindUsers", new object[] {
                        sessionID,
                        emailSearch,
                        emailAll,
                        nameSearch,
                        nameAll,
                        fullNameSearch,
                        fullNameAll,
                        companyNameSearch,
                        companyNameAll,
                        includeDeleted}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOUserData[] EndFindUsers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOUserData[])(results[0]));
        }
        
        /// <remarks/>
        public void FindUsersAsync(System.Guid sessionID, string emailSearch, bool emailAll, string nameSearch, bool nameAll, string fullNameSearch, bool fullNameAll, string companyNameSearch, bool companyNameAll, bool includeDeleted) {
            this.FindUsersAsync(sessionID, emailSearch, emailAll, nameSearch, nameAll, fullNameSearch, fullNameAll, companyNameSearch, companyNameAll, includeDeleted, null);
        }
        
        /// <remarks/>
        public void FindUsersAsync(System.Guid sessionID, string emailSearch, bool emailAll, string nameSearch, bool nameAll, string fullNameSearch, bool fullNameAll, string companyNameSearch, bool companyNameAll, bool includeDeleted, object userState) {
            if ((this.FindUsersOperationCompleted == null)) {
                this.FindUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindUsersOperationCompleted);
            }
            this.InvokeAsync("FindUsers", new object[] {
                        sessionID,
                        emailSearch,
                        emailAll,
                        nameSearch,
                        nameAll,
                        fullNameSearch,
                        fullNameAll,
                        companyNameSearch,
                        companyNameAll,
                        includeDeleted}, this.FindUsersOperationCompleted, userState);
        }
        
        private void OnFindUsersOperationCompleted(object arg) {
            if ((this.FindUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindUsersCompleted(this, new FindUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/SaveUser", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOUserData SaveUser(System.Guid sessionID, NORSALIOUserData user) {
            object[] results = this.Invoke("SaveUser", new object[] {
                        sessionID,
                        user});
            return ((NORSALIOUserData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaveUser(System.Guid sessionID, NORSALIOUserData user, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveUser", new object[] {
                        sessionID,
                        user}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOUserData EndSaveUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOUserData)(results[0]));
        }
        
        /// <remarks/>
        public void SaveUserAsync(System.Guid sessionID, NORSALIOUserData user) {
            this.SaveUserAsync(sessionID, user, null);
        }
        
        /// <remarks/>
        public void SaveUserAsync(System.Guid sessionID, NORSALIOUserData user, object userState) {
            if ((this.SaveUserOperationCompleted == null)) {
                this.SaveUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveUserOperationCompleted);
            }
            this.InvokeAsync("SaveUser", new object[] {
                        sessionID,
                        user}, this.SaveUserOperationCompleted, userState);
        }
        
        private void OnSaveUserOperationCompleted(object arg) {
            if ((this.SaveUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveUserCompleted(this, new SaveUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/DeleteUser", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteUser(System.Guid sessionID, int userID) {
            this.Invoke("DeleteUser", new object[] {
                        sessionID,
                        userID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteUser(System.Guid sessionID, int userID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteUser", new object[] {
                        sessionID,
                        userID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteUser(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteUserAsync(System.Guid sessionID, int userID) {
            this.DeleteUserAsync(sessionID, userID, null);
        }
        
        /// <remarks/>
        public void DeleteUserAsync(System.Guid sessionID, int userID, object userState) {
            if ((this.DeleteUserOperationCompleted == null)) {
                this.DeleteUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteUserOperationCompleted);
            }
            this.InvokeAsync("DeleteUser", new object[] {
                        sessionID,
                        userID}, this.DeleteUserOperationCompleted, userState);
        }
        
        private void OnDeleteUserOperationCompleted(object arg) {
            if ((this.DeleteUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/UndeleteUser", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOUserData UndeleteUser(System.Guid sessionID, int userID, bool createHomeFolder, string homeFolderName) {
            object[] results = this.Invoke("UndeleteUser", new object[] {
                        sessionID,
                        userID,
                        createHomeFolder,
                        homeFolderName});
            return ((NORSALIOUserData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUndeleteUser(System.Guid sessionID, int userID, bool createHomeFolder, string homeFolderName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UndeleteUser", new object[] {
                        sessionID,
                        userID,
                        createHomeFolder,
                        homeFolderName}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOUserData EndUndeleteUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOUserData)(results[0]));
        }
        
        /// <remarks/>
        public void UndeleteUserAsync(System.Guid sessionID, int userID, bool createHomeFolder, string homeFolderName) {
            this.UndeleteUserAsync(sessionID, userID, createHomeFolder, homeFolderName, null);
        }
        
        /// <remarks/>
        public void UndeleteUserAsync(System.Guid sessionID, int userID, bool createHomeFolder, string homeFolderName, object userState) {
            if ((this.UndeleteUserOperationCompleted == null)) {
                this.UndeleteUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUndeleteUserOperationCompleted);
            }
            this.InvokeAsync("UndeleteUser", new object[] {
                        sessionID,
                        userID,
                        createHomeFolder,
                        homeFolderName}, this.UndeleteUserOperationCompleted, userState);
        }
        
        private void OnUndeleteUserOperationCompleted(object arg) {
            if ((this.UndeleteUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UndeleteUserCompleted(this, new UndeleteUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetUserGroup", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOUserGroupData GetUserGroup(System.Guid sessionID, int userGroupID) {
            object[] results = this.Invoke("GetUserGroup", new object[] {
                        sessionID,
                        userGroupID});
            return ((NORSALIOUserGroupData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUserGroup(System.Guid sessionID, int userGroupID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserGroup", new object[] {
                        sessionID,
                        userGroupID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOUserGroupData EndGetUserGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOUserGroupData)(results[0]));
        }
        
        /// <remarks/>
        public void GetUserGroupAsync(System.Guid sessionID, int userGroupID) {
            this.GetUserGroupAsync(sessionID, userGroupID, null);
        }
        
        /// <remarks/>
        public void GetUserGroupAsync(System.Guid sessionID, int userGroupID, object userState) {
            if ((this.GetUserGroupOperationCompleted == null)) {
                this.GetUserGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserGroupOperationCompleted);
            }
            this.InvokeAsync("GetUserGroup", new object[] {
                        sessionID,
                        userGroupID}, this.GetUserGroupOperationCompleted, userState);
        }
        
        private void OnGetUserGroupOperationCompleted(object arg) {
            if ((this.GetUserGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserGroupCompleted(this, new GetUserGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetDistributionCount", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetDistributionCount(System.Guid sessionID) {
            object[] results = this.Invoke("GetDistributionCount", new object[] {
                        sessionID});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDistributionCount(System.Guid sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDistributionCount", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetDistributionCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetDistributionCountAsync(System.Guid sessionID) {
            this.GetDistributionCountAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void GetDistributionCountAsync(System.Guid sessionID, object userState) {
            if ((this.GetDistributionCountOperationCompleted == null)) {
                this.GetDistributionCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDistributionCountOperationCompleted);
            }
            this.InvokeAsync("GetDistributionCount", new object[] {
                        sessionID}, this.GetDistributionCountOperationCompleted, userState);
        }
        
        private void OnGetDistributionCountOperationCompleted(object arg) {
            if ((this.GetDistributionCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDistributionCountCompleted(this, new GetDistributionCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetDistribution", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIODistributionData GetDistribution(System.Guid sessionID, int distributionID) {
            object[] results = this.Invoke("GetDistribution", new object[] {
                        sessionID,
                        distributionID});
            return ((NORSALIODistributionData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDistribution(System.Guid sessionID, int distributionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDistribution", new object[] {
                        sessionID,
                        distributionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIODistributionData EndGetDistribution(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIODistributionData)(results[0]));
        }
        
        /// <remarks/>
        public void GetDistributionAsync(System.Guid sessionID, int distributionID) {
            this.GetDistributionAsync(sessionID, distributionID, null);
        }
        
        /// <remarks/>
        public void GetDistributionAsync(System.Guid sessionID, int distributionID, object userState) {
            if ((this.GetDistributionOperationCompleted == null)) {
                this.GetDistributionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDistributionOperationCompleted);
            }
            this.InvokeAsync("GetDistribution", new object[] {
                        sessionID,
                        distributionID}, this.GetDistributionOperationCompleted, userState);
        }
        
        private void OnGetDistributionOperationCompleted(object arg) {
            if ((this.GetDistributionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDistributionCompleted(this, new GetDistributionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetDistributions", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIODistributionData[] GetDistributions(System.Guid sessionID, int index, int length) {
            object[] results = this.Invoke("GetDistributions", new object[] {
                        sessionID,
                        index,
                        length});
            return ((NORSALIODistributionData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDistributions(System.Guid sessionID, int index, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDistributions", new object[] {
                        sessionID,
                        index,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIODistributionData[] EndGetDistributions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIODistributionData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetDistributionsAsync(System.Guid sessionID, int index, int length) {
            this.GetDistributionsAsync(sessionID, index, length, null);
        }
        
        /// <remarks/>
        public void GetDistributionsAsync(System.Guid sessionID, int index, int length, object userState) {
            if ((this.GetDistributionsOperationCompleted == null)) {
                this.GetDistributionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDistributionsOperationCompleted);
            }
            this.InvokeAsync("GetDistributions", new object[] {
                        sessionID,
                        index,
                        length}, this.GetDistributionsOperationCompleted, userState);
        }
        
        private void OnGetDistributionsOperationCompleted(object arg) {
            if ((this.GetDistributionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDistributionsCompleted(this, new GetDistributionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetDistributionFolders", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFolderData[] GetDistributionFolders(System.Guid sessionID, int distributionID) {
            object[] results = this.Invoke("GetDistributionFolders", new object[] {
                        sessionID,
                        distributionID});
            return ((NORSALIOFolderData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDistributionFolders(System.Guid sessionID, int distributionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDistributionFolders", new object[] {
                        sessionID,
                        distributionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFolderData[] EndGetDistributionFolders(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFolderData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetDistributionFoldersAsync(System.Guid sessionID, int distributionID) {
            this.GetDistributionFoldersAsync(sessionID, distributionID, null);
        }
        
        /// <remarks/>
        public void GetDistributionFoldersAsync(System.Guid sessionID, int distributionID, object userState) {
            if ((this.GetDistributionFoldersOperationCompleted == null)) {
                this.GetDistributionFoldersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDistributionFoldersOperationCompleted);
            }
            this.InvokeAsync("GetDistributionFolders", new object[] {
                        sessionID,
                        distributionID}, this.GetDistributionFoldersOperationCompleted, userState);
        }
        
        private void OnGetDistributionFoldersOperationCompleted(object arg) {
            if ((this.GetDistributionFoldersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDistributionFoldersCompleted(this, new GetDistributionFoldersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetDistributionFiles", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIOFileData[] GetDistributionFiles(System.Guid sessionID, int distributionID) {
            object[] results = this.Invoke("GetDistributionFiles", new object[] {
                        sessionID,
                        distributionID});
            return ((NORSALIOFileData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDistributionFiles(System.Guid sessionID, int distributionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDistributionFiles", new object[] {
                        sessionID,
                        distributionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIOFileData[] EndGetDistributionFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIOFileData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetDistributionFilesAsync(System.Guid sessionID, int distributionID) {
            this.GetDistributionFilesAsync(sessionID, distributionID, null);
        }
        
        /// <remarks/>
        public void GetDistributionFilesAsync(System.Guid sessionID, int distributionID, object userState) {
            if ((this.GetDistributionFilesOperationCompleted == null)) {
                this.GetDistributionFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDistributionFilesOperationCompleted);
            }
            this.InvokeAsync("GetDistributionFiles", new object[] {
                        sessionID,
                        distributionID}, this.GetDistributionFilesOperationCompleted, userState);
        }
        
        private void OnGetDistributionFilesOperationCompleted(object arg) {
            if ((this.GetDistributionFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDistributionFilesCompleted(this, new GetDistributionFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/GetDistributionRecipients", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIORecipientData[] GetDistributionRecipients(System.Guid sessionID, int distributionID, int recipientType) {
            object[] results = this.Invoke("GetDistributionRecipients", new object[] {
                        sessionID,
                        distributionID,
                        recipientType});
            return ((NORSALIORecipientData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDistributionRecipients(System.Guid sessionID, int distributionID, int recipientType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDistributionRecipients", new object[] {
                        sessionID,
                        distributionID,
                        recipientType}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIORecipientData[] EndGetDistributionRecipients(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIORecipientData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetDistributionRecipientsAsync(System.Guid sessionID, int distributionID, int recipientType) {
            this.GetDistributionRecipientsAsync(sessionID, distributionID, recipientType, null);
        }
        
        /// <remarks/>
        public void GetDistributionRecipientsAsync(System.Guid sessionID, int distributionID, int recipientType, object userState) {
            if ((this.GetDistributionRecipientsOperationCompleted == null)) {
                this.GetDistributionRecipientsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDistributionRecipientsOperationCompleted);
            }
            this.InvokeAsync("GetDistributionRecipients", new object[] {
                        sessionID,
                        distributionID,
                        recipientType}, this.GetDistributionRecipientsOperationCompleted, userState);
        }
        
        private void OnGetDistributionRecipientsOperationCompleted(object arg) {
            if ((this.GetDistributionRecipientsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDistributionRecipientsCompleted(this, new GetDistributionRecipientsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/CreateDistribution2", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIODistributionData CreateDistribution2(System.Guid sessionID, string subject, string message, string secureMessage, string password, System.DateTime expire, bool notify, bool isHTML, string[] toEmailList, string[] ccEmailList, string[] bccEmailList, int[] folderIDList, int[] fileIDList) {
            object[] results = this.Invoke("CreateDistribution2", new object[] {
                        sessionID,
                        subject,
                        message,
                        secureMessage,
                        password,
                        expire,
                        notify,
                        isHTML,
                        toEmailList,
                        ccEmailList,
                        bccEmailList,
                        folderIDList,
                        fileIDList});
            return ((NORSALIODistributionData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateDistribution2(System.Guid sessionID, string subject, string message, string secureMessage, string password, System.DateTime expire, bool notify, bool isHTML, string[] toEmailList, string[] ccEmailList, string[] bccEmailList, int[] folderIDList, int[] fileIDList, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateDistribution2", new object[] {
                        sessionID,
                        subject,
                        message,
                        secureMessage,
                        password,
                        expire,
                        notify,
                        isHTML,
                        toEmailList,
                        ccEmailList,
                        bccEmailList,
                        folderIDList,
                        fileIDList}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIODistributionData EndCreateDistribution2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIODistributionData)(results[0]));
        }
        
        /// <remarks/>
        public void CreateDistribution2Async(System.Guid sessionID, string subject, string message, string secureMessage, string password, System.DateTime expire, bool notify, bool isHTML, string[] toEmailList, string[] ccEmailList, string[] bccEmailList, int[] folderIDList, int[] fileIDList) {
            this.CreateDistribution2Async(sessionID, subject, message, secureMessage, password, expire, notify, isHTML, toEmailList, ccEmailList, bccEmailList, folderIDList, fileIDList, null);
        }
        
        /// <remarks/>
        public void CreateDistribution2Async(System.Guid sessionID, string subject, string message, string secureMessage, string password, System.DateTime expire, bool notify, bool isHTML, string[] toEmailList, string[] ccEmailList, string[] bccEmailList, int[] folderIDList, int[] fileIDList, object userState) {
            if ((this.CreateDistribution2OperationCompleted == null)) {
                this.CreateDistribution2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDistribution2OperationCompleted);
            }
            this.InvokeAsync("CreateDistribution2", new object[] {
                        sessionID,
                        subject,
                        message,
                        secureMessage,
                        password,
                        expire,
                        notify,
                        isHTML,
                        toEmailList,
                        ccEmailList,
                        bccEmailList,
                        folderIDList,
                        fileIDList}, this.CreateDistribution2OperationCompleted, userState);
        }
        
        private void OnCreateDistribution2OperationCompleted(object arg) {
            if ((this.CreateDistribution2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateDistribution2Completed(this, new CreateDistribution2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/DeleteDistribution", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteDistribution(System.Guid sessionID, int distributionID) {
            this.Invoke("DeleteDistribution", new object[] {
                        sessionID,
                        distributionID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteDistribution(System.Guid sessionID, int distributionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteDistribution", new object[] {
                        sessionID,
                        distributionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteDistribution(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteDistributionAsync(System.Guid sessionID, int distributionID) {
            this.DeleteDistributionAsync(sessionID, distributionID, null);
        }
        
        /// <remarks/>
        public void DeleteDistributionAsync(System.Guid sessionID, int distributionID, object userState) {
            if ((this.DeleteDistributionOperationCompleted == null)) {
                this.DeleteDistributionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteDistributionOperationCompleted);
            }
            this.InvokeAsync("DeleteDistribution", new object[] {
                        sessionID,
                        distributionID}, this.DeleteDistributionOperationCompleted, userState);
        }
        
        private void OnDeleteDistributionOperationCompleted(object arg) {
            if ((this.DeleteDistributionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteDistributionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/AddDistributionRecipient", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NORSALIORecipientData AddDistributionRecipient(System.Guid sessionID, int distributionID, string email, int recipientType) {
            object[] results = this.Invoke("AddDistributionRecipient", new object[] {
                        sessionID,
                        distributionID,
                        email,
                        recipientType});
            return ((NORSALIORecipientData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddDistributionRecipient(System.Guid sessionID, int distributionID, string email, int recipientType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddDistributionRecipient", new object[] {
                        sessionID,
                        distributionID,
                        email,
                        recipientType}, callback, asyncState);
        }
        
        /// <remarks/>
        public NORSALIORecipientData EndAddDistributionRecipient(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NORSALIORecipientData)(results[0]));
        }
        
        /// <remarks/>
        public void AddDistributionRecipientAsync(System.Guid sessionID, int distributionID, string email, int recipientType) {
            this.AddDistributionRecipientAsync(sessionID, distributionID, email, recipientType, null);
        }
        
        /// <remarks/>
        public void AddDistributionRecipientAsync(System.Guid sessionID, int distributionID, string email, int recipientType, object userState) {
            if ((this.AddDistributionRecipientOperationCompleted == null)) {
                this.AddDistributionRecipientOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddDistributionRecipientOperationCompleted);
            }
            this.InvokeAsync("AddDistributionRecipient", new object[] {
                        sessionID,
                        distributionID,
                        email,
                        recipientType}, this.AddDistributionRecipientOperationCompleted, userState);
        }
        
        private void OnAddDistributionRecipientOperationCompleted(object arg) {
            if ((this.AddDistributionRecipientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddDistributionRecipientCompleted(this, new AddDistributionRecipientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/RemoveDistributionFolder", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveDistributionFolder(System.Guid sessionID, int distributionID, int folderID) {
            this.Invoke("RemoveDistributionFolder", new object[] {
                        sessionID,
                        distributionID,
                        folderID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveDistributionFolder(System.Guid sessionID, int distributionID, int folderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveDistributionFolder", new object[] {
                        sessionID,
                        distributionID,
                        folderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveDistributionFolder(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveDistributionFolderAsync(System.Guid sessionID, int distributionID, int folderID) {
            this.RemoveDistributionFolderAsync(sessionID, distributionID, folderID, null);
        }
        
        /// <remarks/>
        public void RemoveDistributionFolderAsync(System.Guid sessionID, int distributionID, int folderID, object userState) {
            if ((this.RemoveDistributionFolderOperationCompleted == null)) {
                this.RemoveDistributionFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveDistributionFolderOperationCompleted);
            }
            this.InvokeAsync("RemoveDistributionFolder", new object[] {
                        sessionID,
                        distributionID,
                        folderID}, this.RemoveDistributionFolderOperationCompleted, userState);
        }
        
        private void OnRemoveDistributionFolderOperationCompleted(object arg) {
            if ((this.RemoveDistributionFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveDistributionFolderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/RemoveDistributionFile", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveDistributionFile(System.Guid sessionID, int distributionID, int fileID) {
            this.Invoke("RemoveDistributionFile", new object[] {
                        sessionID,
                        distributionID,
                        fileID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveDistributionFile(System.Guid sessionID, int distributionID, int fileID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveDistributionFile", new object[] {
                        sessionID,
                        distributionID,
                        fileID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveDistributionFile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveDistributionFileAsync(System.Guid sessionID, int distributionID, int fileID) {
            this.RemoveDistributionFileAsync(sessionID, distributionID, fileID, null);
        }
        
        /// <remarks/>
        public void RemoveDistributionFileAsync(System.Guid sessionID, int distributionID, int fileID, object userState) {
            if ((this.RemoveDistributionFileOperationCompleted == null)) {
                this.RemoveDistributionFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveDistributionFileOperationCompleted);
            }
            this.InvokeAsync("RemoveDistributionFile", new object[] {
                        sessionID,
                        distributionID,
                        fileID}, this.RemoveDistributionFileOperationCompleted, userState);
        }
        
        private void OnRemoveDistributionFileOperationCompleted(object arg) {
            if ((this.RemoveDistributionFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveDistributionFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/RemoveDistributionRecipient", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveDistributionRecipient(System.Guid sessionID, int recipientID) {
            this.Invoke("RemoveDistributionRecipient", new object[] {
                        sessionID,
                        recipientID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveDistributionRecipient(System.Guid sessionID, int recipientID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveDistributionRecipient", new object[] {
                        sessionID,
                        recipientID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveDistributionRecipient(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveDistributionRecipientAsync(System.Guid sessionID, int recipientID) {
            this.RemoveDistributionRecipientAsync(sessionID, recipientID, null);
        }
        
        /// <remarks/>
        public void RemoveDistributionRecipientAsync(System.Guid sessionID, int recipientID, object userState) {
            if ((this.RemoveDistributionRecipientOperationCompleted == null)) {
                this.RemoveDistributionRecipientOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveDistributionRecipientOperationCompleted);
            }
            this.InvokeAsync("RemoveDistributionRecipient", new object[] {
                        sessionID,
                        recipientID}, this.RemoveDistributionRecipientOperationCompleted, userState);
        }
        
        private void OnRemoveDistributionRecipientOperationCompleted(object arg) {
            if ((this.RemoveDistributionRecipientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveDistributionRecipientCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/ExpireDistributionsNow", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime ExpireDistributionsNow(System.Guid sessionID, int[] distributionIDList) {
            object[] results = this.Invoke("ExpireDistributionsNow", new object[] {
                        sessionID,
                        distributionIDList});
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExpireDistributionsNow(System.Guid sessionID, int[] distributionIDList, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExpireDistributionsNow", new object[] {
                        sessionID,
                        distributionIDList}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.DateTime EndExpireDistributionsNow(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public void ExpireDistributionsNowAsync(System.Guid sessionID, int[] distributionIDList) {
            this.ExpireDistributionsNowAsync(sessionID, distributionIDList, null);
        }
        
        /// <remarks/>
        public void ExpireDistributionsNowAsync(System.Guid sessionID, int[] distributionIDList, object userState) {
            if ((this.ExpireDistributionsNowOperationCompleted == null)) {
                this.ExpireDistributionsNowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExpireDistributionsNowOperationCompleted);
            }
            this.InvokeAsync("ExpireDistributionsNow", new object[] {
                        sessionID,
                        distributionIDList}, this.ExpireDistributionsNowOperationCompleted, userState);
        }
        
        private void OnExpireDistributionsNowOperationCompleted(object arg) {
            if ((this.ExpireDistributionsNowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExpireDistributionsNowCompleted(this, new ExpireDistributionsNowCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/ExpireDistributions", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ExpireDistributions(System.Guid sessionID, int[] distributionIDList, System.DateTime dateExpire) {
            this.Invoke("ExpireDistributions", new object[] {
                        sessionID,
                        distributionIDList,
                        dateExpire});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExpireDistributions(System.Guid sessionID, int[] distributionIDList, System.DateTime dateExpire, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExpireDistributions", new object[] {
                        sessionID,
                        distributionIDList,
                        dateExpire}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndExpireDistributions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ExpireDistributionsAsync(System.Guid sessionID, int[] distributionIDList, System.DateTime dateExpire) {
            this.ExpireDistributionsAsync(sessionID, distributionIDList, dateExpire, null);
        }
        
        /// <remarks/>
        public void ExpireDistributionsAsync(System.Guid sessionID, int[] distributionIDList, System.DateTime dateExpire, object userState) {
            if ((this.ExpireDistributionsOperationCompleted == null)) {
                this.ExpireDistributionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExpireDistributionsOperationCompleted);
            }
            this.InvokeAsync("ExpireDistributions", new object[] {
                        sessionID,
                        distributionIDList,
                        dateExpire}, this.ExpireDistributionsOperationCompleted, userState);
        }
        
        private void OnExpireDistributionsOperationCompleted(object arg) {
            if ((this.ExpireDistributionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExpireDistributionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.service.example/ModifyDistribution", RequestNamespace="http://www.service.example/", ResponseNamespace="http://www.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ModifyDistribution(System.Guid sessionID, int distributionID, int[] removeFolderIDList, int[] removeFileIDList, int[] removeRecipientIDList, string[] addToEmailList, string[] addCCEmailList, string[] addBCCEmailList, System.DateTime dateExpire) {
            this.Invoke("ModifyDistribution", new object[] {
                        sessionID,
                        distributionID,
                        removeFolderIDList,
                        removeFileIDList,
                        removeRecipientIDList,
                        addToEmailList,
                        addCCEmailList,
                        addBCCEmailList,
                        dateExpire});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginModifyDistribution(System.Guid sessionID, int distributionID, int[] removeFolderIDList, int[] removeFileIDList, int[] removeRecipientIDList, string[] addToEmailList, string[] addCCEmailList, string[] addBCCEmailList, System.DateTime dateExpire, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyDistribution", new object[] {
                        sessionID,
                        distributionID,
                        removeFolderIDList,
                        removeFileIDList,
                        removeRecipientIDList,
                        addToEmailList,
                        addCCEmailList,
                        addBCCEmailList,
                        dateExpire}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndModifyDistribution(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ModifyDistributionAsync(System.Guid sessionID, int distributionID, int[] removeFolderIDList, int[] removeFileIDList, int[] removeRecipientIDList, string[] addToEmailList, string[] addCCEmailList, string[] addBCCEmailList, System.DateTime dateExpire) {
            this.ModifyDistributionAsync(sessionID, distributionID, removeFolderIDList, removeFileIDList, removeRecipientIDList, addToEmailList, addCCEmailList, addBCCEmailList, dateExpire, null);
        }
        
        /// <remarks/>
        public void ModifyDistributionAsync(System.Guid sessionID, int distributionID, int[] removeFolderIDList, int[] removeFileIDList, int[] removeRecipientIDList, string[] addToEmailList, string[] addCCEmailList, string[] addBCCEmailList, System.DateTime dateExpire, object userState) {
            if ((this.ModifyDistributionOperationCompleted == null)) {
                this.ModifyDistributionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyDistributionOperationCompleted);
            }
            this.InvokeAsync("ModifyDistribution", new object[] {
                        sessionID,
                        distributionID,
                        removeFolderIDList,
                        removeFileIDList,
                        removeRecipientIDList,
                        addToEmailList,
                        addCCEmailList,
                        addBCCEmailList,
                        dateExpire}, this.ModifyDistributionOperationCompleted, userState);
        }
        
        private void OnModifyDistributionOperationCompleted(object arg) {
            if ((this.ModifyDistributionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyDistributionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
