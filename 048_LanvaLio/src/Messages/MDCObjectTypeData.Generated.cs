/*
 * Describes an object type as one JSON message: localized texts, lists of related type and field
 * codes, behaviour flags, nested option objects, retention, life cycle, and how decoration, label
 * and ACL are edited and computed. The default constructor and Initialize both apply
 * InitializeSpecificFields, which sets the flags and the three edit modes to fixed defaults and
 * leaves lists, nested objects and nullable compute modes alone. The copy constructor instead
 * takes every value from the source. MDCObjectTypeCreateData and MDCObjectTypeInfo chain their
 * constructors and Initialize onto these.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages {
	[Serializable]
	public class MDCObjectTypeData : IMessage {
		/// <summary>
		/// The JsonProperty name, not the C# name, is the JSON key. Renaming a property keeps the
		/// wire format, while editing the attribute string changes it. Every list property starts
		/// as an empty list, so a new instance holds no null lists unless one is assigned.
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();
		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();
		[JsonProperty(PropertyName = "childObjectTypes")]
		public IList<MCode> ChildObjectTypes { get; set; } = new List<MCode>();
		[JsonProperty(PropertyName = "descendantObjectTypes")]
		public IList<MCode> DescendantObjectTypes { get; set; } = new List<MCode>();
		[JsonProperty(PropertyName = "indexModels")]
		public IList<MCode> IndexModels { get; set; } = new List<MCode>();
		/// <summary>
		/// IndexCard and the other nested option objects start null. The copy constructor keeps a
		/// null as null and rebuilds any other value.
		/// </summary>
		[JsonProperty(PropertyName = "indexCard")]
		public MIndexCard IndexCard { get; set; }
		[JsonProperty(PropertyName = "simulateDocumentWithSinglePageFiles")]
		public bool SimulateDocumentWithSinglePageFiles { get; set; }
		[JsonProperty(PropertyName = "appearsInTreeviews")]
		public bool AppearsInTreeviews { get; set; }
		[JsonProperty(PropertyName = "appearsInLists")]
		public bool AppearsInLists { get; set; }
		[JsonProperty(PropertyName = "canBePutInBasket")]
		public bool CanBePutInBasket { get; set; }
		[JsonProperty(PropertyName = "canBeQuicksearched")]
		public bool CanBeQuicksearched { get; set; }
		[JsonProperty(PropertyName = "canGenerateOverview")]
		public bool CanGenerateOverview { get; set; }
		[JsonProperty(PropertyName = "canHaveCrossLinks")]
		public bool CanHaveCrossLinks { get; set; }
		[JsonProperty(PropertyName = "canHaveResponse")]
		public bool CanHaveResponse { get; set; }
		[JsonProperty(PropertyName = "canAskNotifications")]
		public bool CanAskNotifications { get; set; }
		[JsonProperty(PropertyName = "canHaveNotes")]
		public bool CanHaveNotes { get; set; }
		[JsonProperty(PropertyName = "canHaveTasks")]
		public bool CanHaveTasks { get; set; }
		[JsonProperty(PropertyName = "canSeeEventLog")]
		public bool CanSeeEventLog { get; set; }
		[JsonProperty(PropertyName = "canHaveSavedQueryData")]
		public bool CanHaveSavedQueryData { get; set; }
		[JsonProperty(PropertyName = "computeFullText")]
		public bool ComputeFullText { get; set; }
		[JsonProperty(PropertyName = "hasShortcutData")]
		public bool HasShortcutData { get; set; }
		[JsonProperty(PropertyName = "webdavOptions")]
		public MDCObjectTypeWebDAVOptions WebdavOptions { get; set; }
		[JsonProperty(PropertyName = "versionOptions")]
		public MDCObjectTypeVersionOptions VersionOptions { get; set; }
		[JsonProperty(PropertyName = "displayConfiguration")]
		public MDCObjectTypeDisplayOptions DisplayConfiguration { get; set; }
		[JsonProperty(PropertyName = "generateChildrenForOverview")]
		public bool GenerateChildrenForOverview { get; set; }
		[JsonProperty(PropertyName = "childFieldsToDisplay")]
		public IList<MCode> ChildFieldsToDisplay { get; set; } = new List<MCode>();
		[JsonProperty(PropertyName = "childSortFields")]
		public IList<MDCObjectSortOption> ChildSortFields { get; set; } = new List<MDCObjectSortOption>();
		[JsonProperty(PropertyName = "popupFields")]
		public IList<MCode> PopupFields { get; set; } = new List<MCode>();
		[JsonProperty(PropertyName = "childCustomOrdered")]
		public bool ChildCustomOrdered { get; set; }
		[JsonProperty(PropertyName = "scripting")]
		public MDCObjectTypeScriptingOptions Scripting { get; set; }
		[JsonProperty(PropertyName = "icon")]
		public string Icon { get; set; }
		[JsonProperty(PropertyName = "isRoot")]
		public bool IsRoot { get; set; }
		[JsonProperty(PropertyName = "focusTreeview")]
		public bool FocusTreeview { get; set; }
		/// <summary>
		/// InitializeSpecificFields does not set CanHaveRetention, so a new instance holds the
		/// enum's zero value.
		/// </summary>
		[JsonProperty(PropertyName = "canHaveRetention")]
		public EDCObjectTypeRetentionMode CanHaveRetention { get; set; }
		[JsonProperty(PropertyName = "isRetentionChosen")]
		public bool IsRetentionChosen { get; set; }
		[JsonProperty(PropertyName = "defaultRetention")]
		public MCode DefaultRetention { get; set; }
		[JsonProperty(PropertyName = "startRentention")]
		public bool StartRentention { get; set; }
		[JsonProperty(PropertyName = "lifeCycle")]
		public MCode LifeCycle { get; set; }
		[JsonProperty(PropertyName = "levelsToDeploy")]
		public int LevelsToDeploy { get; set; }
		[JsonProperty(PropertyName = "decorationEditMode")]
		public EDCObjectTypeDecorationMode DecorationEditMode { get; set; }
		/// <summary>
		/// The compute modes are nullable and the edit modes are not. A new or reinitialized
		/// instance keeps all three compute modes at null, while the edit modes become Manual.
		/// </summary>
		[JsonProperty(PropertyName = "decorationComputeMode")]
		public EDCObjectTypeDecorationComputeMode? DecorationComputeMode { get; set; }
		[JsonProperty(PropertyName = "labelEditMode")]
		public EDCObjectTypeLabelEditMode LabelEditMode { get; set; }
		[JsonProperty(PropertyName = "labelComputeMode")]
		public EDCObjectTypeLabelComputeMode? LabelComputeMode { get; set; }
		[JsonProperty(PropertyName = "labelIndexFields")]
		public IList<MCode> LabelIndexFields { get; set; } = new List<MCode>();
		[JsonProperty(PropertyName = "labelIndexFieldSeparator")]
		public string LabelIndexFieldSeparator { get; set; }
		[JsonProperty(PropertyName = "aclEditMode")]
		public EDCObjectTypeAclEditMode AclEditMode { get; set; }
		[JsonProperty(PropertyName = "aclComputeMode")]
		public EDCObjectTypeAclComputeMode? AclComputeMode { get; set; }
		[JsonProperty(PropertyName = "aclIndexFields")]
		public IList<MCode> AclIndexFields { get; set; } = new List<MCode>();
		[JsonProperty(PropertyName = "aclDefault")]
		public MCode AclDefault { get; set; }
		[JsonProperty(PropertyName = "thumbnailSettings")]
		public MCode ThumbnailSettings { get; set; }
		[JsonProperty(PropertyName = "renditionSettings")]
		public MCode RenditionSettings { get; set; }


        /// <summary>
        /// Property initializers run before this body, so the lists already exist when
        /// InitializeSpecificFields sets the defaults.
        /// </summary>
        public MDCObjectTypeData() {
			InitializeSpecificFields();
		}

        /// <summary>
        /// Value-type properties and strings are assigned directly, each list is replaced by a new
        /// list holding the source's items, and each non-null nested object is rebuilt through
        /// Activator. InitializeSpecificFields is not called here, but every property it sets is
        /// copied, so the copy carries the source's flags rather than the defaults. A null toCopy
        /// throws NullReferenceException. A list set to null on the source makes the List
        /// constructor throw ArgumentNullException.
        /// </summary>
        public MDCObjectTypeData(MDCObjectTypeData toCopy) {
            // The new list is separate from the source's list, so adding or removing entries on
            // either side does not affect the other.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            ChildObjectTypes = new List<MCode>(toCopy.ChildObjectTypes);
            DescendantObjectTypes = new List<MCode>(toCopy.DescendantObjectTypes);
            IndexModels = new List<MCode>(toCopy.IndexModels);
			// CreateInstance calls the public constructor of IndexCard's runtime type that accepts
			// the source object, so a subclass instance is copied as that subclass. If no such
			// constructor exists, it throws MissingMethodException.
			IndexCard = toCopy.IndexCard != null ? (MIndexCard)Activator.CreateInstance(toCopy.IndexCard.GetType(), toCopy.IndexCard) : null;
			SimulateDocumentWithSinglePageFiles = toCopy.SimulateDocumentWithSinglePageFiles;
			AppearsInTreeviews = toCopy.AppearsInTreeviews;
			AppearsInLists = toCopy.AppearsInLists;
			CanBePutInBasket = toCopy.CanBePutInBasket;
			CanBeQuicksearched = toCopy.CanBeQuicksearched;
			CanGenerateOverview = toCopy.CanGenerateOverview;
			CanHaveCrossLinks = toCopy.CanHaveCrossLinks;
			CanHaveResponse = toCopy.CanHaveResponse;
			CanAskNotifications = toCopy.CanAskNotifications;
			CanHaveNotes = toCopy.CanHaveNotes;
			CanHaveTasks = toCopy.CanHaveTasks;
			CanSeeEventLog = toCopy.CanSeeEventLog;
			CanHaveSavedQueryData = toCopy.CanHaveSavedQueryData;
			ComputeFullText = toCopy.ComputeFullText;
			HasShortcutData = toCopy.HasShortcutData;
			// The three option objects use the same Activator pattern, so each of their runtime
			// types needs a public constructor that accepts an instance of itself.
			WebdavOptions = toCopy.WebdavOptions != null ? (MDCObjectTypeWebDAVOptions)Activator.CreateInstance(toCopy.WebdavOptions.GetType(), toCopy.WebdavOptions) : null;
			VersionOptions = toCopy.VersionOptions != null ? (MDCObjectTypeVersionOptions)Activator.CreateInstance(toCopy.VersionOptions.GetType(), toCopy.VersionOptions) : null;
			DisplayConfiguration = toCopy.DisplayConfiguration != null ? (MDCObjectTypeDisplayOptions)Activator.CreateInstance(toCopy.DisplayConfiguration.GetType(), toCopy.DisplayConfiguration) : null;
			GenerateChildrenForOverview = toCopy.GenerateChildrenForOverview;
            ChildFieldsToDisplay = new List<MCode>(toCopy.ChildFieldsToDisplay);
            ChildSortFields = new List<MDCObjectSortOption>(toCopy.ChildSortFields);
            PopupFields = new List<MCode>(toCopy.PopupFields);
			ChildCustomOrdered = toCopy.ChildCustomOrdered;
			Scripting = toCopy.Scripting != null ? (MDCObjectTypeScriptingOptions)Activator.CreateInstance(toCopy.Scripting.GetType(), toCopy.Scripting) : null;
			Icon = toCopy.Icon;
			IsRoot = toCopy.IsRoot;
			FocusTreeview = toCopy.FocusTreeview;
			CanHaveRetention = toCopy.CanHaveRetention;
			IsRetentionChosen = toCopy.IsRetentionChosen;
			// DefaultRetention, LifeCycle and the later MCode settings are rebuilt the same way
			// and stay null when the source has none.
			DefaultRetention = toCopy.DefaultRetention != null ? (MCode)Activator.CreateInstance(toCopy.DefaultRetention.GetType(), toCopy.DefaultRetention) : null;
			StartRentention = toCopy.StartRentention;
			LifeCycle = toCopy.LifeCycle != null ? (MCode)Activator.CreateInstance(toCopy.LifeCycle.GetType(), toCopy.LifeCycle) : null;
			LevelsToDeploy = toCopy.LevelsToDeploy;
			DecorationEditMode = toCopy.DecorationEditMode;
			// Nullable compute modes are copied together with their null state, so a source with
			// no compute mode yields a copy with none.
			DecorationComputeMode = toCopy.DecorationComputeMode;
			LabelEditMode = toCopy.LabelEditMode;
			LabelComputeMode = toCopy.LabelComputeMode;
            LabelIndexFields = new List<MCode>(toCopy.LabelIndexFields);
			LabelIndexFieldSeparator = toCopy.LabelIndexFieldSeparator;
			AclEditMode = toCopy.AclEditMode;
			AclComputeMode = toCopy.AclComputeMode;
            AclIndexFields = new List<MCode>(toCopy.AclIndexFields);
			AclDefault = toCopy.AclDefault != null ? (MCode)Activator.CreateInstance(toCopy.AclDefault.GetType(), toCopy.AclDefault) : null;
			ThumbnailSettings = toCopy.ThumbnailSettings != null ? (MCode)Activator.CreateInstance(toCopy.ThumbnailSettings.GetType(), toCopy.ThumbnailSettings) : null;
			RenditionSettings = toCopy.RenditionSettings != null ? (MCode)Activator.CreateInstance(toCopy.RenditionSettings.GetType(), toCopy.RenditionSettings) : null;
        }

        /// <summary>
        /// Restores the InitializeSpecificFields defaults on an existing instance. Lists, nested
        /// objects, strings, codes, CanHaveRetention and the compute modes keep their current
        /// values. Derived overrides call this first and then run their own reset.
        /// </summary>
        public virtual void Initialize() {
          InitializeSpecificFields();
        }


        /// <summary>
        /// Only AppearsInTreeviews, AppearsInLists, CanGenerateOverview, ComputeFullText and
        /// IsRetentionChosen start true. Every other flag here starts false, LevelsToDeploy starts
        /// at 0 and all three edit modes start as Manual. Because this method is private and not
        /// overridden, each class's constructor and Initialize call their own version.
        /// </summary>
        private void InitializeSpecificFields() {
			SimulateDocumentWithSinglePageFiles = false;
			AppearsInTreeviews = true;
			AppearsInLists = true;
			CanBePutInBasket = false;
			CanBeQuicksearched = false;
			CanGenerateOverview = true;
			CanHaveCrossLinks = false;
			CanHaveResponse = false;
			CanAskNotifications = false;
			CanHaveNotes = false;
			CanHaveTasks = false;
			CanSeeEventLog = false;
			CanHaveSavedQueryData = false;
			ComputeFullText = true;
			HasShortcutData = false;
			GenerateChildrenForOverview = false;
			ChildCustomOrdered = false;
			IsRoot = false;
			FocusTreeview = false;
			IsRetentionChosen = true;
			StartRentention = false;
			LevelsToDeploy = 0;
			DecorationEditMode = EDCObjectTypeDecorationMode.Manual;
			LabelEditMode = EDCObjectTypeLabelEditMode.Manual;
			AclEditMode = EDCObjectTypeAclEditMode.Manual;
        }
    }
}
