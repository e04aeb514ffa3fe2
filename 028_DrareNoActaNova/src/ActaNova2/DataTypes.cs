namespace DrareNo.ActaNova.ActaNova2 {
    using System.Xml.Serialization;

    /// <summary>
    /// The credentials of a form login; with UseSoapHeader false the service ignores them. Mono's WCF writes
    /// message headers with the data contract serializer even under XmlSerializerFormat: the data contract
    /// attributes give it the same elements.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace=ScanProcessService2Soap_Namespace.Value)]
    [XmlTypeAttribute(Namespace=ScanProcessService2Soap_Namespace.Value)]
    public partial class UserSoapHeader {

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        [XmlElementAttribute(Order=0)]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        [XmlElementAttribute(Order=1)]
        public string Password { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        [XmlElementAttribute(Order=2)]
        public bool UseSoapHeader { get; set; }
    }

    /// <summary>A reference to an object of the service (here a group).</summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace=ScanProcessService2Soap_Namespace.Value)]
    public partial class DomainObjectProxy {

        [XmlElementAttribute(Order=0)]
        public string UniqueIdentifier { get; set; }

        [XmlElementAttribute(Order=1)]
        public string DisplayName { get; set; }
    }

    /// <summary>An incoming item as registered from a scan.</summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace=ScanProcessService2Soap_Namespace.Value)]
    public partial class Incoming2 {

        [XmlElementAttribute(Order=0)]
        public string Subject { get; set; }

        [XmlElementAttribute(Order=1)]
        public string Sender { get; set; }

        [XmlElementAttribute(Order=2)]
        public System.DateTime ReceivingDate { get; set; }

        [XmlElementAttribute(Order=3)]
        public IncomingTypeType IncomingType { get; set; }

        [XmlElementAttribute(Order=4)]
        public string DefaultProcessTemplateID { get; set; }

        [XmlElementAttribute(Order=5)]
        public string ApplicationContextID { get; set; }

        [XmlElementAttribute(Order=6)]
        public string SubjectAreaID { get; set; }

        [XmlElementAttribute(Order=7)]
        public string TenantID { get; set; }

        [XmlArrayAttribute(Order=8)]
        public Attachment[] Attachments { get; set; }
    }

    /// <summary>A file of an incoming item, sent inline.</summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace=ScanProcessService2Soap_Namespace.Value)]
    public partial class Attachment {

        [XmlElementAttribute(Order=0)]
        public string FileName { get; set; }

        [XmlElementAttribute(Order=1)]
        public string Description { get; set; }

        [XmlElementAttribute(Order=2)]
        public string Barcode { get; set; }

        [XmlElementAttribute(DataType="base64Binary", Order=3)]
        public byte[] Content { get; set; }
    }
}
