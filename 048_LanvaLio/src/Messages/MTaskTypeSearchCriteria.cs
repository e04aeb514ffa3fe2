using System;
using System.Resources;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Represents the search criteria on task type.
	/// </summary>
	[Serializable]
	public class MTaskTypeSearchCriteria : MSearchCriteria
	{
		#region variables
		#region properties variables
		/// <summary>
		/// Code filter.
		/// </summary>
		[JsonProperty(PropertyName = "codeContaining")]
		public String CodeContaining { get; set; }

		/// <summary>
		/// Label filter.
		/// </summary>
		[JsonProperty(PropertyName = "labelContaining")]
		public String LabelContaining { get; set; }

		/// <summary>
		/// Description filter.
		/// </summary>
		[JsonProperty(PropertyName = "descriptionContaining")]
		public String DescriptionContaining { get; set; }

		/// <summary>
		/// Only types allowed to provided users.
		/// </summary>
		[JsonProperty(PropertyName = "allowedToUsers")]
		public IList<MCode> AllowedToUsers { get; set; } = new List<MCode>();

		/// <summary>
		/// Only types allowed to provided groups.
		/// </summary>
		[JsonProperty(PropertyName = "allowedToGroups")]
		public IList<MCode> AllowedToGroups { get; set; } = new List<MCode>();

		/// <summary>
		/// Only types allowed to provided users and groups.
		/// </summary>
		[JsonProperty(PropertyName = "allowedTo")]
		public IList<MCode> AllowedTo { get; set; } = new List<MCode>();

		/// <summary>
		/// Only types supervised by provided users.
		/// </summary>
		[JsonProperty(PropertyName = "supervisedByUsers")]
		public IList<MCode> SupervisedByUsers { get; set; } = new List<MCode>();

		/// <summary>
		/// Only types supervised by provided groups.
		/// </summary>
		[JsonProperty(PropertyName = "supervisedByGroups")]
		public IList<MCode> SupervisedByGroups { get; set; } = new List<MCode>();

		/// <summary>
		/// Only types supervised by provided users and groups.
		/// </summary>
		[JsonProperty(PropertyName = "supervisedBy")]
		public IList<MCode> SupervisedBy { get; set; } = new List<MCode>();

		/// <summary>
		/// Only types creatable by provided users.
		/// </summary>
		[JsonProperty(PropertyName = "creatableByUsers")]
		public IList<MCode> CreatableByUsers { get; set; } = new List<MCode>();

		/// <summary>
		/// Only types creatable by provided groups.
		/// </summary>
		[JsonProperty(PropertyName = "creatableByGroups")]
		public IList<MCode> CreatableByGroups { get; set; } = new List<MCode>();

		/// <summary>
		/// Only types creatable by provided users and groups.
		/// </summary>
		[JsonProperty(PropertyName = "creatableBy")]
		public IList<MCode> CreatableBy { get; set; } = new List<MCode>();
		#endregion

		//--------------------------------------------------------------------------
		//
		// Constructor
		//
		//--------------------------------------------------------------------------

		/// <summary>
		/// Creates a new message object.
		/// </summary>
		 public MTaskTypeSearchCriteria(): base()
		{
			 // The base criteria defaults are applied by the base constructor first; every filter
			 // list starts empty and the text filters start as null.
			 InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor. Creates a new object based on the data of the passed object.
		/// </summary>
		/// <param name="toCopy">Object to copy.</param>
		public MTaskTypeSearchCriteria(MTaskTypeSearchCriteria toCopy): base(toCopy)
		{
			// The three containing filters are strings and are copied by reference, which is
			// equivalent to a value copy because strings are immutable.
			this.CodeContaining = toCopy.CodeContaining;
			this.LabelContaining = toCopy.LabelContaining;
			this.DescriptionContaining = toCopy.DescriptionContaining;
			// Each filter list gets a new list holding the same MCode references; users, groups
			// and combined lists are kept separate exactly as in the source.
			this.AllowedToUsers = new List<MCode>( toCopy.AllowedToUsers);
			this.AllowedToGroups = new List<MCode>( toCopy.AllowedToGroups);
			this.AllowedTo = new List<MCode>( toCopy.AllowedTo);
			this.SupervisedByUsers = new List<MCode>( toCopy.SupervisedByUsers);
			this.SupervisedByGroups = new List<MCode>( toCopy.SupervisedByGroups);
			this.SupervisedBy = new List<MCode>( toCopy.SupervisedBy);
			this.CreatableByUsers = new List<MCode>( toCopy.CreatableByUsers);
			this.CreatableByGroups = new List<MCode>( toCopy.CreatableByGroups);
			this.CreatableBy = new List<MCode>( toCopy.CreatableBy);
		}
		#endregion

		#region methods

		/// <summary>
		/// Set all properties to their initial values.
		/// </summary>
		public override void Initialize()
		{
			// The base criteria are reset first; the filters declared here are not cleared,
			// because InitializeSpecificFields is empty.
			base.Initialize();
		
			InitializeSpecificFields();
		}
	
		private void InitializeSpecificFields()
		{
		}
		#endregion

		#region inner class

		/// <summary>
		/// Sorting columns.
		/// </summary>
		public static class SortingSortColumn
		{
		/// <summary>
		/// Task type code.
		/// </summary>
		public const String Code = "CODE";

		/// <summary>
		/// Task type label.
		/// </summary>
		public const String Label = "LABEL";

		/// <summary>
		/// Task type description.
		/// </summary>
		public const String Description = "DESCRIPTION";
		}
		#endregion
	}
}
