using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MWFTaskVoteOperatorAnswer : IMessage
    {

        [JsonProperty(PropertyName = "operatorCode")]
        public MCode OperatorCode;
        /// <summary>
        /// A non-nullable bool, so a newly constructed answer is false until it is set.
        /// </summary>
        [JsonProperty(PropertyName = "answer")]
        public bool Answer;


        /// <summary>
        /// The default constructor of MWFTaskVoteOperatorAnswer
        /// </summary>
        public MWFTaskVoteOperatorAnswer() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFTaskVoteOperatorAnswer
        /// </summary>
        /// <param name="toCopy">The copied MWFTaskVoteOperatorAnswer</param>
        public MWFTaskVoteOperatorAnswer(MWFTaskVoteOperatorAnswer toCopy) {
            // The code is cloned by runtime type; Answer is a bool and is copied by value.
            OperatorCode = toCopy.OperatorCode != null ? (MCode)Activator.CreateInstance(toCopy.OperatorCode.GetType(), toCopy.OperatorCode) : null;
            Answer = toCopy.Answer;
        }

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }

}
