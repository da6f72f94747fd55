namespace NORSALIO.WS {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.service.example/")]
    public enum NORSALIOSecureMessageType {
        
        /// <remarks/>
        Regular,
    }
}
