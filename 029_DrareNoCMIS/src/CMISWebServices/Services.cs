using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using System.Xml.Serialization;

// The five CMIS 1.0 web services (SOAP 1.1, document/literal wrapped), as a WCF service reference
// declares them: only the operations the connector calls.
namespace DrareNo.CMIS.CMISWebServices
{
	[ServiceContract(Namespace = Ns.Messaging, ConfigurationName = "CMISWebServices.RepositoryServicePort")]
	[XmlSerializerFormat]
	public interface RepositoryServicePort
	{
		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "repositories")]
		[return: XmlElement("repositories")]
		cmisRepositoryEntryType[] getRepositories(cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "repositoryInfo")]
		cmisRepositoryInfoType getRepositoryInfo(string repositoryId, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "types")]
		cmisTypeDefinitionListType getTypeChildren(string repositoryId, string typeId, bool includePropertyDefinitions, [XmlElement(DataType = "integer")] string maxItems, [XmlElement(DataType = "integer")] string skipCount, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "types")]
		[return: XmlElement("types")]
		cmisTypeContainer[] getTypeDescendants(string repositoryId, string typeId, [XmlElement(DataType = "integer")] string depth, bool includePropertyDefinitions, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "type")]
		cmisTypeDefinitionType getTypeDefinition(string repositoryId, string typeId, cmisExtensionType extension);
	}

	[ServiceContract(Namespace = Ns.Messaging, ConfigurationName = "CMISWebServices.NavigationServicePort")]
	[XmlSerializerFormat]
	public interface NavigationServicePort
	{
		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "objects")]
		cmisObjectInFolderListType getChildren(string repositoryId, string folderId, string filter, string orderBy, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, bool includePathSegment, [XmlElement(DataType = "integer")] string maxItems, [XmlElement(DataType = "integer")] string skipCount, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "parents")]
		[return: XmlElement("parents")]
		cmisObjectParentsType[] getObjectParents(string repositoryId, string objectId, string filter, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, bool includeRelativePathSegment, cmisExtensionType extension);
	}

	[ServiceContract(Namespace = Ns.Messaging, ConfigurationName = "CMISWebServices.ObjectServicePort")]
	[XmlSerializerFormat]
	public interface ObjectServicePort
	{
		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "objectId")]
		string createDocument(string repositoryId, cmisPropertiesType properties, string folderId, cmisContentStreamType contentStream, enumVersioningState versioningState, [XmlElement("policies")] string[] policies, cmisAccessControlListType addACEs, cmisAccessControlListType removeACEs, ref cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "objectId")]
		string createFolder(string repositoryId, cmisPropertiesType properties, string folderId, [XmlElement("policies")] string[] policies, cmisAccessControlListType addACEs, cmisAccessControlListType removeACEs, ref cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "properties")]
		cmisPropertiesType getProperties(string repositoryId, string objectId, string filter, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "object")]
		cmisObjectType getObject(string repositoryId, string objectId, string filter, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, bool includePolicyIds, bool includeACL, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "object")]
		cmisObjectType getObjectByPath(string repositoryId, string path, string filter, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, bool includePolicyIds, bool includeACL, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "contentStream")]
		cmisContentStreamType getContentStream(string repositoryId, string objectId, string streamId, [XmlElement(DataType = "integer")] string offset, [XmlElement(DataType = "integer")] string length, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		void deleteObject(string repositoryId, string objectId, bool allVersions, ref cmisExtensionType extension);
	}

	[ServiceContract(Namespace = Ns.Messaging, ConfigurationName = "CMISWebServices.VersioningServicePort")]
	[XmlSerializerFormat]
	public interface VersioningServicePort
	{
		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "contentCopied")]
		bool checkOut(string repositoryId, ref string objectId, ref cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		void cancelCheckOut(string repositoryId, string objectId, ref cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		void checkIn(string repositoryId, ref string objectId, bool major, cmisPropertiesType properties, cmisContentStreamType contentStream, string checkinComment, [XmlElement("policies")] string[] policies, cmisAccessControlListType addACEs, cmisAccessControlListType removeACEs, ref cmisExtensionType extension);
	}

	[ServiceContract(Namespace = Ns.Messaging, ConfigurationName = "CMISWebServices.DiscoveryServicePort")]
	[XmlSerializerFormat]
	public interface DiscoveryServicePort
	{
		[OperationContract(Action = "", ReplyAction = "*")]
		[return: MessageParameter(Name = "objects")]
		cmisObjectListType query(string repositoryId, string statement, bool searchAllVersions, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, [XmlElement(DataType = "integer")] string maxItems, [XmlElement(DataType = "integer")] string skipCount, cmisExtensionType extension, [XmlAnyAttribute] XmlAttribute[] AnyAttr);
	}

	public partial class RepositoryServicePortClient : ClientBase<RepositoryServicePort>, RepositoryServicePort
	{
		public RepositoryServicePortClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public cmisRepositoryEntryType[] getRepositories(cmisExtensionType extension) => Channel.getRepositories(extension);

		public cmisRepositoryInfoType getRepositoryInfo(string repositoryId, cmisExtensionType extension) => Channel.getRepositoryInfo(repositoryId, extension);

		public cmisTypeDefinitionListType getTypeChildren(string repositoryId, string typeId, bool includePropertyDefinitions, string maxItems, string skipCount, cmisExtensionType extension) =>
			Channel.getTypeChildren(repositoryId, typeId, includePropertyDefinitions, maxItems, skipCount, extension);

		public cmisTypeContainer[] getTypeDescendants(string repositoryId, string typeId, string depth, bool includePropertyDefinitions, cmisExtensionType extension) =>
			Channel.getTypeDescendants(repositoryId, typeId, depth, includePropertyDefinitions, extension);

		public cmisTypeDefinitionType getTypeDefinition(string repositoryId, string typeId, cmisExtensionType extension) => Channel.getTypeDefinition(repositoryId, typeId, extension);
	}

	public partial class NavigationServicePortClient : ClientBase<NavigationServicePort>, NavigationServicePort
	{
		public NavigationServicePortClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public cmisObjectInFolderListType getChildren(string repositoryId, string folderId, string filter, string orderBy, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, bool includePathSegment, string maxItems, string skipCount, cmisExtensionType extension) =>
			Channel.getChildren(repositoryId, folderId, filter, orderBy, includeAllowableActions, includeRelationships, renditionFilter, includePathSegment, maxItems, skipCount, extension);

		public cmisObjectParentsType[] getObjectParents(string repositoryId, string objectId, string filter, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, bool includeRelativePathSegment, cmisExtensionType extension) =>
			Channel.getObjectParents(repositoryId, objectId, filter, includeAllowableActions, includeRelationships, renditionFilter, includeRelativePathSegment, extension);
	}

	public partial class ObjectServicePortClient : ClientBase<ObjectServicePort>, ObjectServicePort
	{
		public ObjectServicePortClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public string createDocument(string repositoryId, cmisPropertiesType properties, string folderId, cmisContentStreamType contentStream, enumVersioningState versioningState, string[] policies, cmisAccessControlListType addACEs, cmisAccessControlListType removeACEs, ref cmisExtensionType extension) =>
			Channel.createDocument(repositoryId, properties, folderId, contentStream, versioningState, policies, addACEs, removeACEs, ref extension);

		public string createFolder(string repositoryId, cmisPropertiesType properties, string folderId, string[] policies, cmisAccessControlListType addACEs, cmisAccessControlListType removeACEs, ref cmisExtensionType extension) =>
			Channel.createFolder(repositoryId, properties, folderId, policies, addACEs, removeACEs, ref extension);

		public cmisPropertiesType getProperties(string repositoryId, string objectId, string filter, cmisExtensionType extension) => Channel.getProperties(repositoryId, objectId, filter, extension);

		public cmisObjectType getObject(string repositoryId, string objectId, string filter, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, bool includePolicyIds, bool includeACL, cmisExtensionType extension) =>
			Channel.getObject(repositoryId, objectId, filter, includeAllowableActions, includeRelationships, renditionFilter, includePolicyIds, includeACL, extension);

		public cmisObjectType getObjectByPath(string repositoryId, string path, string filter, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, bool includePolicyIds, bool includeACL, cmisExtensionType extension) =>
			Channel.getObjectByPath(repositoryId, path, filter, includeAllowableActions, includeRelationships, renditionFilter, includePolicyIds, includeACL, extension);

		public cmisContentStreamType getContentStream(string repositoryId, string objectId, string streamId, string offset, string length, cmisExtensionType extension) =>
			Channel.getContentStream(repositoryId, objectId, streamId, offset, length, extension);

		public void deleteObject(string repositoryId, string objectId, bool allVersions, ref cmisExtensionType extension) => Channel.deleteObject(repositoryId, objectId, allVersions, ref extension);
	}

	public partial class VersioningServicePortClient : ClientBase<VersioningServicePort>, VersioningServicePort
	{
		public VersioningServicePortClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public bool checkOut(string repositoryId, ref string objectId, ref cmisExtensionType extension) => Channel.checkOut(repositoryId, ref objectId, ref extension);

		public void cancelCheckOut(string repositoryId, string objectId, ref cmisExtensionType extension) => Channel.cancelCheckOut(repositoryId, objectId, ref extension);

		public void checkIn(string repositoryId, ref string objectId, bool major, cmisPropertiesType properties, cmisContentStreamType contentStream, string checkinComment, string[] policies, cmisAccessControlListType addACEs, cmisAccessControlListType removeACEs, ref cmisExtensionType extension) =>
			Channel.checkIn(repositoryId, ref objectId, major, properties, contentStream, checkinComment, policies, addACEs, removeACEs, ref extension);
	}

	public partial class DiscoveryServicePortClient : ClientBase<DiscoveryServicePort>, DiscoveryServicePort
	{
		public DiscoveryServicePortClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public cmisObjectListType query(string repositoryId, string statement, bool searchAllVersions, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, string maxItems, string skipCount, cmisExtensionType extension, XmlAttribute[] AnyAttr) =>
			Channel.query(repositoryId, statement, searchAllVersions, includeAllowableActions, includeRelationships, renditionFilter, maxItems, skipCount, extension, AnyAttr);
	}
}
