using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MToken
    /// </summary>
    [Serializable()]
    public class MToken : IMessage
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MToken" />.
        /// </summary>
        public MToken()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MToken" />.
        /// </summary>
        public MToken(MToken toCopy)
        {
            // The copy constructor does not call InitializeSpecificFields, so every field comes
            // only from the source object. All members here are strings or nullable numbers, so
            // plain assignment gives an independent copy and later changes to one token never
            // reach the other.
            this.AccessToken = toCopy.AccessToken;
            this.ExpiresIn = toCopy.ExpiresIn;
            this.RefreshToken = toCopy.RefreshToken;
            this.RefreshExpiresIn = toCopy.RefreshExpiresIn;
            this.TokenType = toCopy.TokenType;
            this.NotBeforePolicy = toCopy.NotBeforePolicy;
            this.SessionState = toCopy.SessionState;
            this.Scope = toCopy.Scope;
            // The three Int64 dates are copied as they are. The copy does not recompute them from
            // ExpiresIn or RefreshExpiresIn, so a copied token keeps the original expiry moments
            // rather than restarting its lifetime.
            this.CreationDate = toCopy.CreationDate;
            this.ExpirationDate = toCopy.ExpirationDate;
            this.RefreshExpirationDate = toCopy.RefreshExpirationDate;
        }

        /// <summary>
        /// Initialize any internal field
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize fields
            InitializeSpecificFields();
        }

        /// <summary>
        /// This is empty for now. The constructor and Initialize both call it, so a default added
        /// here is applied in both places.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
        #region Properties
       /// <summary>
        /// The accessToken property
        /// </summary>
        [JsonProperty(PropertyName = "accessToken")]
        public string AccessToken;

        /// <summary>
        /// The expiresIn property
        /// </summary>
        [JsonProperty(PropertyName = "expiresIn")]
        public System.Int32? ExpiresIn;

        /// <summary>
        /// The refreshToken property
        /// </summary>
        [JsonProperty(PropertyName = "refreshToken")]
        public string RefreshToken;

        /// <summary>
        /// The refreshExpiresIn property
        /// </summary>
        [JsonProperty(PropertyName = "refreshExpiresIn")]
        public System.Int32? RefreshExpiresIn;

        /// <summary>
        /// The tokenType property
        /// </summary>
        [JsonProperty(PropertyName = "tokenType")]
        public string TokenType;

        /// <summary>
        /// The notBeforePolicy property
        /// </summary>
        [JsonProperty(PropertyName = "notBeforePolicy")]
        public System.Int32? NotBeforePolicy;

        /// <summary>
        /// The sessionState property
        /// </summary>
        [JsonProperty(PropertyName = "sessionState")]
        public string SessionState;

        /// <summary>
        /// The scope property
        /// </summary>
        [JsonProperty(PropertyName = "scope")]
        public string Scope;

        /// <summary>
        /// The creationDate property
        /// </summary>
        [JsonProperty(PropertyName = "creationDate")]
        public System.Int64? CreationDate;

        /// <summary>
        /// The expirationDate property
        /// </summary>
        [JsonProperty(PropertyName = "expirationDate")]
        public System.Int64? ExpirationDate;

        /// <summary>
        /// The refreshExpirationDate property
        /// </summary>
        [JsonProperty(PropertyName = "refreshExpirationDate")]
        public System.Int64? RefreshExpirationDate;

        #endregion
    }
}
