using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// BRAROZO OpenEntry invoice advanced query criteria message.
	/// </summary>
	[Serializable]
	public class MAPSuiteInvoiceAdvancedSearchCriteria : MSearchCriteria
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteInvoiceAdvancedSearchCriteria()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteInvoiceAdvancedSearchCriteria(MAPSuiteInvoiceAdvancedSearchCriteria toCopy)
			: base(toCopy)
		{
			// The filter list is new, but its filter objects are shared. FilterOnTextContent is
			// copied through its runtime type's copy constructor.
			FilterOnFields = new List<MAPSuiteInvoiceSearchFilterOnField>(toCopy.FilterOnFields);
			FilterOnTextContent = (toCopy.FilterOnTextContent == null) ? null : (MAPSuiteInvoiceSearchFilterOnTextContent)Activator.CreateInstance(toCopy.FilterOnTextContent.GetType(), new object[] { toCopy.FilterOnTextContent });
		}
		
		/// <summary>
		/// Invoice search condition based on fields values.
		/// </summary>
		[JsonProperty(PropertyName = "filterOnFields")]
		public IList<MAPSuiteInvoiceSearchFilterOnField> FilterOnFields { get; set; } = new List<MAPSuiteInvoiceSearchFilterOnField>();

		/// <summary>
		/// Invoice search condition based on the content.
		/// </summary>
		[JsonProperty(PropertyName = "filterOnTextContent")]
		public MAPSuiteInvoiceSearchFilterOnTextContent FilterOnTextContent { get; set; }

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public override void Initialize()
		{
			// The base search criteria are reset first; reset does not clear the filters.
			base.Initialize();

			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
