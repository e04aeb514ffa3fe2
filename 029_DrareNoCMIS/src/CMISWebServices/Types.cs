using System;
using System.Xml.Serialization;

// The CMIS 1.0 web-service data types, as a WCF service reference declares them for the
// XmlSerializer: only the members the connector reads or sets.
namespace DrareNo.CMIS.CMISWebServices
{
	internal static class Ns
	{
		public const string Core = "http://docs.oasis-open.org/ns/cmis/core/200908/";
		public const string Messaging = "http://docs.oasis-open.org/ns/cmis/messaging/200908/";
	}

	[Serializable]
	[XmlType(Namespace = Ns.Messaging)]
	public partial class cmisExtensionType
	{
	}

	/// <summary>
	/// The detail of a CMIS fault (type, code, message). A data contract, so that Mono's client,
	/// which reads fault details with the DataContractSerializer, takes the fault as declared.
	/// </summary>
	[System.Runtime.Serialization.DataContract(Name = "cmisFault", Namespace = Ns.Messaging)]
	public partial class cmisFaultType
	{
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisAccessControlListType
	{
	}

	[Serializable]
	[XmlType(Namespace = Ns.Messaging)]
	public partial class cmisRepositoryEntryType
	{
		public string repositoryId { get; set; }
		public string repositoryName { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisRepositoryInfoType
	{
		public string rootFolderId { get; set; }
		public cmisRepositoryCapabilitiesType capabilities { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisRepositoryCapabilitiesType
	{
		public bool capabilityGetDescendants { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public enum enumBaseObjectTypeIds
	{
		[XmlEnum("cmis:document")] cmisdocument,
		[XmlEnum("cmis:folder")] cmisfolder,
		[XmlEnum("cmis:relationship")] cmisrelationship,
		[XmlEnum("cmis:policy")] cmispolicy,
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public enum enumPropertyType
	{
		boolean,
		id,
		integer,
		datetime,
		@decimal,
		html,
		@string,
		uri,
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public enum enumCardinality
	{
		single,
		multi,
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public enum enumUpdatability
	{
		@readonly,
		readwrite,
		whencheckedout,
		oncreate,
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public enum enumIncludeRelationships
	{
		none,
		source,
		target,
		both,
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public enum enumVersioningState
	{
		none,
		checkedout,
		minor,
		major,
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisTypeDefinitionType
	{
		public string id { get; set; }
		public string localName { get; set; }
		public string displayName { get; set; }
		public string queryName { get; set; }
		public enumBaseObjectTypeIds baseId { get; set; }
		public bool creatable { get; set; }
		public bool fileable { get; set; }
		public bool queryable { get; set; }
		public bool controllablePolicy { get; set; }
		public bool controllableACL { get; set; }

		[XmlElement("propertyDefinition")]
		public cmisPropertyDefinitionType[] Items { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisPropertyDefinitionType
	{
		public string id { get; set; }
		public string localName { get; set; }
		public string displayName { get; set; }
		public enumPropertyType propertyType { get; set; }
		public enumCardinality cardinality { get; set; }
		public enumUpdatability updatability { get; set; }
		public bool required { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Messaging)]
	public partial class cmisTypeDefinitionListType
	{
		[XmlElement("types")]
		public cmisTypeDefinitionType[] types { get; set; }
		public bool hasMoreItems { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Messaging)]
	public partial class cmisTypeContainer
	{
		public cmisTypeDefinitionType type { get; set; }

		[XmlElement("children")]
		public cmisTypeContainer[] children { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisPropertiesType
	{
		[XmlElement("propertyBoolean", typeof(cmisPropertyBoolean))]
		[XmlElement("propertyDateTime", typeof(cmisPropertyDateTime))]
		[XmlElement("propertyDecimal", typeof(cmisPropertyDecimal))]
		[XmlElement("propertyId", typeof(cmisPropertyId))]
		[XmlElement("propertyInteger", typeof(cmisPropertyInteger))]
		[XmlElement("propertyString", typeof(cmisPropertyString))]
		public cmisProperty[] Items { get; set; }
	}

	[Serializable]
	[XmlInclude(typeof(cmisPropertyBoolean))]
	[XmlInclude(typeof(cmisPropertyDateTime))]
	[XmlInclude(typeof(cmisPropertyDecimal))]
	[XmlInclude(typeof(cmisPropertyId))]
	[XmlInclude(typeof(cmisPropertyInteger))]
	[XmlInclude(typeof(cmisPropertyString))]
	[XmlType(Namespace = Ns.Core)]
	public abstract partial class cmisProperty
	{
		[XmlAttribute]
		public string propertyDefinitionId { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisPropertyBoolean : cmisProperty
	{
		[XmlElement("value")]
		public bool[] value { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisPropertyDateTime : cmisProperty
	{
		[XmlElement("value")]
		public DateTime[] value { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisPropertyDecimal : cmisProperty
	{
		[XmlElement("value")]
		public double[] value { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisPropertyId : cmisProperty
	{
		[XmlElement("value")]
		public string[] value { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisPropertyInteger : cmisProperty
	{
		[XmlElement("value", DataType = "integer")]
		public string[] value { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisPropertyString : cmisProperty
	{
		[XmlElement("value")]
		public string[] value { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisAllowableActionsType
	{
		public bool canCheckOut { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Core)]
	public partial class cmisObjectType
	{
		public cmisPropertiesType properties { get; set; }
		public cmisAllowableActionsType allowableActions { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Messaging)]
	public partial class cmisObjectInFolderType
	{
		public cmisObjectType @object { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Messaging)]
	public partial class cmisObjectInFolderListType
	{
		[XmlElement("objects")]
		public cmisObjectInFolderType[] objects { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Messaging)]
	public partial class cmisObjectListType
	{
		[XmlElement("objects")]
		public cmisObjectType[] objects { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Messaging)]
	public partial class cmisObjectParentsType
	{
		public cmisObjectType @object { get; set; }
		public string relativePathSegment { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = Ns.Messaging)]
	public partial class cmisContentStreamType
	{
		[XmlElement(DataType = "integer")]
		public string length { get; set; }
		public string mimeType { get; set; }
		public string filename { get; set; }
		[XmlElement(DataType = "base64Binary")]
		public byte[] stream { get; set; }
	}
}
