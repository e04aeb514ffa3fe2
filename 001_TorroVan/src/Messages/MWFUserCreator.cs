using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MWFUserCreator : MWFUser
    {


        /// <summary>
        /// The default constructor of MWFUserCreator
        /// </summary>
        public MWFUserCreator() {
            // A marker subtype with no fields; the JSON "sdstype" name alone tells it apart from
            // the other user kinds.
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFUserCreator
        /// </summary>
        /// <param name="toCopy">The copied MWFUserCreator</param>
        public MWFUserCreator(MWFUserCreator toCopy) : base(toCopy) {
        }

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public override void Initialize() {
            // Base defaults come first, although this class adds none.
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }

}
