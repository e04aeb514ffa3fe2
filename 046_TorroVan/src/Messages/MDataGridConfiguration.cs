/*
 * Holds a data grid's column codes, sort options, tooltip codes and a tooltip flag for JSON
 * exchange. New instances start with DisplayTooltip set to true through the private hook, which
 * Initialize runs again.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDataGridConfiguration : IMessage
	{
		[JsonProperty(PropertyName = "displayTooltip")]
		public bool DisplayTooltip;
		
		[JsonProperty(PropertyName = "columnsConfiguration")]
		public IList<MCode> ColumnsConfiguration = new List<MCode>();
		
		[JsonProperty(PropertyName = "sortOptions")]
		public IList<MDCObjectSortOption> SortOptions = new List<MDCObjectSortOption>();
		
		[JsonProperty(PropertyName = "tooltipConfiguration")]
		public IList<MCode> TooltipConfiguration = new List<MCode>();
		
		public MDataGridConfiguration()
		{
			InitializeSpecificFields();
		}
		
		public MDataGridConfiguration(MDataGridConfiguration toCopy) : base()
		{
			ColumnsConfiguration = new List<MCode>(toCopy.ColumnsConfiguration);
			SortOptions = new List<MDCObjectSortOption>(toCopy.SortOptions);
			// The copy constructor skips the hook, so the flag comes from toCopy. A source holding
			// false yields a copy holding false, not the default true.
			DisplayTooltip = toCopy.DisplayTooltip;
			TooltipConfiguration = new List<MCode>(toCopy.TooltipConfiguration);
		}
		
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// Initialize sets this back to true even on an instance that was copied or read from
			// JSON.
			DisplayTooltip = true;
		}
	}
}
