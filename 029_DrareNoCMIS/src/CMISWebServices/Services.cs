using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using System.Xml.Serialization;

// The five CMIS 1.0 web services (SOAP 1.1, document/literal wrapped), as a WCF service reference
// declares them: only the operations the connector calls.
namespace DrareNo.CMIS.CMISWebServices
{
	[ServiceContract(Namespace = Ns.Messaging, ConfigurationName = "CMISWebServices.RepositoryServicePort")]
	public interface RepositoryServicePort
	{
		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		getRepositoriesResponse getRepositories(getRepositoriesRequest request);

		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		[return: MessageParameter(Name = "repositoryInfo")]
		cmisRepositoryInfoType getRepositoryInfo(string repositoryId, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		[return: MessageParameter(Name = "types")]
		cmisTypeDefinitionListType getTypeChildren(string repositoryId, string typeId, bool includePropertyDefinitions, [XmlElement(DataType = "integer")] string maxItems, [XmlElement(DataType = "integer")] string skipCount, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		getTypeDescendantsResponse getTypeDescendants(getTypeDescendantsRequest request);

		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		[return: MessageParameter(Name = "type")]
		cmisTypeDefinitionType getTypeDefinition(string repositoryId, string typeId, cmisExtensionType extension);
	}

	[ServiceContract(Namespace = Ns.Messaging, ConfigurationName = "CMISWebServices.NavigationServicePort")]
	public interface NavigationServicePort
	{
		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		[return: MessageParameter(Name = "objects")]
		cmisObjectInFolderListType getChildren(string repositoryId, string folderId, string filter, string orderBy, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, bool includePathSegment, [XmlElement(DataType = "integer")] string maxItems, [XmlElement(DataType = "integer")] string skipCount, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		getObjectParentsResponse getObjectParents(getObjectParentsRequest request);
	}

	[ServiceContract(Namespace = Ns.Messaging, ConfigurationName = "CMISWebServices.ObjectServicePort")]
	public interface ObjectServicePort
	{
		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		[return: MessageParameter(Name = "objectId")]
		string createDocument(string repositoryId, cmisPropertiesType properties, string folderId, cmisContentStreamType contentStream, enumVersioningState versioningState, [XmlElement("policies")] string[] policies, cmisAccessControlListType addACEs, cmisAccessControlListType removeACEs, ref cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		[return: MessageParameter(Name = "objectId")]
		string createFolder(string repositoryId, cmisPropertiesType properties, string folderId, [XmlElement("policies")] string[] policies, cmisAccessControlListType addACEs, cmisAccessControlListType removeACEs, ref cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		[return: MessageParameter(Name = "properties")]
		cmisPropertiesType getProperties(string repositoryId, string objectId, string filter, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		[return: MessageParameter(Name = "object")]
		cmisObjectType getObject(string repositoryId, string objectId, string filter, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, bool includePolicyIds, bool includeACL, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		[return: MessageParameter(Name = "object")]
		cmisObjectType getObjectByPath(string repositoryId, string path, string filter, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, bool includePolicyIds, bool includeACL, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		[return: MessageParameter(Name = "contentStream")]
		cmisContentStreamType getContentStream(string repositoryId, string objectId, string streamId, [XmlElement(DataType = "integer")] string offset, [XmlElement(DataType = "integer")] string length, cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		void deleteObject(string repositoryId, string objectId, bool allVersions, ref cmisExtensionType extension);
	}

	[ServiceContract(Namespace = Ns.Messaging, ConfigurationName = "CMISWebServices.VersioningServicePort")]
	public interface VersioningServicePort
	{
		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		[return: MessageParameter(Name = "contentCopied")]
		bool checkOut(string repositoryId, ref string objectId, ref cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		void cancelCheckOut(string repositoryId, string objectId, ref cmisExtensionType extension);

		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		void checkIn(string repositoryId, ref string objectId, bool major, cmisPropertiesType properties, cmisContentStreamType contentStream, string checkinComment, [XmlElement("policies")] string[] policies, cmisAccessControlListType addACEs, cmisAccessControlListType removeACEs, ref cmisExtensionType extension);
	}

	[ServiceContract(Namespace = Ns.Messaging, ConfigurationName = "CMISWebServices.DiscoveryServicePort")]
	public interface DiscoveryServicePort
	{
		[OperationContract(Action = "", ReplyAction = "*")]
		[XmlSerializerFormat]
		[FaultContract(typeof(cmisFaultType), Action = "", Name = "cmisFault", Namespace = Ns.Messaging)]
		queryResponse query(queryRequest request);
	}

	public partial class RepositoryServicePortClient : ClientBase<RepositoryServicePort>, RepositoryServicePort
	{
		getRepositoriesResponse RepositoryServicePort.getRepositories(getRepositoriesRequest request) => Channel.getRepositories(request);

		getTypeDescendantsResponse RepositoryServicePort.getTypeDescendants(getTypeDescendantsRequest request) => Channel.getTypeDescendants(request);

		public RepositoryServicePortClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public cmisRepositoryEntryType[] getRepositories(cmisExtensionType extension) =>
			((RepositoryServicePort) this).getRepositories(new getRepositoriesRequest { extension = extension }).repositories;

		public cmisRepositoryInfoType getRepositoryInfo(string repositoryId, cmisExtensionType extension) => Channel.getRepositoryInfo(repositoryId, extension);

		public cmisTypeDefinitionListType getTypeChildren(string repositoryId, string typeId, bool includePropertyDefinitions, string maxItems, string skipCount, cmisExtensionType extension) =>
			Channel.getTypeChildren(repositoryId, typeId, includePropertyDefinitions, maxItems, skipCount, extension);

		public cmisTypeContainer[] getTypeDescendants(string repositoryId, string typeId, string depth, bool includePropertyDefinitions, cmisExtensionType extension) =>
			((RepositoryServicePort) this).getTypeDescendants(new getTypeDescendantsRequest { repositoryId = repositoryId, typeId = typeId, depth = depth, includePropertyDefinitions = includePropertyDefinitions, extension = extension }).types;

		public cmisTypeDefinitionType getTypeDefinition(string repositoryId, string typeId, cmisExtensionType extension) => Channel.getTypeDefinition(repositoryId, typeId, extension);
	}

	public partial class NavigationServicePortClient : ClientBase<NavigationServicePort>, NavigationServicePort
	{
		getObjectParentsResponse NavigationServicePort.getObjectParents(getObjectParentsRequest request) => Channel.getObjectParents(request);

		public NavigationServicePortClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public cmisObjectInFolderListType getChildren(string repositoryId, string folderId, string filter, string orderBy, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, bool includePathSegment, string maxItems, string skipCount, cmisExtensionType extension) =>
			Channel.getChildren(repositoryId, folderId, filter, orderBy, includeAllowableActions, includeRelationships, renditionFilter, includePathSegment, maxItems, skipCount, extension);

		public cmisObjectParentsType[] getObjectParents(string repositoryId, string objectId, string filter, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, bool includeRelativePathSegment, cmisExtensionType extension) =>
			((NavigationServicePort) this).getObjectParents(new getObjectParentsRequest { repositoryId = repositoryId, objectId = objectId, filter = filter, includeAllowableActions = includeAllowableActions, includeRelationships = includeRelationships, renditionFilter = renditionFilter, includeRelativePathSegment = includeRelativePathSegment, extension = extension }).parents;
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
		queryResponse DiscoveryServicePort.query(queryRequest request) => Channel.query(request);

		public DiscoveryServicePortClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		/// <summary>AnyAttr: attributes of other namespaces on the query element; a message contract carries none, so only null is taken.</summary>
		public cmisObjectListType query(string repositoryId, string statement, bool searchAllVersions, bool includeAllowableActions, enumIncludeRelationships includeRelationships, string renditionFilter, string maxItems, string skipCount, cmisExtensionType extension, XmlAttribute[] AnyAttr)
		{
			if (AnyAttr != null && AnyAttr.Length > 0)
				throw new System.NotSupportedException("Extension attributes on the query are not sent");
			return ((DiscoveryServicePort) this).query(new queryRequest { repositoryId = repositoryId, statement = statement, searchAllVersions = searchAllVersions, includeAllowableActions = includeAllowableActions, includeRelationships = includeRelationships, renditionFilter = renditionFilter, maxItems = maxItems, skipCount = skipCount, extension = extension }).objects;
		}
	}

	// The operations answering a list of elements (not one wrapping element) go through message
	// contracts, as the service reference has them.

	[MessageContract(WrapperName = "getRepositories", WrapperNamespace = Ns.Messaging, IsWrapped = true)]
	public partial class getRepositoriesRequest
	{
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 0)]
		public cmisExtensionType extension;
	}

	[MessageContract(WrapperName = "getRepositoriesResponse", WrapperNamespace = Ns.Messaging, IsWrapped = true)]
	public partial class getRepositoriesResponse
	{
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 0)]
		[XmlElement("repositories")]
		public cmisRepositoryEntryType[] repositories;
	}

	[MessageContract(WrapperName = "getTypeDescendants", WrapperNamespace = Ns.Messaging, IsWrapped = true)]
	public partial class getTypeDescendantsRequest
	{
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 0)]
		public string repositoryId;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 1)]
		public string typeId;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 2)]
		[XmlElement(DataType = "integer")]
		public string depth;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 3)]
		public bool includePropertyDefinitions;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 4)]
		public cmisExtensionType extension;
	}

	[MessageContract(WrapperName = "getTypeDescendantsResponse", WrapperNamespace = Ns.Messaging, IsWrapped = true)]
	public partial class getTypeDescendantsResponse
	{
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 0)]
		[XmlElement("types")]
		public cmisTypeContainer[] types;
	}

	[MessageContract(WrapperName = "getObjectParents", WrapperNamespace = Ns.Messaging, IsWrapped = true)]
	public partial class getObjectParentsRequest
	{
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 0)]
		public string repositoryId;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 1)]
		public string objectId;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 2)]
		public string filter;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 3)]
		public bool includeAllowableActions;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 4)]
		public enumIncludeRelationships includeRelationships;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 5)]
		public string renditionFilter;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 6)]
		public bool includeRelativePathSegment;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 7)]
		public cmisExtensionType extension;
	}

	[MessageContract(WrapperName = "getObjectParentsResponse", WrapperNamespace = Ns.Messaging, IsWrapped = true)]
	public partial class getObjectParentsResponse
	{
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 0)]
		[XmlElement("parents")]
		public cmisObjectParentsType[] parents;
	}

	[MessageContract(WrapperName = "query", WrapperNamespace = Ns.Messaging, IsWrapped = true)]
	public partial class queryRequest
	{
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 0)]
		public string repositoryId;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 1)]
		public string statement;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 2)]
		public bool searchAllVersions;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 3)]
		public bool includeAllowableActions;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 4)]
		public enumIncludeRelationships includeRelationships;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 5)]
		public string renditionFilter;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 6)]
		[XmlElement(DataType = "integer")]
		public string maxItems;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 7)]
		[XmlElement(DataType = "integer")]
		public string skipCount;
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 8)]
		public cmisExtensionType extension;
	}

	[MessageContract(WrapperName = "queryResponse", WrapperNamespace = Ns.Messaging, IsWrapped = true)]
	public partial class queryResponse
	{
		[MessageBodyMember(Namespace = Ns.Messaging, Order = 0)]
		public cmisObjectListType objects;
	}
}
