/*
 * Extends MDatabaseLocalizedInfo with a source language. The copy clones that language by its
 * runtime type, so an MDatabaseLocalizedInfo passed as SourceLanguage is copied as
 * MDatabaseLocalizedInfo rather than reduced to MDatabaseLanguage.
 */
using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseLanguageToAdd : MDatabaseLocalizedInfo
	{
		[JsonProperty(PropertyName = "sourceLanguage")]
		public MDatabaseLanguage SourceLanguage { get; set; }

		public MDatabaseLanguageToAdd()
		{
			InitializeSpecificFields();
		}

		public MDatabaseLanguageToAdd(MDatabaseLanguageToAdd toCopy) : base(toCopy)
		{
			SourceLanguage = toCopy.SourceLanguage == null ? null : (MDatabaseLanguage) Activator.CreateInstance(toCopy.SourceLanguage.GetType(), toCopy.SourceLanguage);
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
