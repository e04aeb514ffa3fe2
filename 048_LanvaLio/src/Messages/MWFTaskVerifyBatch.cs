/*
 * Adds no fields to MWFTaskXService, so an instance holds JobId plus whatever MWFTask holds.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MWFTaskVerifyBatch
    /// </summary>
    [Serializable]
    public class MWFTaskVerifyBatch : MWFTaskXService
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MWFTaskVerifyBatch() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFTaskVerifyBatch(MWFTaskVerifyBatch toCopy) : base(toCopy)
        {
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            // Base setup runs first; this class's own setup is empty, so Initialize does exactly
            // what MWFTaskXService's does.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
