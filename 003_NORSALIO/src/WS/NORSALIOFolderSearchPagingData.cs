namespace NORSALIO.WS {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.service.example/")]
    public class NORSALIOFolderSearchPagingData {
        
        private string searchStringField;
        
        private int requestedStartIndexField;
        
        private int totalMatchingFoldersField;
        
        private NORSALIOFolderData[] pageFoldersField;
        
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
        public int TotalMatchingFolders {
            get {
                return this.totalMatchingFoldersField;
            }
            set {
                this.totalMatchingFoldersField = value;
            }
        }
        
        /// <remarks/>
        public NORSALIOFolderData[] PageFolders {
            get {
                return this.pageFoldersField;
            }
            set {
                this.pageFoldersField = value;
            }
        }
    }
}
