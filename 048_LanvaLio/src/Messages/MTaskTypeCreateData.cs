/*
 * Adds an MCode under the JSON key code to the fields inherited from MTaskTypeData.
 */
namespace LanvaLio.Messages
{
    using Newtonsoft.Json;

    [System.Serializable]
    public class MTaskTypeCreateData : MTaskTypeData
    {
        public MTaskTypeCreateData()
        {
            InitializeSpecificFields();
        }

        public MTaskTypeCreateData(MTaskTypeCreateData toCopy) : base(toCopy)
        {
            // The base copy constructor copies the inherited fields. Code is then rebuilt through
            // its runtime type's one-argument constructor, and null stays null.
            Code = toCopy.Code != null ? (MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
        }

        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
