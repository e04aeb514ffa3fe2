/*
 * Workflow node that adds one rendition configuration code to the MWFNode fields; new instances
 * and Initialize set it to a fixed default code, the same one MWFNodePrepareBatch uses.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MWFNodeRecomposeBatch : MWFNode
    {
        public MWFNodeRecomposeBatch() : base()
        {
            InitializeSpecificFields();
        }

        public MWFNodeRecomposeBatch(MWFNodeRecomposeBatch toCopy) : base(toCopy)
        {
            // A null source value stays null here, because the default code is applied only by the
            // parameterless constructor and Initialize, never by the copy constructor.
            RenditionSettings = toCopy.RenditionSettings == null ? null : (MCode)Activator.CreateInstance(toCopy.RenditionSettings.GetType(), toCopy.RenditionSettings);
        }

        /// <summary>
        /// The name of the rendition configuration to be used for the media
        /// </summary>
        [JsonProperty(PropertyName = "renditionSettings")]
        public MCode RenditionSettings { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            RenditionSettings = new MCode("RS_PULSE_ADD");
        }
    }
}
