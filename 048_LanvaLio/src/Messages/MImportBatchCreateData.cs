/*
 * Carries what is needed to create an import batch: the job it belongs to, a path and a variables
 * string. All three start null. The copy constructor clones the job code through its runtime type
 * and copies the two strings.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Serialization.JsonAttributes;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MImportBatchCreateData : IMessage
    {
        #region Public properties

        [JsonProperty(PropertyName = "job")]
        public MCode Job { get; set; }

        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        [JsonProperty(PropertyName = "variables")]
        public string Variables { get; set; }
        #endregion


        #region Constructors

        public MImportBatchCreateData()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MImportBatchCreateData(MImportBatchCreateData toCopy)
        {
            // Using the runtime type keeps an MCode subclass as that subclass in the copy. If that
            // type has no matching one-argument constructor, CreateInstance throws.
            this.Job = toCopy.Job == null ? null : (MCode)Activator.CreateInstance(toCopy.Job.GetType(), toCopy.Job);
            this.Path = toCopy.Path;
            this.Variables = toCopy.Variables;
        }
        #endregion


        #region Initializations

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
