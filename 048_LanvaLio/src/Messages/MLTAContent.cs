namespace LanvaLio.Messages
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A full content record: identity and position in the tree, labels, access data, state, audit
    /// users and dates, and the related links, versions, notes and renditions.
    /// </summary>
    [Serializable]
    public class MLTAContent : IMessage
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLTAContent()
        {
            // Every list starts empty from its initializer. Single references start null, and the
            // non-nullable dates start at DateTime.MinValue.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLTAContent exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLTAContent instance to copy
        /// </param>
        public MLTAContent(MLTAContent toCopy)
        {
            // Seq, Parent and Replacement are each rebuilt, so changing one in the copy never
            // changes the source.
            this.Seq = (toCopy.Seq == null ? null : (MLTASEQ)Activator.CreateInstance(toCopy.Seq.GetType(), toCopy.Seq));
            this.Parent = (toCopy.Parent == null ? null : (MLTASEQ)Activator.CreateInstance(toCopy.Parent.GetType(), toCopy.Parent));
            // Children and Replaced get new lists, but they hold the same MLTASEQ objects as the
            // source.
            this.Children = new List<MLTASEQ>(toCopy.Children);
            this.Replaced = new List<MLTASEQ>(toCopy.Replaced);
            // Rebuilt through MLTAID's runtime type. Null stays null.
            this.Id = (toCopy.Id == null ? null : (MLTAID)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id));
            // Revision and OrderIndex are nullable value types. Null means not set, not zero.
            this.Revision = toCopy.Revision;
            this.OrderIndex = toCopy.OrderIndex;
            this.ObjectType = (toCopy.ObjectType == null ? null : (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType));
            // The list is new, but its MLTALocalizedString items are shared with the source.
            this.Labels = new List<MLTALocalizedString>(toCopy.Labels);
            this.Decoration = toCopy.Decoration;
            // The ACL data is rebuilt through its own copy constructor. That constructor gives it
            // new MCode fields, but its Roles items stay shared.
            this.AclInstanceData = (toCopy.AclInstanceData == null ? null : (MLTAACLInstanceData)Activator.CreateInstance(toCopy.AclInstanceData.GetType(), toCopy.AclInstanceData));
            this.State = (toCopy.State == null ? null : (MCode)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State));
            this.CreationUser = (toCopy.CreationUser == null ? null : (MCode)Activator.CreateInstance(toCopy.CreationUser.GetType(), toCopy.CreationUser));
            // CreateDate and LastUpdateDate are non-nullable and always copy. The replace and
            // delete dates are nullable, so null marks an event that has not happened.
            this.CreateDate = toCopy.CreateDate;
            this.LastUpdateUser = (toCopy.LastUpdateUser == null ? null : (MCode)Activator.CreateInstance(toCopy.LastUpdateUser.GetType(), toCopy.LastUpdateUser));
            this.LastUpdateDate = toCopy.LastUpdateDate;
            this.ReplaceUser = (toCopy.ReplaceUser == null ? null : (MCode)Activator.CreateInstance(toCopy.ReplaceUser.GetType(), toCopy.ReplaceUser));
            this.ReplaceDate = toCopy.ReplaceDate;
            this.Replacement = (toCopy.Replacement == null ? null : (MLTASEQ)Activator.CreateInstance(toCopy.Replacement.GetType(), toCopy.Replacement));
            this.DeletionUser = (toCopy.DeletionUser == null ? null : (MCode)Activator.CreateInstance(toCopy.DeletionUser.GetType(), toCopy.DeletionUser));
            this.DeletionDate = toCopy.DeletionDate;
            // The index card is rebuilt through its runtime type. Null stays null.
            this.IndexCard = (toCopy.IndexCard == null ? null : (MLTAIndexCard)Activator.CreateInstance(toCopy.IndexCard.GetType(), toCopy.IndexCard));
            // The four collections get new lists, but their elements are shared with the source.
            // Every list must be non-null in the source, or the List constructor throws
            // ArgumentNullException.
            this.Links = new List<MLTAContentLink>(toCopy.Links);
            this.Versions = new List<MLTAContentVersion>(toCopy.Versions);
            this.Notes = new List<MLTAContentNote>(toCopy.Notes);
            this.Renditions = new List<MLTARendition>(toCopy.Renditions);
        }

        /// <summary>
        /// SEQ (mapped from SEQ)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "seq")]
        public MLTASEQ Seq { get; set; }

        /// <summary>
        /// Parent (mapped from PARENT)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "parent")]
        public MLTASEQ Parent { get; set; }

        /// <summary>
        /// Id (mapped from CODE)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public MLTAID Id { get; set; }

        /// <summary>
        /// Revision (mapped from REVISION)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "revision")]
        public Int64? Revision { get; set; }

        /// <summary>
        /// Orderindex
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "orderIndex")]
        public Int32? OrderIndex { get; set; }

        /// <summary>
        /// Object type (MOTY_MRP_) (mapped from TYPE)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "objectType")]
        public MCode ObjectType { get; set; }

        /// <summary>
        /// Content Label (mapped from CONTENTLABEL)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "labels")]
        public IList<MLTALocalizedString> Labels { get; set; } = new List<MLTALocalizedString>();

        /// <summary>
        /// Decoration (mapped from DECORATION)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "decoration")]
        public String Decoration { get; set; }

        /// <summary>
        /// Acl
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "aclInstanceData")]
        public MLTAACLInstanceData AclInstanceData { get; set; }

        /// <summary>
        /// State (MSTA_MRP_) (mapped from FKREFSTATE)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "state")]
        public MCode State { get; set; }

        /// <summary>
        /// Creation User (SDSUSR_USRNUMUIN) (mapped from CREATIONUSER)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "creationUser")]
        public MCode CreationUser { get; set; }

        /// <summary>
        /// CreateDate (mapped from TECHNCREDTT)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "createDate")]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Last Update User (SDSUSR_USRNUMUIN) (mapped from LASTUPDATEUSER)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastUpdateUser")]
        public MCode LastUpdateUser { get; set; }

        /// <summary>
        /// LastUpdateDate (mapped from TECHMDFDTT)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastUpdateDate")]
        public DateTime LastUpdateDate { get; set; }

        /// <summary>
        /// Replace User (SDSUSR_USRNUMUIN) (mapped from REPLACEUSER)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "replaceUser")]
        public MCode ReplaceUser { get; set; }

        /// <summary>
        /// ReplaceDate (mapped from TECHREPLTT)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "replaceDate")]
        public DateTime? ReplaceDate { get; set; }

        /// <summary>
        /// Replaved by (mapped from REPLACEMENTSEQ)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "replacement")]
        public MLTASEQ Replacement { get; set; }

        /// <summary>
        /// Deletion User (SDSUSR_USRNUMUIN) (mapped from DELDATAUSR)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deletionUser")]
        public MCode DeletionUser { get; set; }

        /// <summary>
        /// DeletionDate (mapped from TECHDELDTT)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deletionDate")]
        public DateTime? DeletionDate { get; set; }

        /// <summary>
        /// Index Card (mapped from INDEXCARD)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "indexCard")]
        public MLTAIndexCard IndexCard { get; set; }

        /// <summary>
        /// Links
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "links")]
        public IList<MLTAContentLink> Links { get; set; } = new List<MLTAContentLink>();

        /// <summary>
        /// Content versions
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "versions")]
        public IList<MLTAContentVersion> Versions { get; set; } = new List<MLTAContentVersion>();

        /// <summary>
        /// Notes
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "notes")]
        public IList<MLTAContentNote> Notes { get; set; } = new List<MLTAContentNote>();

        /// <summary>
        /// Renditions
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "renditions")]
        public IList<MLTARendition> Renditions { get; set; } = new List<MLTARendition>();

        /// <summary>
        /// The replaced list
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "replaced")]
        public IList<MLTASEQ> Replaced { get; set; } = new List<MLTASEQ>();

        /// <summary>
        /// The children list
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "children")]
        public IList<MLTASEQ> Children { get; set; } = new List<MLTASEQ>();

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // The fields and lists keep their values across Initialize.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Empty for now.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
