/*
 * Adds no fields to MDatabaseLocalizedInfo. Its copy constructor and Initialize only run the base
 * versions, and its own field step is empty.
 */
using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseLanguageToUpdate : MDatabaseLocalizedInfo
	{
		public MDatabaseLanguageToUpdate()
		{
			InitializeSpecificFields();
		}

		public MDatabaseLanguageToUpdate(MDatabaseLanguageToUpdate toCopy) : base(toCopy)
		{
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
