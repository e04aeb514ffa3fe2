using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// This message descibes a CORE rendition request, that is a request to generate
    /// the pdf rendition of a file or to generate the thumbnail of a file (or
    /// a page of it).
    /// </summary>
    [Serializable]
    public class MRenditionRequestData : IMessage
    {

        /// <summary>
        /// These are the type codes written into Type. ALL_TYPE lists the valid ones.
        /// </summary>
        public static readonly String TYPE_PDF = "P";

        public static readonly String TYPE_THUMBNAILS = "T";

        public static readonly String[] ALL_TYPE = {
            TYPE_PDF, TYPE_THUMBNAILS
        };


        /// <summary>
        /// The code of the Object this Rendition/Thumbnails refers to.
        /// </summary>
        [JsonProperty("object")]
        public MCode Object;

        /// <summary>
        /// The code of the Version this Rendition/Thumbnails refers to.
        /// </summary>
        [JsonProperty("version")]
        public MCode Version;

        /// <summary>
        /// Is an incremental priority value of when (low values) a request has to be
        /// executed, procressed after higher values.
        /// </summary>
        [JsonProperty("priority")]
        public int Priority;

        /// <summary>
        /// Is the type of the generation to be requested. It admit the following values:
        /// 
        /// P: Pdf
        /// T: Thumbnails
        /// </summary>
        [JsonProperty("type")]
        public String Type;

        /// <summary>
        /// Replace defaults to false.
        /// </summary>
        [JsonProperty("replace")]
        public bool Replace;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public MRenditionRequestData()
        {
            // Sets Replace to false. Type stays null and Priority stays 0 until they are assigned.
            InitializeSpecificFields();
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">object to be copied</param>
        public MRenditionRequestData(MRenditionRequestData toCopy)
        {
            // Object and Version are cloned through the copy constructor of their runtime type, so
            // the copy does not share code instances with the source. Null stays null.
            Object = toCopy.Object == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object);
            
            Version = toCopy.Version == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version);
            
            Priority = toCopy.Priority;
            Type = toCopy.Type;
            Replace = toCopy.Replace;
        }

        /// <summary>
        /// Resetting restores only Replace. The other fields keep their current values.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // This makes the default explicit, so that Initialize() resets a value that was set
            // earlier.
            Replace = false;
        }
    }
}
