/*
 * Wraps a list of MTaskCreateData entries under the JSON key subTasks. The copy constructor makes
 * a new list holding the same entry objects, and Initialize calls an empty hook, which leaves
 * SubTasks unchanged.
 */
namespace LanvaLio.Messages
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    [System.Serializable]
    public class MTaskSplitData : IMessage
    {
        [JsonProperty(PropertyName = "subTasks")]
        public IList<MTaskCreateData> SubTasks { get; set; } = new List<MTaskCreateData>();

        public MTaskSplitData()
        {
            InitializeSpecificFields();
        }

        public MTaskSplitData(MTaskSplitData toCopy)
        {
            SubTasks = new List<MTaskCreateData>(toCopy.SubTasks);
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
