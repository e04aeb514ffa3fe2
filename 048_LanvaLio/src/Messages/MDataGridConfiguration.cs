/*
 * Configures a data grid: the column codes, the sort options, whether tooltips are displayed, and
 * the codes used for the tooltip. Its hook sets a default, so DisplayTooltip is true after
 * construction and after Initialize.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDataGridConfiguration	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region ColumnsConfiguration property --------------------------------------------------

		[JsonProperty(PropertyName = "columnsConfiguration")]
		public IList< MCode > ColumnsConfiguration { get; set; } = new List< MCode >();
	
		#endregion
	
		#region SortOptions property -----------------------------------------------------------

		[JsonProperty(PropertyName = "sortOptions")]
		public IList< MDCObjectSortOption > SortOptions { get; set; } = new List< MDCObjectSortOption >();
	
		#endregion
	
		#region DisplayTooltip property --------------------------------------------------------

		[JsonProperty(PropertyName = "displayTooltip")]
		public bool DisplayTooltip { get; set; }
	
		#endregion
	
		#region TooltipConfiguration property --------------------------------------------------

		[JsonProperty(PropertyName = "tooltipConfiguration")]
		public IList< MCode > TooltipConfiguration { get; set; } = new List< MCode >();
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDataGridConfiguration() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// The copy takes DisplayTooltip from the source without running the hook, so a false value
		/// is kept when copying. The three lists are new lists that share their elements with the
		/// source, and a null list in toCopy throws ArgumentNullException.
		/// </summary>
		public MDataGridConfiguration( MDataGridConfiguration toCopy ) 
		{
			ColumnsConfiguration = new List< MCode >( toCopy.ColumnsConfiguration );
			SortOptions = new List< MDCObjectSortOption >( toCopy.SortOptions );
			DisplayTooltip = toCopy.DisplayTooltip;
			TooltipConfiguration = new List< MCode >( toCopy.TooltipConfiguration );
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Called from both the default constructor and Initialize. Calling Initialize therefore
		/// turns tooltips back on while leaving the columns, sort options and tooltip codes as they
		/// were.
		/// </summary>
		private void InitializeSpecificFields()
		{
			DisplayTooltip = true;
		}

		#endregion
	}
}
