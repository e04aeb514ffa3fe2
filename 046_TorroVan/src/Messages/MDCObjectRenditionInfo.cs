/*
 * Holds the metadata of one document rendition for JSON transfer: a code, a type string, a date,
 * an optional page count and page number, and binary content info. The copy constructor copies
 * value fields directly. It rebuilds each reference field by passing the original to a constructor
 * of that field's runtime type.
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
    public class MDCObjectRenditionInfo : IMessage
    {
			
		public static readonly string TYPE_PRIMARY = "P";
		public static readonly string TYPE_THUMBNAILS = "T";
		public static readonly string TYPE_OTHER = "O";

		/// <summary>
		/// Static initializers run in textual order, so the three constants are already set when
		/// this array is built; declaring it above them would fill it with nulls.
		/// </summary>
		public static readonly string[] ALL_TYPE = new string[]{
			TYPE_PRIMARY,
			TYPE_THUMBNAILS,
			TYPE_OTHER
		};

			
		// Fields
	

	[JsonProperty(PropertyName = "code")]
		public MCode Code;

	[JsonProperty(PropertyName = "type")]
		public string Type;

	[JsonProperty(PropertyName = "date")]
		public DateTime Date;

	[JsonProperty(PropertyName = "pageCount")]
		public Nullable<int> PageCount;

	[JsonProperty(PropertyName = "pageNumber")]
		public Nullable<int> PageNumber;

	[JsonProperty(PropertyName = "binaryInfo")]
		public MBinaryContentInfo BinaryInfo;


        public MDCObjectRenditionInfo()
        {
            InitializeSpecificFields();
        }

        public MDCObjectRenditionInfo( MDCObjectRenditionInfo toCopy)
        {
					// Creates a new object of the same runtime type through a constructor taking
					// the original. If that type has no such constructor, Activator throws
					// MissingMethodException, and a null toCopy throws NullReferenceException.
					Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code }) : null;
						Type = toCopy.Type;
	Date = toCopy.Date;
	PageCount = toCopy.PageCount;
	PageNumber = toCopy.PageNumber;
	BinaryInfo = toCopy.BinaryInfo != null ? (MBinaryContentInfo)Activator.CreateInstance(toCopy.BinaryInfo.GetType(), new object[] { toCopy.BinaryInfo }) : null;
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
