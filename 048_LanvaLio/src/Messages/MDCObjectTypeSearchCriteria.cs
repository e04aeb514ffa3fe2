/*
 * Carries the criteria for searching object types, on top of the paging and sorting state kept by
 * MSearchCriteria. It has string filters on code, label and description, nullable Boolean filters,
 * and MCode references for class, parents, children, index model and default ACL.
 * SortingSortColumn supplies the identifiers for the sort column. The copy constructor runs the
 * base copy first, copies strings and nullable Booleans by value, and clones each reference-typed
 * filter through its runtime type. Initialize resets the base first and then calls a
 * specific-fields hook that is empty.
 */
using System;
using Newtonsoft.Json;
using TorroVan.Types;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDCObjectTypeSearchCriteria : MSearchCriteria
	{
		#region Sorting column identifiers
		/// <summary>
		/// These are const strings, so their values are compiled into any assembly that uses them;
		/// changing one takes a rebuild of the callers as well.
		/// </summary>
		public static class SortingSortColumn
		{
			public const String Code = "CODE";
			public const String Label = "LABEL";
			public const String Description = "DESCRIPTION";
			public const String Class = "CLASS";
		}
		#endregion

		#region Properties

		[JsonProperty(PropertyName = "codeContaining")]
		public String CodeContaining { get; set; }
		[JsonProperty(PropertyName = "labelContaining")]
		public String LabelContaining { get; set; }
		[JsonProperty(PropertyName = "descriptionContaining")]
		public String DescriptionContaining { get; set; }
		[JsonProperty(PropertyName = "ofClass")]
		public MCode OfClass { get; set; }
		[JsonProperty(PropertyName = "filterOnIndexCard")]
		public MDCObjectSearchFilterGroup FilterOnIndexCard { get; set; }
		/// <summary>
		/// Boolean? has three states, so null can mean that no value is given, which plain Boolean
		/// cannot express. None of these is set by the constructor, so each starts as null.
		/// </summary>
		[JsonProperty(PropertyName = "isRoot")]
		public Boolean? IsRoot { get; set; }
		[JsonProperty(PropertyName = "isOrphan")]
		public Boolean? IsOrphan { get; set; }
		[JsonProperty(PropertyName = "canBeCreatedAnywhere")]
		public Boolean? CanBeCreatedAnywhere { get; set; }
		[JsonProperty(PropertyName = "canBeQuicksearched")]
		public Boolean? CanBeQuicksearched { get; set; }
		[JsonProperty(PropertyName = "canHaveCrossLinks")]
		public Boolean? CanHaveCrossLinks { get; set; }
		[JsonProperty(PropertyName = "canHaveSavedQueryData")]
		public Boolean? CanHaveSavedQueryData { get; set; }
		[JsonProperty(PropertyName = "canHaveRendition")]
		public Boolean? CanHaveRendition { get; set; }
		[JsonProperty(PropertyName = "canHaveThumbnail")]
		public Boolean? CanHaveThumbnail { get; set; }
		[JsonProperty(PropertyName = "hasShortcutData")]
		public Boolean? HasShortcutData { get; set; }
		[JsonProperty(PropertyName = "parentsOf")]
		public MCode ParentsOf { get; set; }
		[JsonProperty(PropertyName = "childrenOf")]
		public MCode ChildrenOf { get; set; }
		[JsonProperty(PropertyName = "relatedToIndexModel")]
		public MCode RelatedToIndexModel { get; set; }
		[JsonProperty(PropertyName = "usingDefaultACL")]
		public MCode UsingDefaultACL { get; set; }
		[JsonProperty(PropertyName = "canHaveSignature")]
		public Boolean? CanHaveSignature { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// The hook is empty, so every filter starts at null. What MSearchCriteria sets comes from
		/// its own constructor, which runs before this body.
		/// </summary>
		public MDCObjectTypeSearchCriteria()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// base(toCopy) copies the inherited criteria before this body runs. A null toCopy fails at
		/// the latest on the first read below.
		/// </summary>
		public MDCObjectTypeSearchCriteria(MDCObjectTypeSearchCriteria toCopy) : base(toCopy)
		{
			CodeContaining = toCopy.CodeContaining;
			LabelContaining = toCopy.LabelContaining;
			DescriptionContaining = toCopy.DescriptionContaining;
			// Activator.CreateInstance(type, source) calls the public one-argument constructor of
			// the runtime type that accepts the source. A subclass of MCode is therefore copied as
			// that subclass. A type without such a constructor throws MissingMethodException.
			OfClass = toCopy.OfClass != null ? (MCode)Activator.CreateInstance(toCopy.OfClass.GetType(), toCopy.OfClass) : null;
			// FilterOnIndexCard is cloned the same way, so changes to the copy's filter group do
			// not reach the source's top-level group object.
			FilterOnIndexCard = toCopy.FilterOnIndexCard != null ? (MDCObjectSearchFilterGroup)Activator.CreateInstance(toCopy.FilterOnIndexCard.GetType(), toCopy.FilterOnIndexCard) : null;
			IsRoot = toCopy.IsRoot;
			IsOrphan = toCopy.IsOrphan;
			CanBeCreatedAnywhere = toCopy.CanBeCreatedAnywhere;
			CanBeQuicksearched = toCopy.CanBeQuicksearched;
			CanHaveCrossLinks = toCopy.CanHaveCrossLinks;
			CanHaveSavedQueryData = toCopy.CanHaveSavedQueryData;
			CanHaveRendition = toCopy.CanHaveRendition;
			CanHaveThumbnail = toCopy.CanHaveThumbnail;
			HasShortcutData = toCopy.HasShortcutData;
			ParentsOf = toCopy.ParentsOf != null ? (MCode)Activator.CreateInstance(toCopy.ParentsOf.GetType(), toCopy.ParentsOf) : null;
			ChildrenOf = toCopy.ChildrenOf != null ? (MCode)Activator.CreateInstance(toCopy.ChildrenOf.GetType(), toCopy.ChildrenOf) : null;
			RelatedToIndexModel = toCopy.RelatedToIndexModel != null ? (MCode)Activator.CreateInstance(toCopy.RelatedToIndexModel.GetType(), toCopy.RelatedToIndexModel) : null;
			UsingDefaultACL = toCopy.UsingDefaultACL != null ? (MCode)Activator.CreateInstance(toCopy.UsingDefaultACL.GetType(), toCopy.UsingDefaultACL) : null;
			CanHaveSignature = toCopy.CanHaveSignature;
		}

		#endregion

		#region IMessage members

		/// <summary>
		/// The base reset runs first, so the inherited fields are back at their defaults before any
		/// specific field would be set.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		#endregion

		#region Initialization methods

		/// <summary>
		/// Left empty; the filters keep whatever values they have when Initialize runs.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion
	}
}
