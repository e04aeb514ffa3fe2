/*
 * Carries one optional page limit. As an int?, it stays null unless JSON or the caller sets it,
 * because neither the constructor nor Initialize assigns a default.
 */
using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabasePdfGenerationOptions : IMessage
	{
		[JsonProperty(PropertyName = "pageLimit")]
		public int? PageLimit { get; set; }

		public MDatabasePdfGenerationOptions()
		{
			InitializeSpecificFields();
		}

		public MDatabasePdfGenerationOptions(MDatabasePdfGenerationOptions toCopy)
		{
			PageLimit = toCopy.PageLimit;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
