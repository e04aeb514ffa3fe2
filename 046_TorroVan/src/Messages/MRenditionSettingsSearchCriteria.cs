/*
 * Adds substring filters on code, label and description to the base search criteria, plus the
 * column names offered for sorting. It joins the base class's initialize and copy chains. Its own
 * filter strings start as null, since InitializeSpecificFields sets nothing.
 */
using System;

using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
namespace TorroVan.Messages
{
    #pragma warning disable CS0067, CS1591

	#region Using directives


	#endregion

	/// <summary>
	/// Model representing search criteria for rendition rules
	/// </summary>
	[Serializable]
	public class MRenditionSettingsSearchCriteria : MSearchCriteria
	{
		[JsonProperty(PropertyName = "codeContaining")]
		
		public string CodeContaining;

		[JsonProperty(PropertyName = "labelContaining")]
		
		public string LabelContaining;

		[JsonProperty(PropertyName = "descriptionContaining")]
		
		public string DescriptionContaining;
		
		/// <summary>
		/// Sort column names, listed in ALL_SORTING_SORTCOLUMN below.
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";
		public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";
		public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
		
		/// <summary>
		/// Static fields initialize in text order, so this array must stay below the three names it
		/// lists; placed above them it would hold nulls.
		/// </summary>
		public static readonly string[] ALL_SORTING_SORTCOLUMN = new[]
		{
 			SORTING_SORTCOLUMN_CODE,
 			SORTING_SORTCOLUMN_LABEL,
 			SORTING_SORTCOLUMN_DESCRIPTION
		};
 
		#region Constructors

		public MRenditionSettingsSearchCriteria()
		{
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// The base constructor copies the inherited criteria first. The three strings are then
		/// copied by reference, which is harmless because strings are immutable.
		/// </summary>
		public MRenditionSettingsSearchCriteria(MRenditionSettingsSearchCriteria toCopy) : base(toCopy)
		{
 			CodeContaining = toCopy.CodeContaining; 

 			LabelContaining = toCopy.LabelContaining; 

 			DescriptionContaining = toCopy.DescriptionContaining; 
		}

		#endregion

		#region Methods
		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}


		private void InitializeSpecificFields()
		{
		} 
 
		#endregion
	}
}
