/*
 * Carries one link to another object as a JSON message: the linked object's short info, the link
 * category and a numeric direction, with the copy constructor rebuilding each nested object
 * through reflection.
 */
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public class MDCObjectFullLinkInfo : TorroVan.LowLevel.IMessage
    {
        [JsonProperty(PropertyName = "toObject")]
        public MDCObjectShortInfo ToObject;

        [JsonProperty(PropertyName = "category")]
        public MLinkCategoryInfo Category;

        /// <summary>
        /// Matches DIRECTION_INCOMING (1) or DIRECTION_OUTGOING (2) below; a freshly constructed
        /// instance holds 0.
        /// </summary>
        [JsonProperty(PropertyName = "direction")]
        public int Direction;

        public MDCObjectFullLinkInfo() 
        { 
            InitializeSpecificFields();
        }
        public MDCObjectFullLinkInfo(MDCObjectFullLinkInfo toCopy) 
        { 
            // Activator builds an instance of the runtime type, so a subclass copy stays a
            // subclass; that type needs a constructor accepting the original, or this throws.
            ToObject = toCopy.ToObject != null ? (MDCObjectShortInfo) Activator.CreateInstance(toCopy.ToObject.GetType(), new object[]{toCopy.ToObject}) : null;
            Category = toCopy.Category != null ? (MLinkCategoryInfo) Activator.CreateInstance(toCopy.Category.GetType(), new object[]{toCopy.Category}) : null;
            Direction = toCopy.Direction;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() 
        { 
        }

        public static readonly int DIRECTION_INCOMING = 1;
        public static readonly int DIRECTION_OUTGOING = 2;
    }
}
