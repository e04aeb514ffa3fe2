/*
 * Pairs an index model description with a user create-data context in one JSON message. Neither
 * property has a default, so both stay null until assigned. The copy constructor recreates each
 * through the constructor of its runtime type, keeping subclass types, and leaves nulls as null.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserContextUpdateIndexModelData : IMessage
    {
        #region Constructors

        public MUserContextUpdateIndexModelData() : base()
        {
            InitializeSpecificFields();
        }

        public MUserContextUpdateIndexModelData(MUserContextUpdateIndexModelData toCopy)
        {
            // Model and Context are copied independently. A subclass instance in either property
            // is rebuilt as that same subclass through its constructor that takes the source
            // object.
            Model = toCopy.Model != null ? (MIndexModelInfo)Activator.CreateInstance(toCopy.Model.GetType(), toCopy.Model) : default;
            Context = toCopy.Context != null ? (MUserCreateData)Activator.CreateInstance(toCopy.Context.GetType(), toCopy.Context) : default;
        }

        #endregion Constructors

        #region MUserContextUpdateIndexModelData Properties

        /// <summary>
        /// Model
        /// </summary>
        [JsonProperty(PropertyName = "model")] public MIndexModelInfo Model
        { get; set; }

        /// <summary>
        /// Context
        /// </summary>
        [JsonProperty(PropertyName = "context")] public MUserCreateData Context
        { get; set; }

        #endregion MUserContextUpdateIndexModelData Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public virtual void Initialize()
        {
            // The private initializer assigns nothing, so Initialize leaves Model and Context as
            // they are.
            InitializeSpecificFields();
        }

        #endregion IMessage Members

        #region Specific fields initializer

        private void InitializeSpecificFields()
        {
        }

        #endregion Specific fields initializer
    }
}
