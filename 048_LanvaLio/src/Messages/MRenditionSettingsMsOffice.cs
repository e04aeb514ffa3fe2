/*
 * Carries the PDF format choice for Microsoft Office renditions as the JSON field "pdfFormat", in
 * the same shape as the LibreOffice settings but with its own enum.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MRenditionSettingsMsOffice : IMessage
    {
        /// <summary>
        /// Microsoft Office PDF format.
        /// </summary>
        [JsonProperty(PropertyName = "pdfFormat")]
        public EMsOfficePdfFormat PdfFormat { get; set; }

        public MRenditionSettingsMsOffice()
        {
            InitializeSpecificFields();
        }

        public MRenditionSettingsMsOffice(MRenditionSettingsMsOffice toCopy)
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

        /// <summary>
        /// Shared by the constructor and Initialize, so the one default lives here and calling
        /// Initialize on a used instance puts PdfFormat back to Pdf.
        /// </summary>
        private void InitializeSpecificFields()
        {
            PdfFormat = EMsOfficePdfFormat.Pdf;
        }
    }
}
