using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserInfo
    /// </summary>
    [Serializable()]
    public class MUserInfo : MUserBaseInfo
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserInfo" />.
        /// </summary>
        public MUserInfo()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserInfo" />.
        /// </summary>
        public MUserInfo(MUserInfo toCopy)
            : base(toCopy)
        {
            // Data is cloned by its runtime type, so a create-data subclass keeps its Code. Null
            // stays null.
            this.Data = toCopy.Data != null ? (MUserUpdateData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data) : null;
            // A nullable DateTime is a value type, so this is a full copy, and null means no
            // expiry date is set.
            this.PasswordExpirationDate = toCopy.PasswordExpirationDate;
            // This is a shallow list copy that shares the certificate items. A null source list
            // throws ArgumentNullException.
            this.SigningCertificates = new List<MUserSigningCertificateBaseInfo>(toCopy.SigningCertificates);
        }

        /// <summary>
        /// Initialize any internal field, also calling the parents Initialize method
        /// </summary>
        public override void Initialize()
        {
            // Initialize base class fields
            base.Initialize();
            // Initialize fields
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #region Properties
       /// <summary>
        /// The data property
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public MUserUpdateData Data;

        /// <summary>
        /// The passwordExpirationDate property
        /// </summary>
        [JsonProperty(PropertyName = "passwordExpirationDate")]
        public System.Nullable<System.DateTime> PasswordExpirationDate;

        /// <summary>
        /// The signingCertificates property
        /// </summary>
        [JsonProperty(PropertyName = "signingCertificates")]
        public IList<MUserSigningCertificateBaseInfo> SigningCertificates = new List<MUserSigningCertificateBaseInfo>();

        #endregion
    }
}
