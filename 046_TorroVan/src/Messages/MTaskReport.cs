using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskReport Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskReport : MStatReport
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskReport() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskReport(MTaskReport toCopy) : base (toCopy)
		{
			// These are shallow copies: new lists holding the same MCode items. A null list on the
			// source throws ArgumentNullException.
			Operators = new List<MCode>(toCopy.Operators);
			Creators = new List<MCode>(toCopy.Creators);
			Supervisors = new List<MCode>(toCopy.Supervisors);
			Types = new List<MCode>(toCopy.Types);
			// BeginDate and EndDate are nullable and copy by value.
			BeginDate = toCopy.BeginDate;
			EndDate = toCopy.EndDate;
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
		/// Empty, so a reset leaves the filter lists and the dates as they are.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// BeginDate
		/// </summary>
		[JsonProperty(PropertyName = "beginDate")]
		public DateTime? BeginDate;

		/// <summary>
		/// EndDate
		/// </summary>
		[JsonProperty(PropertyName = "endDate")]
		public DateTime? EndDate;

		/// <summary>
		/// Operators
		/// </summary>
		[JsonProperty(PropertyName = "operators")]
		public IList<MCode> Operators = new List<MCode>();

		/// <summary>
		/// Creators
		/// </summary>
		[JsonProperty(PropertyName = "creators")]
		public IList<MCode> Creators = new List<MCode>();

		/// <summary>
		/// Supervisors
		/// </summary>
		[JsonProperty(PropertyName = "supervisors")]
		public IList<MCode> Supervisors = new List<MCode>();

		/// <summary>
		/// Types
		/// </summary>
		[JsonProperty(PropertyName = "types")]
		public IList<MCode> Types = new List<MCode>();
	}
}
