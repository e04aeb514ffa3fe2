/*
 * Stores an on/off flag and an integer delay. The constructor and Initialize reset them to false
 * and 62, and the copy constructor copies both values.
 */
using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseMarkUnreadOptions : IMessage
	{
		[JsonProperty(PropertyName = "active")]
		public bool Active { get; set; }

		[JsonProperty(PropertyName = "delay")]
		public int Delay { get; set; }

		public MDatabaseMarkUnreadOptions()
		{
			InitializeSpecificFields();
		}

		public MDatabaseMarkUnreadOptions(MDatabaseMarkUnreadOptions toCopy)
		{
			Active = toCopy.Active;
			Delay = toCopy.Delay;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			Active = false;
			Delay = 62;
		}
	}
}
