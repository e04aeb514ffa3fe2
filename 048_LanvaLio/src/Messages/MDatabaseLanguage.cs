/*
 * Extends MLocalizedItem with a Required flag. Construction and Initialize run the base steps
 * before this class's own, and the copy constructor copies the flag after base(toCopy).
 */
using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseLanguage : MLocalizedItem
	{
		[JsonProperty(PropertyName = "required")]
		public bool Required { get; set; }

		public MDatabaseLanguage()
		{
			InitializeSpecificFields();
		}

		public MDatabaseLanguage(MDatabaseLanguage toCopy) : base(toCopy)
		{
			Required = toCopy.Required;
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
