/*
 * Holds the logged changes from a task update as nine MValueChangeInfo properties, each serialized
 * by Newtonsoft.Json under a camelCase name. The copy constructor copies the inherited
 * MLoggingDetail data through the base constructor. It then rebuilds each change object from its
 * runtime type. Initialize resets the inherited fields first and then this class's own fields.
 * Neither constructor sets any change property, so all nine stay null until they are assigned or
 * deserialized.
 */
using Newtonsoft.Json;
using System;


namespace LanvaLio.Messages
{
    /// <summary>
    /// Define log data from update operations of a task
    /// </summary>
    [Serializable]
    public class MTaskUpdateLogInfo : MLoggingDetail
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MTaskUpdateLogInfo() : base()
        {
            // InitializeSpecificFields assigns nothing, so after this call every change property
            // is still null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MTaskUpdateLogInfo(MTaskUpdateLogInfo toCopy) : base(toCopy)
        {
            // Activator.CreateInstance is called with the runtime type of the source value and the
            // value itself. This keeps a subclass of MValueChangeInfo as that subclass, but the
            // type needs a public constructor that accepts the instance, or a
            // MissingMethodException is thrown. A null source stays null, and the same pattern
            // repeats for the eight lines below.
            this.State = toCopy.State != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : default(MValueChangeInfo);
            this.Operator = toCopy.Operator != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : default(MValueChangeInfo);
            this.Complete = toCopy.Complete != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Complete.GetType(), toCopy.Complete) : default(MValueChangeInfo);
            this.Priority = toCopy.Priority != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Priority.GetType(), toCopy.Priority) : default(MValueChangeInfo);
            this.OpportunDate = toCopy.OpportunDate != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.OpportunDate.GetType(), toCopy.OpportunDate) : default(MValueChangeInfo);
            this.Limit1Date = toCopy.Limit1Date != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Limit1Date.GetType(), toCopy.Limit1Date) : default(MValueChangeInfo);
            this.Limit2Date = toCopy.Limit2Date != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Limit2Date.GetType(), toCopy.Limit2Date) : default(MValueChangeInfo);
            this.Description = toCopy.Description != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Description.GetType(), toCopy.Description) : default(MValueChangeInfo);
            this.Recall = toCopy.Recall != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Recall.GetType(), toCopy.Recall) : default(MValueChangeInfo);
        }

        /// <summary>
        /// State update
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MValueChangeInfo State { get; set; }

        /// <summary>
        /// Operator update
        /// </summary>
        [JsonProperty(PropertyName = "operator")]
        public MValueChangeInfo Operator { get; set; }

        /// <summary>
        /// Complete update
        /// </summary>
        [JsonProperty(PropertyName = "complete")]
        public MValueChangeInfo Complete { get; set; }

        /// <summary>
        /// Priority update
        /// </summary>
        [JsonProperty(PropertyName = "priority")]
        public MValueChangeInfo Priority { get; set; }

        /// <summary>
        /// Opportun date update
        /// </summary>
        [JsonProperty(PropertyName = "opportunDate")]
        public MValueChangeInfo OpportunDate { get; set; }

        /// <summary>
        /// Limit1 date update
        /// </summary>
        [JsonProperty(PropertyName = "limit1Date")]
        public MValueChangeInfo Limit1Date { get; set; }

        /// <summary>
        /// Limit2 date update
        /// </summary>
        [JsonProperty(PropertyName = "limit2Date")]
        public MValueChangeInfo Limit2Date { get; set; }

        /// <summary>
        /// Description update
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public MValueChangeInfo Description { get; set; }

        /// <summary>
        /// Recall update
        /// </summary>
        [JsonProperty(PropertyName = "recall")]
        public MValueChangeInfo Recall { get; set; }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public override void Initialize()
        {
            // The base reset runs first, so the inherited logging fields are restored before this
            // class's own fields are set.
            base.Initialize();
            // This is also the method the default constructor calls, so a new object and a
            // reinitialized one end in the same state.
            this.InitializeSpecificFields();
        }


        /// <summary>
        /// Initialize proper fields
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
