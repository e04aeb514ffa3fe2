using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {

    /// <summary>
    /// Gives one field and how a node uses it: read-only, optional or mandatory.
    /// </summary>
    [Serializable]
    public class MWFNodeFieldInfo : IMessage {

        /// <summary>
        /// Usage codes are two-letter strings; only the values in ALL_FIELDUSAGE are defined.
        /// </summary>
        public static readonly string FIELDUSAGE_READ_ONLY = "RO";

        public static readonly string FIELDUSAGE_OPTIONAL = "OP";

        public static readonly string FIELDUSAGE_MANDATORY = "MD";

        public static readonly string[] ALL_FIELDUSAGE = new string[] { FIELDUSAGE_READ_ONLY, FIELDUSAGE_OPTIONAL, FIELDUSAGE_MANDATORY };
        [JsonProperty(PropertyName = "fieldName")]
        public MCode FieldName;

        [JsonProperty(PropertyName = "fieldUsage")]
        public string FieldUsage;


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeFieldInfo'.</para>
        /// </summary>
        public MWFNodeFieldInfo() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeFieldInfo', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        ///   <para>Field 'FieldName' must be initialized separately.</para>
        ///   <para>Field 'FieldUsage' must be initialized separately.</para>
        /// </summary>
        public MWFNodeFieldInfo(MWFNodeFieldInfo toCopy) {
            // FieldName is cloned through its runtime type's copy constructor; FieldUsage is an
            // immutable string and is shared.
            this.FieldName = toCopy.FieldName != null ? (MCode) Activator.CreateInstance(toCopy.FieldName.GetType(), new object[] { toCopy.FieldName }) : null;
            this.FieldUsage = toCopy.FieldUsage;
        }

            
        public virtual void Initialize() {
            InitializeSpecificFields();
        }


        /// <summary>
        /// FieldUsage gets no default and stays null until assigned.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }
}
