/*
 * Workflow node that adds one xService application code to the MWFNode fields; neither its
 * constructors nor Initialize set anything of their own, so new instances carry only MWFNode's
 * defaults.
 */
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MWFNodeDataIntegrity : MWFNode
    {
        public MWFNodeDataIntegrity() : base()
        {
            InitializeSpecificFields();
        }

        public MWFNodeDataIntegrity(MWFNodeDataIntegrity toCopy) : base(toCopy)
        {
            // Calling the runtime type's constructor keeps a derived MCode type in the copy; null
            // passes through unchanged.
            XServiceApplication = toCopy.XServiceApplication == null ? null : (MCode)System.Activator.CreateInstance(toCopy.XServiceApplication.GetType(), toCopy.XServiceApplication);
        }

        /// <summary>
        /// The xService application name to use to perform the integrity service
        /// </summary>
        [JsonProperty(PropertyName = "xServiceApplication")]
        public MCode XServiceApplication { get; set; }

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
