using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define mail containing a plain text body
    /// </summary>
    [Serializable]
    public class MTextMail : MMail
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MTextMail() : base()
        {
            // Base constructor runs first, so mail defaults are set before this class's own.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MTextMail(MTextMail toCopy) : base(toCopy)
        {
            // Base copy constructor has already copied the shared mail fields.
            this.Body = toCopy.Body;
        }

        /// <summary>
        /// Mail body as text
        /// </summary>
        [JsonProperty(PropertyName = "body")]
        public string Body { get; set; }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public override void Initialize()
        {
            // Base reset first, then this class's fields, so subclass values win.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize proper fields
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
