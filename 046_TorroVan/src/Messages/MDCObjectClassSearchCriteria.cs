/*
 * Adds three text fields, with the JSON names codeContaining, labelContaining and
 * descriptionContaining, to MSearchCriteria, and publishes the sortable column names as constants.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectClassSearchCriteria : MSearchCriteria
	{
		[JsonProperty(PropertyName = "codeContaining")]
		public string CodeContaining;
		
		[JsonProperty(PropertyName = "labelContaining")]
		public string LabelContaining;
		
		[JsonProperty(PropertyName = "descriptionContaining")]
		public string DescriptionContaining;

		public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";
		public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";
		public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
		/// <summary>
		/// Static initializers run in textual order, so the three constants above are already set
		/// when this array is built. Moving the array above them would fill it with nulls.
		/// </summary>
		public static readonly string[] ALL_SORTING_SORTCOLUMN = new String[]{
			SORTING_SORTCOLUMN_CODE,
			SORTING_SORTCOLUMN_LABEL,
			SORTING_SORTCOLUMN_DESCRIPTION,
		};
		
		public MDCObjectClassSearchCriteria()
		{
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Hands toCopy to the MSearchCriteria constructor first. The three strings are then
		/// shared, which needs no new instance because strings are immutable.
		/// </summary>
		public MDCObjectClassSearchCriteria(MDCObjectClassSearchCriteria toCopy) : base(toCopy)
		{
			CodeContaining = toCopy.CodeContaining;
			LabelContaining = toCopy.LabelContaining;
			DescriptionContaining = toCopy.DescriptionContaining;
		}
		
		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
