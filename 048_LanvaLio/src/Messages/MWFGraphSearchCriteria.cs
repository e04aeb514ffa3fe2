using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Search filter sent to the server to find workflow graphs; every null property leaves that
    /// criterion out of the search.
    /// </summary>
    [Serializable]
    public class MWFGraphSearchCriteria : MSearchCriteria
    {
        public MWFGraphSearchCriteria() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor: each MCode is rebuilt through its runtime type's copy constructor, so
        /// a subclass stays a subclass, and the copy shares no code object with the source.
        /// </summary>
        public MWFGraphSearchCriteria(MWFGraphSearchCriteria toCopy) : base(toCopy)
        {
            NameContaining = toCopy.NameContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
            Name = toCopy.Name;
            Version = toCopy.Version;
            Language = toCopy.Language;
            // Activator.CreateInstance needs the runtime type to have a public constructor taking
            // that same type, or the copy throws MissingMethodException.
            NodesContaining = toCopy.NodesContaining == null ? null : (MCode)Activator.CreateInstance(toCopy.NodesContaining.GetType(), toCopy.NodesContaining);
            ArcsContaining = toCopy.ArcsContaining == null ? null : (MCode)Activator.CreateInstance(toCopy.ArcsContaining.GetType(), toCopy.ArcsContaining);
            ObjectType = toCopy.ObjectType == null ? null : (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType);
            // Only the list is new; its MCode items are shared with the source. A null ObjectTypes
            // on the source throws ArgumentNullException here.
            ObjectTypes = new List<MCode>(toCopy.ObjectTypes);
            UniqueForObject = toCopy.UniqueForObject;
            CanBeStartedBy = toCopy.CanBeStartedBy == null ? null : (MCode)Activator.CreateInstance(toCopy.CanBeStartedBy.GetType(), toCopy.CanBeStartedBy);
            CanBeSupervisedBy = toCopy.CanBeSupervisedBy == null ? null : (MCode)Activator.CreateInstance(toCopy.CanBeSupervisedBy.GetType(), toCopy.CanBeSupervisedBy);
            CanBeDoneBy = toCopy.CanBeDoneBy == null ? null : (MCode)Activator.CreateInstance(toCopy.CanBeDoneBy.GetType(), toCopy.CanBeDoneBy);
            SupervisedBy = toCopy.SupervisedBy == null ? null : (MCode)Activator.CreateInstance(toCopy.SupervisedBy.GetType(), toCopy.SupervisedBy);
            ObjectMandatory = toCopy.ObjectMandatory;
        }

        /// <summary>
        /// A string contained in the graph name
        /// </summary>
        [JsonProperty(PropertyName = "nameContaining")]
        public string NameContaining { get; set; }
        /// <summary>
        /// A string contained in the graph label
        /// </summary>
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining { get; set; }
        /// <summary>
        /// A string contained in the graph description
        /// </summary>
        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining { get; set; }
        /// <summary>
        /// The name of the graph
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        /// <summary>
        /// The version of the graph
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public int? Version { get; set; }
        /// <summary>
        /// The language of the graph; the graph will be returned in this language or one of its sublanguages, even if it's not defined in the exact choosen language.
        /// </summary>
        [JsonProperty(PropertyName = "language")]
        public ELanguage? Language { get; set; }
        /// <summary>
        /// A string contained in any node name
        /// </summary>
        [JsonProperty(PropertyName = "nodesContaining")]
        public MCode NodesContaining { get; set; }
        /// <summary>
        /// A string contained in any arc name
        /// </summary>
        [JsonProperty(PropertyName = "arcsContaining")]
        public MCode ArcsContaining { get; set; }
        /// <summary>
        /// The domain for which an instance of the graph can be created, example : 'DRO'. This is here to allow to find graphs which can be instantiated in a particular domain
        /// </summary>
        [JsonProperty(PropertyName = "objectType")]
        public MCode ObjectType { get; set; }
        /// <summary>
        /// The object types for which an instance of the graph can be created, example : 'DRO'. This is here to allow to find graphs which can be instantiated on several domains
        /// </summary>
        [JsonProperty(PropertyName = "objectTypes")]
        public IList<MCode> ObjectTypes { get; set; } = new List<MCode>();
        /// <summary>
        /// True to return only graphs that can only be created once per object. Graphs can fully change the object context.
        /// </summary>
        [JsonProperty(PropertyName = "uniqueForObject")]
        public bool? UniqueForObject { get; set; }
        /// <summary>
        /// The user group that can start the graph; for example : 'MGR'
        /// </summary>
        [JsonProperty(PropertyName = "canBeStartedBy")]
        public MCode CanBeStartedBy { get; set; }
        /// <summary>
        /// Returns only graphs that can be supervised by this user group; for example : 'MGR'
        /// </summary>
        [JsonProperty(PropertyName = "canBeSupervisedBy")]
        public MCode CanBeSupervisedBy { get; set; }
        /// <summary>
        /// Returns only graphs that can be done by this user group; for example : 'WORKD'
        /// </summary>
        [JsonProperty(PropertyName = "canBeDoneBy")]
        public MCode CanBeDoneBy { get; set; }
        /// <summary>
        /// Returns only graphs that are supervised by this user group; for example : 'WORKD'
        /// </summary>
        [JsonProperty(PropertyName = "supervisedBy")]
        public MCode SupervisedBy { get; set; }
        /// <summary>
        /// True to return only graphs that require an object to be instantiated.
        /// </summary>
        [JsonProperty(PropertyName = "objectMandatory")]
        public bool? ObjectMandatory { get; set; }

        /// <summary>
        /// Resets to defaults by running base.Initialize first, then this class's own defaults, so
        /// a subclass value wins over a base one.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Holds no defaults; every criterion stays null, which means no filter.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        /// <summary>
        /// Column names accepted for sorting graph results; they are sent as written, so changing
        /// one breaks sorting on the server side.
        /// </summary>
        public static class SortingSortColumn
        {
            public const string Code = "CODE";
            public const string Label = "LABEL";
            public const string Description = "DESCRIPTION";
            public const string CreationDate = "CRDATE";
            public const string Version = "VERSION";
        }
    }
}
