/*
 * Filters documents by barcode-related criteria: a list of states, a creating user and a creation
 * date range, each with a Show flag that defaults to true. Simplification drops the filter only
 * when none of the criteria is set. The copy constructor gives the copy its own States list, which
 * holds the same state objects.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using TorroVan;

namespace TorroVan.Messages
{



    /**
	 * Filter based on barcodes.
	 */
    [Serializable]
    public class MDCObjectSearchFilterOnBarcode : MDCObjectSearchFilterBase
	{

			// Fields
	

	[JsonProperty(PropertyName = "showStates")]
		public bool ShowStates;

	[JsonProperty(PropertyName = "createUser")]
		public MCode CreateUser;

	[JsonProperty(PropertyName = "showCreateUser")]
		public bool ShowCreateUser;

	[JsonProperty(PropertyName = "minCreationDate")]
		public Nullable<DateTime> MinCreationDate;

	[JsonProperty(PropertyName = "maxCreationDate")]
		public Nullable<DateTime> MaxCreationDate;

	[JsonProperty(PropertyName = "showCreationDate")]
		public bool ShowCreationDate;

	/// <summary>
	/// Must stay non-null. Simplification reads States.Count without a null check and would throw
	/// NullReferenceException, and the copy constructor would throw ArgumentNullException.
	/// </summary>
	[JsonProperty(PropertyName = "states")]
		public IList<MState> States = new List<MState>();


        public MDCObjectSearchFilterOnBarcode()
        {
            InitializeSpecificFields();
        }

        public MDCObjectSearchFilterOnBarcode( MDCObjectSearchFilterOnBarcode toCopy)
            : base(toCopy)
        {
					States = new List<MState>(toCopy.States);
	ShowStates = toCopy.ShowStates;
	CreateUser = toCopy.CreateUser != null ? (MCode)Activator.CreateInstance(toCopy.CreateUser.GetType(), new object[] { toCopy.CreateUser }) : null;
	ShowCreateUser = toCopy.ShowCreateUser;
	MinCreationDate = toCopy.MinCreationDate;
	MaxCreationDate = toCopy.MaxCreationDate;
	ShowCreationDate = toCopy.ShowCreationDate;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
		// The three Show flags start true; Initialize restores them on a reused instance without
		// clearing the criteria.
		ShowStates = true;
		ShowCreateUser = true;
			ShowCreationDate = true;
        }  

		public override MDCObjectSearchFilterBase computeSimplifiedCopy()
		{
			// Example: with States empty, CreateUser null and only MaxCreationDate set, the filter
			// is kept as an open-ended range. The Show flags are not consulted.
			if (States.Count == 0 && CreateUser == null && MinCreationDate == null && MaxCreationDate == null)
		    {
				return null;
			}
	        // Show flags are copied; the new filter shares this States list.
	        return new MDCObjectSearchFilterOnBarcode
	        {
	            States = this.States,
	            CreateUser = this.CreateUser,
	            MinCreationDate = this.MinCreationDate,
	            MaxCreationDate = this.MaxCreationDate,
	            ShowStates = this.ShowStates,
	            ShowCreateUser = this.ShowCreateUser,
	            ShowCreationDate = this.ShowCreationDate
	        };
		}

	}
}
