/*
 * Declares a job-details message with no fields of its own. Its default constructor, copy
 * constructor and Initialize do no work.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MJobDetails : IMessage
    {

        public MJobDetails()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MJobDetails(MJobDetails toCopy)
        {
        }
        #endregion

        #region Initialize
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
