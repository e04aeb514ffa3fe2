using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Specify Search Criteria on Task Types
	/// </summary>
	[System.Serializable]
	public class MTaskTypeSearchCriteria : MSearchCriteria
	{
		/// <summary>
		/// Sort by Code
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";

		/// <summary>
		/// Sort by Label
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";

		/// <summary>
		/// Sort by Description
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";

		/// <summary>
		/// All Possible Values
		/// </summary>
		public static readonly string[] ALL_SORTING_SORTCOLUMN = { SORTING_SORTCOLUMN_CODE, SORTING_SORTCOLUMN_LABEL, SORTING_SORTCOLUMN_DESCRIPTION };


		/// <summary>
		/// Specification of the criteria element : Task Type Code includes Text Criteria (Optional)
		/// </summary>
		[JsonProperty(PropertyName = "codeContaining")]
		public string CodeContaining;

		/// <summary>
		/// Specification of the criteria element : Label includes Text Criteria (Optional). Language independant, concerns all languages.
		/// </summary>
		[JsonProperty(PropertyName = "labelContaining")]
		public string LabelContaining;

		/// <summary>
		/// Specification of the criteria element : Description includes Text Criteria (Optional). Language independant, concerns all languages.
		/// </summary>
		[JsonProperty(PropertyName = "descriptionContaining")]
		public string DescriptionContaining;

		/// <summary>
		/// Specification of the criteria element : Authorized to one of the Users
		/// </summary>
		[JsonProperty(PropertyName = "allowedToUsers")]
		public IList<MCode> AllowedToUsers = new List<MCode>();

		/// <summary>
		/// Specification of the criteria element : Authorized to one of the Groups
		/// </summary>
		[JsonProperty(PropertyName = "allowedToGroups")]
		public IList<MCode> AllowedToGroups = new List<MCode>();

		/// <summary>
		/// Specification of the criteria element : Authorized Users: union of Users directly allowed and users belonging to a Group allowed
		/// </summary>
		[JsonProperty(PropertyName = "allowedTo")]
		public IList<MCode> AllowedTo = new List<MCode>();

		/// <summary>
		/// Specification of the criteria element : Supervised by one of the Users
		/// </summary>
		[JsonProperty(PropertyName = "supervisedByUsers")]
		public IList<MCode> SupervisedByUsers = new List<MCode>();

		/// <summary>
		/// Specification of the criteria element : Suprvised by one of the Groups
		/// </summary>
		[JsonProperty(PropertyName = "supervisedByGroups")]
		public IList<MCode> SupervisedByGroups = new List<MCode>();

		/// <summary>
		/// Specification of the criteria element : Supervisors: union of Users directly supervised and users belonging to a Group supervised
		/// </summary>
		[JsonProperty(PropertyName = "supervisedBy")]
		public IList<MCode> SupervisedBy = new List<MCode>();

		/// <summary>
		/// Specification of the criteria element : Creatable by one of the Users
		/// </summary>
		[JsonProperty(PropertyName = "creatableByUsers")]
		public IList<MCode> CreatableByUsers = new List<MCode>();

		/// <summary>
		/// Specification of the criteria element : Creatable by one of the Groups
		/// </summary>
		[JsonProperty(PropertyName = "creatableByGroups")]
		public IList<MCode> CreatableByGroups = new List<MCode>();

		/// <summary>
		/// Specification of the criteria element : Creators: union of Users directly authorized to create and users belonging to a Group authorized to create
		/// </summary>
		[JsonProperty(PropertyName = "creatableBy")]
		public IList<MCode> CreatableBy = new List<MCode>();


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MTaskTypeSearchCriteria() : base()
		{
			// Runs after the base constructor, and calls the private method instead of the virtual
			// Initialize so that no override from a derived type runs while this object is still
			// being built. It sets nothing, so every filter list starts empty rather than null.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MTaskTypeSearchCriteria(MTaskTypeSearchCriteria toCopy) : base(toCopy)
		{
			// The three text filters are strings, so copying the reference is enough.
			CodeContaining = toCopy.CodeContaining;
			LabelContaining = toCopy.LabelContaining;
			DescriptionContaining = toCopy.DescriptionContaining;
			// Each list is a new List holding the same MCode instances, so adding or removing
			// entries on the copy leaves the source list alone. Editing an MCode still shows in
			// both. A null list in the source throws ArgumentNullException here.
			AllowedToUsers = new List<MCode>(toCopy.AllowedToUsers);
			AllowedToGroups = new List<MCode>(toCopy.AllowedToGroups);
			AllowedTo = new List<MCode>(toCopy.AllowedTo);
			SupervisedByUsers = new List<MCode>(toCopy.SupervisedByUsers);
			SupervisedByGroups = new List<MCode>(toCopy.SupervisedByGroups);
			SupervisedBy = new List<MCode>(toCopy.SupervisedBy);
			CreatableByUsers = new List<MCode>(toCopy.CreatableByUsers);
			CreatableByGroups = new List<MCode>(toCopy.CreatableByGroups);
			CreatableBy = new List<MCode>(toCopy.CreatableBy);
		}

		/// <summary>
		/// Initialize the message
		/// </summary>
		public override void Initialize()
		{
			// The base fields are reset first, then this type's own fields. The filter lists and
			// text filters are not cleared, because InitializeSpecificFields sets nothing.
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initialize the specific fields of message MTaskTypeSearchCriteria
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
