/*
 * Adds table and index tablespace names to the base full-text settings.
 */
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFullTextDB2Configuration : MFullTextConfiguration
    {
        public MFullTextDB2Configuration()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFullTextDB2Configuration(MFullTextDB2Configuration toCopy) : base(toCopy)
        {
            // base(toCopy) has already copied Engine and the display-field list, so only the two
            // tablespace names remain.
            TableTableSpace = toCopy.TableTableSpace;
            IndexTableSpace = toCopy.IndexTableSpace;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "tableTableSpace")]
        public string TableTableSpace { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "indexTableSpace")]
        public string IndexTableSpace { get; set; }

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
