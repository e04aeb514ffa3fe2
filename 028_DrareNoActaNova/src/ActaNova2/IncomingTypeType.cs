namespace DrareNo.ActaNova.ActaNova2 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.rubicon-it.com/actaNova/client/webservices/ScanProcessService/2.0")]
    public enum IncomingTypeType {
        
        /// <remarks/>
        Incoming,
        
        /// <remarks/>
        CitizenConcern,
    }
}
