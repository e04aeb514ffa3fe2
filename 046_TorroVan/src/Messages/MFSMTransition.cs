using System;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFSMTransition : IMessage

    /// <summary>
    /// Message representing a transition of a fsm
    /// </summary>
    [Serializable]
    public class MFSMTransition : IMessage
    {

        #region fields

        /// <summary>
        /// Event
        /// </summary>
        [JsonProperty(PropertyName = "event")]
        public MCode Event;

        /// <summary>
        /// State code. Use the special state "__ABSTRACT_START__" to specify the initial transition leading to the initial state.
        /// </summary>
        [JsonProperty(PropertyName = "stateFrom")]
        public MCode StateFrom;

        /// <summary>
        /// State code. Use the special state "__ABSTRACT_END__" to specify the final transition ending in the final state.
        /// </summary>
        [JsonProperty(PropertyName = "stateTo")]
        public MCode StateTo;

        /// <summary>
        /// Information on how to layout the transition in the designer
        /// </summary>
        [JsonProperty(PropertyName = "layoutInfo")]
        public MFSMTransitionLayoutInfo LayoutInfo;

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFSMTransition()
        {
            // Event, StateFrom, StateTo and LayoutInfo all start null and must be set for the
            // transition to connect anything.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMTransition(MFSMTransition toCopy)
        {
            // Each code is cloned through its runtime type. The special start and end state codes
            // named on the fields are copied like any other code.
            this.Event = toCopy.Event == null ? null : (MCode)System.Activator.CreateInstance(toCopy.Event.GetType(), new object[] { toCopy.Event });
            this.StateFrom = toCopy.StateFrom == null ? null : (MCode)System.Activator.CreateInstance(toCopy.StateFrom.GetType(), new object[] { toCopy.StateFrom });
            this.StateTo = toCopy.StateTo == null ? null : (MCode)System.Activator.CreateInstance(toCopy.StateTo.GetType(), new object[] { toCopy.StateTo });
            // A null LayoutInfo stays null; the default constructor does not create one.
            this.LayoutInfo = toCopy.LayoutInfo == null ? null : (MFSMTransitionLayoutInfo)System.Activator.CreateInstance(toCopy.LayoutInfo.GetType(), new object[] { toCopy.LayoutInfo });

        }

        #endregion

        #region methods


        /// <Summary Inherited from IMessage />
        public virtual void Initialize()
        {
            // This has no effect; the endpoints and layout are kept.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes all fields
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
    #endregion
}
