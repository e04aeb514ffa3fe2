/*
 * Adds table and index tablespace names to the base full-text settings, with the same members and
 * JSON names as the DB2 subclass but a different class name, and so a different sdstype tag.
 */
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFullTextMSIndexConfiguration : MFullTextConfiguration
    {
        public MFullTextMSIndexConfiguration()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFullTextMSIndexConfiguration(MFullTextMSIndexConfiguration toCopy) : base(toCopy)
        {
            // Engine and display fields were already copied by base(toCopy).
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
