using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskCommentSearchCriteria Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskCommentSearchCriteria : MSearchCriteria
	{
		// Sort options
		static public readonly string SORTING_SORTCOLUMN_AUTHOR = "AUTHOR";
		/// <summary>
		/// These strings are the values accepted as a sort column. A new option must also be added
		/// to ALL_SORTING_SORTCOLUMN, or code that lists the options will miss it.
		/// </summary>
		static public readonly string SORTING_SORTCOLUMN_TASK = "TASK";
		static public readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";
		static public readonly string SORTING_SORTCOLUMN_LAST_UPDATE_DATE = "LUPDATE";

		// All available sort options
		static public readonly string[] ALL_SORTING_SORTCOLUMN = new string[]
		{
			SORTING_SORTCOLUMN_AUTHOR,
			SORTING_SORTCOLUMN_TASK,
			SORTING_SORTCOLUMN_CREATION_DATE,
			SORTING_SORTCOLUMN_LAST_UPDATE_DATE,
		};

		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskCommentSearchCriteria() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskCommentSearchCriteria(MTaskCommentSearchCriteria toCopy) : base (toCopy)
		{
			// Each code is rebuilt through its runtime type, so the copy does not share the MCode
			// objects with the source. Null filters stay null.
			Task = toCopy.Task != null ? (MCode)Activator.CreateInstance(toCopy.Task.GetType(), toCopy.Task) : null;
			Author = toCopy.Author != null ? (MCode)Activator.CreateInstance(toCopy.Author.GetType(), toCopy.Author) : null;
			// Nullable dates are value types and copy by value. A null bound stays null, and the
			// copy keeps that meaning, whatever it means to the searcher.
			MinCreationDate = toCopy.MinCreationDate;
			MaxCreationDate = toCopy.MaxCreationDate;
			MinLastUpdateDate = toCopy.MinLastUpdateDate;
			MaxLastUpdateDate = toCopy.MaxLastUpdateDate;
		}

		/// <summary>
		/// Reset
		/// </summary>
		public override void Initialize()
		{
			// Base class
			base.Initialize();

			// Fields specific to this class
			InitializeSpecificFields();
		}

		/// <summary>
		/// Empty, so Initialize resets only what the base class resets and leaves these filters
		/// unchanged.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// Task
		/// </summary>
		[JsonProperty(PropertyName = "task")]
		public MCode Task;

		/// <summary>
		/// Author
		/// </summary>
		[JsonProperty(PropertyName = "author")]
		public MCode Author;

		/// <summary>
		/// MinCreationDate
		/// </summary>
		[JsonProperty(PropertyName = "minCreationDate")]
		public DateTime? MinCreationDate;

		/// <summary>
		/// MaxCreationDate
		/// </summary>
		[JsonProperty(PropertyName = "maxCreationDate")]
		public DateTime? MaxCreationDate;

		/// <summary>
		/// MinLastUpdateDate
		/// </summary>
		[JsonProperty(PropertyName = "minLastUpdateDate")]
		public DateTime? MinLastUpdateDate;

		/// <summary>
		/// MaxLastUpdateDate
		/// </summary>
		[JsonProperty(PropertyName = "maxLastUpdateDate")]
		public DateTime? MaxLastUpdateDate;
	}
}
