using System;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFSMTransitionLayoutInfo : IMessage

    /// <summary>
    /// Message representing layout information of a fsm transition (used by the fsm designer)
    /// </summary>
    [Serializable]
    public class MFSMTransitionLayoutInfo : IMessage
    {

        #region fields

        /// <summary>
        /// Router used to render the transition. Value should be one of: manhattan, metro, normal, oneSide, orthogonal, rightAngle, or bezier 
        /// </summary>
        [JsonProperty(PropertyName = "router")]
        public string Router;

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFSMTransitionLayoutInfo()
        {
            // Sets the router to "bezier" so a new transition is drawn as a curve.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMTransitionLayoutInfo(MFSMTransitionLayoutInfo toCopy)
        {
            // Router is copied as is; this class does not check it against the listed router
            // names.
            this.Router = toCopy.Router;

        }

        #endregion

        #region methods


        /// <Summary Inherited from IMessage />
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes all fields
        /// </summary>
        private void InitializeSpecificFields()
        {

            // The default router must be one of the listed names; "bezier" is the only one this
            // class sets.
            this.Router = "bezier";

        }
        #endregion
    }
    #endregion
}
