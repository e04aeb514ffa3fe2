using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define thesaurus creation data
    /// </summary>
    [Serializable]
    public class MThesaurusCreateData : MThesaurusData
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusCreateData() : base()
        {
            // Base thesaurus data is set up first by the base constructor.
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusCreateData(MThesaurusCreateData toCopy) : base(toCopy)
        {
            // The base copy constructor has already copied the shared thesaurus data; only Code is
            // added here.
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : default(MCode);
        }
        
        /// <summary>
        /// Thesaurus unique code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public override void Initialize()
        {
            // Base reset first, then this class's fields.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize proper fields
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
