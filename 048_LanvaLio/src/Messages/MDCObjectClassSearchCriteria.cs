/*
 * Search criteria for object classes: three string filters named for code, label and description
 * are added on top of the MSearchCriteria fields, along with the column names accepted for
 * sorting.
 */
using System;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectClassSearchCriteria	:	MSearchCriteria
	{
		#region Sort Options  ------------------------------------------------------------------

		/// <summary>
		/// These are string constants, not an enum, so the sort column sent is exactly the
		/// upper-case text given here. The compiler does not check a column name typed by hand.
		/// </summary>
		public static class	SortingSortColumn
		{
			public const string	Code	=	"CODE";
			public const string	Label	=	"LABEL";
			public const string	Description	=	"DESCRIPTION";
		} 

		#endregion
		#region Property -----------------------------------------------------------------------

		#region CodeContaining property --------------------------------------------------------

		[JsonProperty(PropertyName = "codeContaining")]
		public string CodeContaining { get; set; }
	
		#endregion
	
		#region LabelContaining property -------------------------------------------------------

		[JsonProperty(PropertyName = "labelContaining")]
		public string LabelContaining { get; set; }
	
		#endregion
	
		#region DescriptionContaining property -------------------------------------------------

		[JsonProperty(PropertyName = "descriptionContaining")]
		public string DescriptionContaining { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectClassSearchCriteria() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Strings are immutable, so sharing them with the source is enough. MSearchCriteria's own
		/// fields are handled by base(toCopy), which runs first.
		/// </summary>
		public MDCObjectClassSearchCriteria( MDCObjectClassSearchCriteria toCopy ) : base( toCopy )
		{
			CodeContaining = toCopy.CodeContaining;
			LabelContaining = toCopy.LabelContaining;
			DescriptionContaining = toCopy.DescriptionContaining;
		}

		/// <summary>
		/// base.Initialize runs MSearchCriteria's setup before this class's empty hook.
		/// </summary>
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
