/*
 * Adds a code, a state, a dialect and a language list to the labels and descriptions of
 * MDatabaseData. Copying runs the base copy first, then clones the code and the state by runtime
 * type and copies the language list shallowly.
 */
using System;
using LanvaLio.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseInfo : MDatabaseData
	{
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }

		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }

		[JsonProperty(PropertyName = "dialect")]
		public EDatabaseDialect Dialect { get; set; }

		[JsonProperty(PropertyName = "languages")]
		public IList<MDatabaseLanguage> Languages { get; set; } = new List<MDatabaseLanguage>();

		public MDatabaseInfo()
		{
			InitializeSpecificFields();
		}

		public MDatabaseInfo(MDatabaseInfo toCopy) : base(toCopy)
		{
			Code = toCopy.Code == null ? null : (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
			State = toCopy.State == null ? null : (MState) Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
			Dialect = toCopy.Dialect;
			Languages = new List<MDatabaseLanguage>(toCopy.Languages);
		}

		/// <summary>
		/// Calls base.Initialize first so the inherited defaults are in place before this class's
		/// own step, which sets nothing.
		/// </summary>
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
