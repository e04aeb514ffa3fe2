/*
 * Extends MDatabaseLanguage with one label string and one description string. It is the base of
 * MDatabaseLanguageToAdd and MDatabaseLanguageToUpdate, and its copy constructor copies both
 * strings after the base copy.
 */
using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseLocalizedInfo : MDatabaseLanguage
	{
		[JsonProperty(PropertyName = "label")]
		public string Label { get; set; }

		[JsonProperty(PropertyName = "description")]
		public string Description { get; set; }

		public MDatabaseLocalizedInfo()
		{
			InitializeSpecificFields();
		}

		public MDatabaseLocalizedInfo(MDatabaseLocalizedInfo toCopy) : base(toCopy)
		{
			Label = toCopy.Label;
			Description = toCopy.Description;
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
