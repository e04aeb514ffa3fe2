using System;
using Newtonsoft.Json;

namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MToken</code> provides details about a <code>user identity session</code>, which is represented by a token.
    ///</summary>
    ///
    ///<remarks>
    ///<para>
    ///The token contains a <code>AccessToken</code>, which is itself representation of the token of this user. When 
    ///the <code>AccessToken</code> has expired, one can request a new <code>AccessToken</code> with the 
    ///<code>IToken.Refresh()</code> method. The <code>RefreshToken</code> is the token that must be used when 
    ///this user tries to communicate with the platform. The <code>AccessToken</code> is more short lived for security.
    ///</para>
    ///</remarks>
    ///
    ///<seealso cref="ISessionAPI.Login()"/>
    ///<seealso cref="ITokenAPI.Get()"/>
    ///<seealso cref="ITokenAPI.Refresh()"/>
    [Serializable]
    public class MToken : TorroVan.LowLevel.IMessage {
        
        ///<summary>
        ///Property <code>AccessToken</code> provide the representation of the token related to the user's identity 
		/// with more short lived for security.
        ///</summary>
        ///
        ///<seealso cref="ITokenAPI.Refresh()"/>
        [JsonProperty(PropertyName = "accessToken")]
        public string AccessToken;

        ///<summary>
        ///Property <code>ExpiresIn</code> provides access to the expiration of the <code>AccessToken</code>.
        ///</summary>
        [JsonProperty(PropertyName = "expiresIn")]
        public int? ExpiresIn;
       
        ///<summary>
        ///Property <code>RefreshToken</code> provide the representation of the Refreshtoken related to the user's identity.
        ///</summary>
        [JsonProperty(PropertyName = "refreshToken")]
        public string RefreshToken;

        ///<summary>
        ///Property <code>RefreshExpiresIn</code> provides access to the expiration of the 
        /// <code>RefreshToken</code>.
        ///</summary>
        [JsonProperty(PropertyName = "refreshExpiresIn")]
        public int? RefreshExpiresIn;

        ///<summary>
        ///Property <code>TokenType</code> provides access to the type of the token.
        ///</summary>
        [JsonProperty(PropertyName = "tokenType")]
        public string TokenType;

        /// <summary>
        /// The numeric fields are nullable, so a value missing from the JSON stays null instead of
        /// becoming 0.
        /// </summary>
        [JsonProperty(PropertyName = "notBeforePolicy")]
        public int? NotBeforePolicy;

        [JsonProperty(PropertyName = "sessionState")]
        public string SessionState;

        ///<summary>
        ///Property <code>Scope</code> provides access to the authorization scope.
        ///</summary>
        [JsonProperty(PropertyName = "scope")]
        public string Scope;

        /// <summary>
        /// The three dates are stored as long numbers, not DateTime. Their unit and epoch are not
        /// defined in this class.
        /// </summary>
        [JsonProperty(PropertyName = "creationDate")]
        public long? CreationDate;

        [JsonProperty(PropertyName = "expirationDate")]
        public long? ExpirationDate;

        [JsonProperty(PropertyName = "refreshExpirationDate")]
        public long? RefreshExpirationDate;

        ///<summary>
        ///Class <code>MToken</code> provides details about a <code>user identity session</code>, which is represented by a token.
        ///</summary>
        ///
        ///<remarks>
        ///<para>
        ///The token contains a <code>AccessToken</code>, which is itself representation of the token of this user. When 
        ///the <code>AccessToken</code> has expired, one can request a new <code>AccessToken</code> with the 
        ///<code>IToken.Refresh()</code> method. The <code>RefreshToken</code> is the token that must be used when 
        ///this user tries to communicate with the platform. The <code>AccessToken</code> is more short lived for security.
        ///</para>
        ///</remarks>
        ///
        ///<seealso cref="ISessionAPI.Login()"/>
        ///<seealso cref="ITokenAPI.Get()"/>
        ///<seealso cref="ITokenAPI.Refresh()"/>
        public MToken() {
            InitializeSpecificFields();
        }

        ///<summary>
        ///Class <code>MToken</code> provides details about a <code>user identity session</code>, which is represented by a token.
        ///</summary>
        ///
        ///<remarks>
        ///<para>
        ///The token contains a <code>AccessToken</code>, which is itself representation of the token of this user. When 
        ///the <code>AccessToken</code> has expired, one can request a new <code>AccessToken</code> with the 
        ///<code>IToken.Refresh()</code> method. The <code>RefreshToken</code> is the token that must be used when 
        ///this user tries to communicate with the platform. The <code>AccessToken</code> is more short lived for security.
        ///</para>
        ///</remarks>
        ///
        ///<seealso cref="ISessionAPI.Login()"/>
        ///<seealso cref="ITokenAPI.Get()"/>
        ///<seealso cref="ITokenAPI.Refresh()"/>
        public MToken(MToken toCopy) {
            // This copies every field, including both token strings. The copy carries the same
            // credentials as the source.
            AccessToken = toCopy.AccessToken;
            ExpiresIn = toCopy.ExpiresIn;
            RefreshToken = toCopy.RefreshToken;
            RefreshExpiresIn = toCopy.RefreshExpiresIn;
            TokenType = toCopy.TokenType;
            NotBeforePolicy = toCopy.NotBeforePolicy;
            SessionState = toCopy.SessionState;
            Scope = toCopy.Scope;
            CreationDate = toCopy.CreationDate;
            ExpirationDate = toCopy.ExpirationDate;
            RefreshExpirationDate = toCopy.RefreshExpirationDate;
        }

        /// <summary>
        /// No field has a default, so a reset leaves the tokens as they are.
        /// </summary>
        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
