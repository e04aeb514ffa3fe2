/*
 * Pairs an MCode, serialized as "operatorCode", with a bool, serialized as "answer". A
 * default-constructed instance has a null code and Answer false, since the private setup assigns
 * nothing.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MWFTaskVoteOperatorAnswer
    /// </summary>
    [Serializable]
    public class MWFTaskVoteOperatorAnswer : IMessage
    {
        #region members

        /// <summary>
        /// operatorCode
        /// </summary>
        [JsonProperty(PropertyName = "operatorCode")]
        public MCode OperatorCode { get; set; }
        /// <summary>
        /// answer
        /// </summary>
        [JsonProperty(PropertyName = "answer")]
        public bool Answer { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MWFTaskVoteOperatorAnswer()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFTaskVoteOperatorAnswer(MWFTaskVoteOperatorAnswer toCopy)
        {
            // The code is rebuilt through its runtime type's constructor that takes an instance of
            // that type, which keeps subclasses; the bool is copied by value. For example, copying
            // an answer whose OperatorCode is null and Answer is true gives a null code and true.
            this.OperatorCode = toCopy.OperatorCode != null ? (MCode)Activator.CreateInstance(toCopy.OperatorCode.GetType(), toCopy.OperatorCode) : null;
            this.Answer = toCopy.Answer;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
