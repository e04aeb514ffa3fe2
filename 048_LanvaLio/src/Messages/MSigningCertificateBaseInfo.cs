/*
 * Describes a signing certificate by its code, localized labels and descriptions, and the
 * certificate's file name. Both lists start empty. The copy constructor clones the code through
 * its runtime type and builds new lists over the same label and description objects. Initialize
 * only runs the empty private hook, because there is no base message class to reset.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary> Base information about a signing certificate </summary>
    [Serializable]
    public class MSigningCertificateBaseInfo : IMessage
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSigningCertificateBaseInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSigningCertificateBaseInfo(MSigningCertificateBaseInfo toCopy)
        {
            // A null code stays null. A set code is rebuilt by the constructor of its runtime type
            // that takes the source code.
            if (toCopy.Code != null)
                Code = (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            // The lists are new but their elements are shared: reordering on the copy does not
            // affect the source, but editing a label does. A null source list makes the List
            // constructor throw.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            OriginalCertificateName = toCopy.OriginalCertificateName;
        }

        #endregion

        #region Public Properties

        /// <summary> Code </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary> Labels </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

        /// <summary> Descriptions </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

        /// <summary> Certificate filename </summary>
        [JsonProperty(PropertyName = "originalCertificateName")]
        public String OriginalCertificateName { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public virtual void Initialize()
        {

            InitializeSpecificFields();
        }

        #endregion

        #region Private Functions

        private void InitializeSpecificFields()
        {

        }

        #endregion
    }
}
