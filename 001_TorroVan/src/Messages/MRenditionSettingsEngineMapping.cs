/*
 * Maps one rendition engine, named by one of the ten ENGINENAME_ constants, to the file extensions
 * it handles. MRenditionSettingsData keeps a list of these as its EngineMappings. Neither field is
 * validated here, and EngineName gets no default.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public class MRenditionSettingsEngineMapping : IMessage
    {

        public static readonly String ENGINENAME_IDRS = "IDRS";

        public static readonly String ENGINENAME_MSOFFICE = "MSOffice";

        public static readonly String ENGINENAME_LIBREOFFICE = "LibreOffice";

        public static readonly String ENGINENAME_TESSERACT = "Tesseract";

        public static readonly String ENGINENAME_TEXT = "Text";

        public static readonly String ENGINENAME_HTML = "HTML";

        public static readonly String ENGINENAME_NEEVIA = "Neevia";

        public static readonly String ENGINENAME_EML = "EML";

        public static readonly String ENGINENAME_MSG = "MSG";

        public static readonly String ENGINENAME_IMG = "IMG";

        public static readonly String[] ALL_ENGINENAME = {
            ENGINENAME_IDRS, ENGINENAME_MSOFFICE, ENGINENAME_LIBREOFFICE, ENGINENAME_TESSERACT, ENGINENAME_TEXT, ENGINENAME_HTML, ENGINENAME_NEEVIA, ENGINENAME_EML, ENGINENAME_MSG, ENGINENAME_IMG 
        };


        [JsonProperty("engineName")]
        public String EngineName;

        /// <summary>
        /// Starts as an empty list rather than null, so callers can add extensions directly after
        /// construction.
        /// </summary>
        [JsonProperty("extensions")]
        public IList<String> Extensions = new List<String>();


        public MRenditionSettingsEngineMapping()
        {
            InitializeSpecificFields();
        }


        public MRenditionSettingsEngineMapping(MRenditionSettingsEngineMapping toCopy)
        {
            EngineName = toCopy.EngineName;
            // Builds a new list holding the same strings, so adding or removing extensions on the
            // copy leaves the source list unchanged. If the source list is null, the List
            // constructor throws ArgumentNullException.
            Extensions = new List<String>(toCopy.Extensions);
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
