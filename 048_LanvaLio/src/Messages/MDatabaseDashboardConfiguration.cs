/*
 * Configures a dashboard: the search bar mode, pie chart names, text blocks and a carousel panel
 * configuration. The constructor and Initialize set SearchBarMode to None, and the lists start
 * empty through their initializers.
 */
using System;
using LanvaLio.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseDashboardConfiguration : IMessage
	{
		[JsonProperty(PropertyName = "searchBarMode")]
		public EDashboardSearchBarMode SearchBarMode { get; set; }

		[JsonProperty(PropertyName = "pieCharts")]
		public IList<string> PieCharts { get; set; } = new List<string>();

		[JsonProperty(PropertyName = "textBlocks")]
		public IList<MTextBlockData> TextBlocks { get; set; } = new List<MTextBlockData>();

		[JsonProperty(PropertyName = "carouselPanelConfiguration")]
		public MDatabaseWelcomePageCarouselConfiguration CarouselPanelConfiguration { get; set; }

		public MDatabaseDashboardConfiguration()
		{
			InitializeSpecificFields();
		}

		public MDatabaseDashboardConfiguration(MDatabaseDashboardConfiguration toCopy)
		{
			SearchBarMode = toCopy.SearchBarMode;
			// PieCharts holds immutable strings, so its new list is fully independent. TextBlocks
			// gets a new list that holds the same MTextBlockData objects.
			PieCharts = new List<string>(toCopy.PieCharts);
			TextBlocks = new List<MTextBlockData>(toCopy.TextBlocks);
			// The carousel configuration is cloned through its runtime type, so a subclass
			// instance keeps its type. A null value stays null.
			CarouselPanelConfiguration = toCopy.CarouselPanelConfiguration == null ? null : (MDatabaseWelcomePageCarouselConfiguration) Activator.CreateInstance(toCopy.CarouselPanelConfiguration.GetType(), toCopy.CarouselPanelConfiguration);
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			SearchBarMode = EDashboardSearchBarMode.None;
		}
	}
}
