using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

/// for each object to sign
/// the object type
namespace TorroVan.Messages
{
    /// <summary>
    /// Objects to sign, all of one type: expressions, form field ids or application ids.
    /// </summary>
    [Serializable]
    public class MWFObjectToSign : IMessage
    {
        // The type can be expressed via any of the variable below:

        public static readonly string OBJECTTYPE_EXPRESSION = "E";

        public static readonly string OBJECTTYPE_FORMFIELD = "F";

        public static readonly string OBJECTTYPE_APPLICATION = "O";

        /// <summary>
        /// Lists every object type code; a new code has to be added here too.
        /// </summary>
        public static readonly string[] ALL_OBJECTTYPE = { OBJECTTYPE_EXPRESSION, OBJECTTYPE_FORMFIELD, OBJECTTYPE_APPLICATION };

        /// list of expression to evaluate or formfield id or application sds to sign
        [JsonProperty(PropertyName = "objectType")]
        public string ObjectType;

        /// <summary>
        /// Each entry is read the way ObjectType says.
        /// </summary>
        [JsonProperty(PropertyName = "objects")]
        public IList<string> Objects = new List<string>();

        public MWFObjectToSign()
        {
            InitializeSpecificFields();
        }

        public MWFObjectToSign(MWFObjectToSign toCopy)
        {
            // A string list, so the new list leaves the copy fully independent of the source.
            Objects = new List<string>(toCopy.Objects);
            ObjectType = toCopy.ObjectType;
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
