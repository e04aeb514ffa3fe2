using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Adds a State on top of the ACL create data. The copy constructor copies State by its runtime
    /// type, so a subclass of MState stays that subclass in the copy.
    /// </summary>
    [Serializable]
    public class MAccessControlListInfo : MAccessControlListCreateData
    {
        #region Constructors and Destructor
        /// <summary>
        /// Create a new instance.
        /// </summary>
        public MAccessControlListInfo()
        {
            // Initialize members
            InitializeSpecificFields();
        }

        /// <summary>
        /// Create a copy of the <see cref="MAccessControlListInfo"/> message.
        /// </summary>
        /// <param name="toCopy">The message to copy.</param>
        public MAccessControlListInfo(MAccessControlListInfo toCopy) : base(toCopy)
        {
            // Create full copy here
            // Container
            State = ((toCopy.State != null) ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null);
        }

        #endregion

        #region Properties
        /// <summary>
        /// RO field providing information of the marked for delete and archived information.
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MState State;

        #endregion
        #region Generic Object Methods
        /// <summary>
        /// This function initializes all members.
        /// </summary>
        public override void Initialize()
        {
            // Initialize base members
            base.Initialize();

            // Initialize members
            InitializeSpecificFields();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Called from the constructor and from Initialize. Both paths stay in step only while the
        /// defaults are set here and not inline.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }
        #endregion
    }
}
