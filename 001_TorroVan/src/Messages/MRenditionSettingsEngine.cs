/*
 * Names one rendition engine by a string code. The ten accepted codes are the ENGINE_ constants,
 * which ALL_ENGINE gathers in declaration order.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public class MRenditionSettingsEngine : IMessage
    {

        public static readonly String ENGINE_IDRS = "IDRS";

        public static readonly String ENGINE_MSOFFICE = "MSOffice";

        public static readonly String ENGINE_LIBREOFFICE = "LibreOffice";

        public static readonly String ENGINE_TESSERACT = "Tesseract";

        public static readonly String ENGINE_TEXT = "Text";

        public static readonly String ENGINE_HTML = "HTML";

        public static readonly String ENGINE_NEEVIA = "Neevia";

        public static readonly String ENGINE_EML = "EML";

        public static readonly String ENGINE_MSG = "MSG";

        public static readonly String ENGINE_IMG = "IMG";

        /// <summary>
        /// Holds the same ten strings as MRenditionSettingsEngineMapping.ALL_ENGINENAME. A new
        /// engine needs its own constant and an entry here, or ALL_ENGINE will not list it.
        /// </summary>
        public static readonly String[] ALL_ENGINE = {
            ENGINE_IDRS, ENGINE_MSOFFICE, ENGINE_LIBREOFFICE, ENGINE_TESSERACT, ENGINE_TEXT, ENGINE_HTML, ENGINE_NEEVIA, ENGINE_EML, ENGINE_MSG, ENGINE_IMG 
        };


        /// <summary>
        /// No default is set: Engine is null after the default constructor, Initialize leaves it
        /// untouched, and nothing here checks it against ALL_ENGINE.
        /// </summary>
        [JsonProperty("engine")]
        public String Engine;


        public MRenditionSettingsEngine()
        {
            InitializeSpecificFields();
        }


        public MRenditionSettingsEngine(MRenditionSettingsEngine toCopy)
        {
            Engine = toCopy.Engine;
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
