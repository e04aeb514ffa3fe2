/*
 * Holds two small messages: a summary of an instance with its code, state and localized labels and
 * descriptions, and a wrapper around one int. Both have a parameterless constructor and Initialize
 * that run an empty initializer, plus a copy constructor.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MInstanceShortInfo : IMessage
	{
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();
        public MInstanceShortInfo()
        {
            InitializeSpecificFields();
        }
        /// <summary>
        /// Code and State are rebuilt on their runtime types, null staying null, while Labels and
        /// Descriptions become new lists over the same label and description objects.
        /// </summary>
        public MInstanceShortInfo(MInstanceShortInfo toCopy)
        {
            Code = ((toCopy.Code != null) ? ((MCode)Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code })) : null);
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            State = ((toCopy.State != null) ? ((MState)Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State })) : null);
        }
				[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }

		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		private void InitializeSpecificFields()
		{
		}
	}
	/// <summary>
	/// Value is a plain int, so a new instance holds 0 until set.
	/// </summary>
	[Serializable]
	public class MInteger : IMessage
	{
        public MInteger()
        {
            InitializeSpecificFields();
        }
        public MInteger(MInteger toCopy)
        {
            Value = toCopy.Value;
        }
				[JsonProperty(PropertyName = "value")]
		public int Value { get; set; }
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		private void InitializeSpecificFields()
		{
		}
	}
}
