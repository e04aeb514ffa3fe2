using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Basic information about a saved signature </summary>
    [Serializable]
    public class MSignatureBaseData : IMessage
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSignatureBaseData()
        {
            // Root of the signature message hierarchy. The nullable enums start as null.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSignatureBaseData(MSignatureBaseData toCopy)
        {
            // Each code is rebuilt through its runtime type's copy constructor. Null fields stay
            // null.
            if (toCopy.Provider != null)
                Provider = (MCode) Activator.CreateInstance(toCopy.Provider.GetType(), toCopy.Provider);
            if (toCopy.Object != null)
                Object = (MCode) Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object);
            if (toCopy.Version != null)
                Version = (MCode) Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version);
            if (toCopy.Rendition != null)
                Rendition = (MCode) Activator.CreateInstance(toCopy.Rendition.GetType(), toCopy.Rendition);
            if (toCopy.User != null)
                User = (MCode) Activator.CreateInstance(toCopy.User.GetType(), toCopy.User);
            // Strings and enums are copied by value. A null Level or TokenType stays null.
            Signer = toCopy.Signer;
            Format = toCopy.Format;
            Level = toCopy.Level;
            // The algorithm name is copied as is and is not checked against the listed names.
            DigestAlgorithm = toCopy.DigestAlgorithm;
            TokenType = toCopy.TokenType;
        }

        #endregion
        
        #region Public Properties

        /// <summary> System used for signing </summary>
        [JsonProperty(PropertyName = "provider")]
        public MCode Provider { get; set; }

        /// <summary> ID of the signed object </summary>
        [JsonProperty(PropertyName = "object")]
        public MCode Object { get; set; }

        /// <summary> ID of the signed version </summary>
        [JsonProperty(PropertyName = "version")]
        public MCode Version { get; set; }

        /// <summary> ID of the signed rendition </summary>
        [JsonProperty(PropertyName = "rendition")]
        public MCode Rendition { get; set; }

        /// <summary> User being signed in </summary>
        [JsonProperty(PropertyName = "user")]
        public MCode User { get; set; }

        /// <summary> Signer name </summary>
        [JsonProperty(PropertyName = "signer")]
        public String Signer { get; set; }

        /// <summary> Format </summary>
        [JsonProperty(PropertyName = "format")]
        public ESignatureFormat Format { get; set; }

        /// <summary> Level </summary>
        [JsonProperty(PropertyName = "level")]
        public ESignatureLevel? Level { get; set; }

        /// <summary> Digest algorithm. Can be MD5, SHA1, SHA224, SHA256, SHA384, SHA512 </summary>
        [JsonProperty(PropertyName = "digestAlgorithm")]
        public String DigestAlgorithm { get; set; }

        /// <summary> Signature token type used for remote signing </summary>
        [JsonProperty(PropertyName = "tokenType")]
        public ESignatureTokenType? TokenType { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public virtual void Initialize()
        {

            // Nothing here resets existing values. It only reruns the empty hook.
            InitializeSpecificFields();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Nothing to set at this level.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }

        #endregion
    }
}
