/*
 * Models one content node as a JSON message. It holds identity and audit fields, an optional ACL
 * instance and index card, and lists of links, versions, notes and renditions. Other nodes appear
 * only as MLTASEQ values (Parent, Children, Replaced, Replacement), so nodes refer to each other
 * by sequence rather than by nesting objects. The copy constructor duplicates each single
 * reference field through its runtime type, and it copies each list as a new list that shares its
 * items.
 */
namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	/// <summary>
	/// Class representing all the needed information about a content (data structure element)
	/// </summary>
	[Serializable()]
	public class MLTAContent : IMessage
	{
		public MLTAContent()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTAContent(MLTAContent toCopy)
		{
			// Activator.CreateInstance calls the constructor of the value's runtime type that
			// accepts the value, so a subclass stays a subclass in the copy; a type without such a
			// constructor makes this throw MissingMethodException.
			this.Seq = ( toCopy.Seq != null ) ? (MLTASEQ)Activator.CreateInstance(toCopy.Seq.GetType(), toCopy.Seq) : null;
			this.Parent = ( toCopy.Parent != null ) ? (MLTASEQ)Activator.CreateInstance(toCopy.Parent.GetType(), toCopy.Parent) : null;
			// Each list copy throws ArgumentNullException if the source list is null, as it is
			// after Newtonsoft reads an explicit JSON null; with 2 children, the copy gets a new
			// list of the same 2 MLTASEQ references.
			this.Children = new List<MLTASEQ>(toCopy.Children);
			this.Replaced = new List<MLTASEQ>(toCopy.Replaced);
			this.Id = ( toCopy.Id != null ) ? (MLTAID)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;
			this.Revision = toCopy.Revision;
			this.OrderIndex = toCopy.OrderIndex;
			this.ObjectType = ( toCopy.ObjectType != null ) ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : null;
			this.Labels = new List<MLTALocalizedString>(toCopy.Labels);
			this.Decoration = toCopy.Decoration;
			// Goes through MLTAACLInstanceData's own copy constructor, so the copy gets its own
			// Code, Acl and Roles list, while the role objects stay shared with the source.
			this.AclInstanceData = ( toCopy.AclInstanceData != null ) ? (MLTAACLInstanceData)Activator.CreateInstance(toCopy.AclInstanceData.GetType(), toCopy.AclInstanceData) : null;
			this.State = ( toCopy.State != null ) ? (MCode)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
			this.CreationUser = ( toCopy.CreationUser != null ) ? (MCode)Activator.CreateInstance(toCopy.CreationUser.GetType(), toCopy.CreationUser) : null;
			this.CreateDate = toCopy.CreateDate;
			this.LastUpdateUser = ( toCopy.LastUpdateUser != null ) ? (MCode)Activator.CreateInstance(toCopy.LastUpdateUser.GetType(), toCopy.LastUpdateUser) : null;
			this.LastUpdateDate = toCopy.LastUpdateDate;
			this.ReplaceUser = ( toCopy.ReplaceUser != null ) ? (MCode)Activator.CreateInstance(toCopy.ReplaceUser.GetType(), toCopy.ReplaceUser) : null;
			this.ReplaceDate = toCopy.ReplaceDate;
			this.Replacement = ( toCopy.Replacement != null ) ? (MLTASEQ)Activator.CreateInstance(toCopy.Replacement.GetType(), toCopy.Replacement) : null;
			this.DeletionUser = ( toCopy.DeletionUser != null ) ? (MCode)Activator.CreateInstance(toCopy.DeletionUser.GetType(), toCopy.DeletionUser) : null;
			this.DeletionDate = toCopy.DeletionDate;
			// MLTAIndexCard's copy constructor gives a new Groups list whose MLTAIndexGroup items
			// remain shared.
			this.IndexCard = ( toCopy.IndexCard != null ) ? (MLTAIndexCard)Activator.CreateInstance(toCopy.IndexCard.GetType(), toCopy.IndexCard) : null;
			this.Links = new List<MLTAContentLink>(toCopy.Links);
			// Versions are not copied one by one: editing copy.Versions[0] also edits the source's
			// first version, while copy.Versions.Add leaves the source list unchanged.
			this.Versions = new List<MLTAContentVersion>(toCopy.Versions);
			this.Notes = new List<MLTAContentNote>(toCopy.Notes);
			this.Renditions = new List<MLTARendition>(toCopy.Renditions);
		}

		/// <summary>
		/// Runs the same hook as the default constructor; that hook has an empty body, so this call
		/// resets no field, the lists included.
		/// </summary>
		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		[JsonPropertyAttribute(PropertyName="seq")]
		public MLTASEQ Seq;

		[JsonPropertyAttribute(PropertyName="parent")]
		public MLTASEQ Parent;

		[JsonPropertyAttribute(PropertyName="children")]
		public IList<MLTASEQ> Children = new List<MLTASEQ>();

		[JsonPropertyAttribute(PropertyName="replaced")]
		public IList<MLTASEQ> Replaced = new List<MLTASEQ>();

		[JsonPropertyAttribute(PropertyName="id")]
		public MLTAID Id;

		[JsonPropertyAttribute(PropertyName="revision")]
		public long? Revision;

		[JsonPropertyAttribute(PropertyName="orderIndex")]
		public int? OrderIndex;

		[JsonPropertyAttribute(PropertyName="objectType")]
		public MCode ObjectType;

		[JsonPropertyAttribute(PropertyName="labels")]
		public IList<MLTALocalizedString> Labels = new List<MLTALocalizedString>();

		[JsonPropertyAttribute(PropertyName="decoration")]
		public string Decoration;

		[JsonPropertyAttribute(PropertyName="aclInstanceData")]
		public MLTAACLInstanceData AclInstanceData;

		[JsonPropertyAttribute(PropertyName="state")]
		public MCode State;

		[JsonPropertyAttribute(PropertyName="creationUser")]
		public MCode CreationUser;

		/// <summary>
		/// Non-nullable, so a payload missing createDate yields DateTime.MinValue instead of null;
		/// LastUpdateDate works the same way, while ReplaceDate and DeletionDate stay null when
		/// absent.
		/// </summary>
		[JsonPropertyAttribute(PropertyName="createDate")]
		public DateTime CreateDate;

		[JsonPropertyAttribute(PropertyName="lastUpdateUser")]
		public MCode LastUpdateUser;

		[JsonPropertyAttribute(PropertyName="lastUpdateDate")]
		public DateTime LastUpdateDate;

		[JsonPropertyAttribute(PropertyName="replaceUser")]
		public MCode ReplaceUser;

		[JsonPropertyAttribute(PropertyName="replaceDate")]
		public DateTime? ReplaceDate;

		[JsonPropertyAttribute(PropertyName="replacement")]
		public MLTASEQ Replacement;

		[JsonPropertyAttribute(PropertyName="deletionUser")]
		public MCode DeletionUser;

		[JsonPropertyAttribute(PropertyName="deletionDate")]
		public DateTime? DeletionDate;

		[JsonPropertyAttribute(PropertyName="indexCard")]
		public MLTAIndexCard IndexCard;

		[JsonPropertyAttribute(PropertyName="links")]
		public IList<MLTAContentLink> Links = new List<MLTAContentLink>();

		[JsonPropertyAttribute(PropertyName="versions")]
		public IList<MLTAContentVersion> Versions = new List<MLTAContentVersion>();

		[JsonPropertyAttribute(PropertyName="notes")]
		public IList<MLTAContentNote> Notes = new List<MLTAContentNote>();

		[JsonPropertyAttribute(PropertyName="renditions")]
		public IList<MLTARendition> Renditions = new List<MLTARendition>();
	}
}
