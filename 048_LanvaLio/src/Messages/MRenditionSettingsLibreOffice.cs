/*
 * Carries the PDF format choice for LibreOffice renditions, read and written as the JSON field
 * "pdfFormat". New instances and Initialize both get their value from InitializeSpecificFields,
 * while the copy constructor takes the source's value instead.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MRenditionSettingsLibreOffice : IMessage
    {
        /// <summary>
        /// LibreOffice PDF format.
        /// </summary>
        [JsonProperty(PropertyName = "pdfFormat")]
        public ELibreOfficePdfFormat PdfFormat { get; set; }

        public MRenditionSettingsLibreOffice()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copies the enum value directly and skips the default; a null toCopy throws
        /// NullReferenceException.
        /// </summary>
        public MRenditionSettingsLibreOffice(MRenditionSettingsLibreOffice toCopy)
        {
            PdfFormat = toCopy.PdfFormat;
        }

        #region IMessage Implementation

        /// <summary>
        /// Resets and initializes the fields in this class.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        #endregion

        private void InitializeSpecificFields()
        {
            PdfFormat = ELibreOfficePdfFormat.Pdf;
        }
    }
}
