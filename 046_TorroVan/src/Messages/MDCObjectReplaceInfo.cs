/*
 * Records who replaced a document object and when, as two codes and a date sent as JSON.
 * Construction sets nothing beyond language defaults, so an unset ReplaceDate is
 * DateTime.MinValue. The copy constructor rebuilds both codes reflectively and copies the date by
 * value.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using TorroVan;

namespace TorroVan.Messages
{
    [Serializable]
    public class MDCObjectReplaceInfo : IMessage
    {
			// Fields
	

	[JsonProperty(PropertyName = "code")]
		public MCode Code;

	[JsonProperty(PropertyName = "replaceUser")]
		public MCode ReplaceUser;

	[JsonProperty(PropertyName = "replaceDate")]
		public DateTime ReplaceDate;


        public MDCObjectReplaceInfo()
        {
            InitializeSpecificFields();
        }

        public MDCObjectReplaceInfo( MDCObjectReplaceInfo toCopy)
        {
					Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code }) : null;
						// A null ReplaceUser stays null instead of being constructed.
						ReplaceUser = toCopy.ReplaceUser != null ? (MCode)Activator.CreateInstance(toCopy.ReplaceUser.GetType(), new object[] { toCopy.ReplaceUser }) : null;
						ReplaceDate = toCopy.ReplaceDate;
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
