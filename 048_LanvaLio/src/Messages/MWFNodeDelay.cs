/*
 * Describes a delay by a trigger type plus either a fixed duration or a code naming a field; it
 * implements IMessage itself rather than deriving from MWFNode. New instances and Initialize set
 * Type to None, and Delay and DelayField start null.
 */
using Newtonsoft.Json;
using System;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MWFNodeDelay : IMessage
    {
        public MWFNodeDelay() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Type is taken from the source instead of the None default; each non-null reference value
        /// is rebuilt through a constructor of its own runtime type.
        /// </summary>
        public MWFNodeDelay(MWFNodeDelay toCopy) : base()
        {
            Type = toCopy.Type;
            Delay = toCopy.Delay == null ? null : (MDuration)Activator.CreateInstance(toCopy.Delay.GetType(), toCopy.Delay);
            DelayField = toCopy.DelayField == null ? null : (MCode)Activator.CreateInstance(toCopy.DelayField.GetType(), toCopy.DelayField);
        }

        /// <summary>
        /// trigger type
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public EWorkFlowNodeDelayType Type { get; set; }
        /// <summary>
        /// Delay value DURACTION type is used
        /// </summary>
        [JsonProperty(PropertyName = "delay")]
        public MDuration Delay { get; set; }
        /// <summary>
        /// Delay value DATE type is used
        /// </summary>
        [JsonProperty(PropertyName = "delayField")]
        public MCode DelayField { get; set; }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            Type = EWorkFlowNodeDelayType.None;
        }
    }
}
