using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// This message describes a CORE rendition request, that is a request to generate
    /// the pdf rendition of a file or to generate the thumbnail of a file (or
    /// a page of it).
    /// </summary>
    [Serializable]
    public class MRenditionRequestInfo : MRenditionRequestData
    {

        /// <summary>
        /// The code of the RENDITION_REQUEST container. This code is automatically
        /// calculated at insertion.
        /// </summary>
        [JsonProperty("code")]
        public MCode Code;

        /// <summary>
        /// Is the internal status of a rendition request. It can have the following
        /// values:
        /// 
        /// DUE:      The request to perform a rendition is due, it will be executed soon.
        ///           (Rendition Deamon writes this state).
        /// PENDING:  Pending indicates that the request is actually processing the
        ///           rendition of the related file (Rendition Deamon writes this state).
        /// ERROR:    An error has been encountered when processing the rendition
        ///           (Rendition Deamon writes this state).
        /// COMPLETED: Describe a completed rendition request, in this state the
        ///           entry could be destroyed after a predefined amount of time, (Rendition
        ///           Deamon writes this state).
        /// </summary>
        [JsonProperty("state")]
        public MState State;

        /// <summary>
        /// Is the internal saving date of a rendition request to be performed. This
        /// information is automatically set upon insertion of the related .
        /// </summary>
        [JsonProperty("creationDate")]
        public DateTime CreationDate;

        /// <summary>
        /// The rendition settings.
        /// </summary>
        [JsonProperty("renditionSettings")]
        public MCode RenditionSettings;

        /// <summary>
        /// The thumbnail settings, if the type is a Thumbnail request (Type = T)
        /// </summary>
        [JsonProperty("thumbnailSettings")]
        public MCode ThumbnailSettings;

        /// <summary>
        /// The starting date of this rendition request. This information is automatically
        /// set by the RenditionDeamon, when the request is actually taken for processing,
        /// it is set to the state PENDING.
        /// </summary>
        [JsonProperty("startDate")]
        public DateTime? StartDate;

        /// <summary>
        /// The error data of this rendition request. This information is automatically
        /// set by the RenditionDeamon, if an error occures during the processing.
        /// </summary>
        [JsonProperty("errorDate")]
        public DateTime? ErrorDate;

        /// <summary>
        /// The error message of this rendition request. This information is automatically
        /// set by the RenditionDeamon, if an error occures during the processing.
        /// </summary>
        [JsonProperty("errorText")]
        public String ErrorText;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public MRenditionRequestInfo() : base()
        {
            // Runs after the MRenditionRequestData constructor, which has already set Replace to
            // false.
            InitializeSpecificFields();
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">object to be copied</param>
        public MRenditionRequestInfo(MRenditionRequestInfo toCopy) : base(toCopy)
        {
            // The base copy constructor has already copied Object, Version, Priority, Type and
            // Replace. Here only this class's own fields are copied.
            Code = toCopy.Code == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            
            // State is cloned through its runtime type, so a specific state subclass is kept in
            // the copy.
            State = toCopy.State == null? 
                   null:(MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
            
            // These are value copies. The nullable dates stay null when the source's are null.
            CreationDate = toCopy.CreationDate;
            // The settings codes are cloned in the same way as the other codes. Null stays null.
            RenditionSettings = toCopy.RenditionSettings == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.RenditionSettings.GetType(), toCopy.RenditionSettings);
            
            ThumbnailSettings = toCopy.ThumbnailSettings == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.ThumbnailSettings.GetType(), toCopy.ThumbnailSettings);
            
            StartDate = toCopy.StartDate;
            ErrorDate = toCopy.ErrorDate;
            ErrorText = toCopy.ErrorText;
        }

        /// <summary>
        /// Resets the base request fields, including Replace, before this class's fields.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// This class has no defaults of its own. Code, State and the dates are left as null or as
        /// their language defaults.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
