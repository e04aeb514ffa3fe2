/*
 * Holds what a client sends to log in: a user code, a password, a database code, a two-letter
 * language from the LANGUAGE_ list, and a code for the user acted for. The language codes and
 * their ALL_LANGUAGE order are the same fourteen as in MLocalizedItem. The copy constructor clones
 * the three MCode fields through their runtime types and shares the two strings, which cannot
 * change.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    [Serializable]
    public class MLogin : IMessage
    {
        /// <summary>
        /// The possible values for the property Language.
        /// </summary>
        public static readonly string LANGUAGE_ENGLISH = "EN";
        public static readonly string LANGUAGE_FRENCH = "FR";
        public static readonly string LANGUAGE_DUTCH = "NL";
        public static readonly string LANGUAGE_GERMAN = "DE";
        public static readonly string LANGUAGE_SPANISH = "ES";
        public static readonly string LANGUAGE_ITALIAN = "IT";
        public static readonly string LANGUAGE_PORTUGUESE = "PT";
        public static readonly string LANGUAGE_FINNISH = "FI";
        public static readonly string LANGUAGE_SWEDISH = "SV";
        public static readonly string LANGUAGE_DANISH = "DA";
        public static readonly string LANGUAGE_NORWEGIAN = "NO";
        public static readonly string LANGUAGE_RUSSIAN = "RU";
        public static readonly string LANGUAGE_JAPANESE = "JA";
        public static readonly string LANGUAGE_ARABIC = "AR";
        /// <summary>
        /// The possible values for the property Language as a collection.
        /// </summary>
        public static readonly string[] ALL_LANGUAGE = 
            new string[] {
                LANGUAGE_ENGLISH,
      LANGUAGE_FRENCH,
      LANGUAGE_DUTCH,
      LANGUAGE_GERMAN,
      LANGUAGE_SPANISH,
      LANGUAGE_ITALIAN,
      LANGUAGE_PORTUGUESE,
      LANGUAGE_FINNISH,
      LANGUAGE_SWEDISH,
      LANGUAGE_DANISH,
      LANGUAGE_NORWEGIAN,
      LANGUAGE_RUSSIAN,
      LANGUAGE_JAPANESE,
      LANGUAGE_ARABIC
            };
        /// <summary>
        /// Instantiates the object MLogin with default values.
        /// </summary>
        public MLogin()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLogin.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLogin(MLogin toCopy)
        {
            // Activator.CreateInstance calls the runtime type's constructor that accepts the
            // source, so the copy has its own User, Database and OnBehalfOf objects of the same
            // subclass. A null field stays null.
            this.User = toCopy.User == null ? null : (MCode)System.Activator.CreateInstance(toCopy.User.GetType(), toCopy.User);
            // The string reference is shared rather than duplicated. Because strings are
            // immutable, a later change to Password on either object only rebinds that object's
            // field.
            this.Password = toCopy.Password;
            this.Database = toCopy.Database == null ? null : (MCode)System.Activator.CreateInstance(toCopy.Database.GetType(), toCopy.Database);
            this.Language = toCopy.Language;
            this.OnBehalfOf = toCopy.OnBehalfOf == null ? null : (MCode)System.Activator.CreateInstance(toCopy.OnBehalfOf.GetType(), toCopy.OnBehalfOf);
        }
        [JsonProperty(PropertyName = "user")]
        public MCode User;
        [JsonProperty(PropertyName = "password")]
        public String Password;

        [JsonProperty(PropertyName = "database")]
        public MCode Database;
        /// <summary>
        /// Nothing here checks Language against ALL_LANGUAGE, so any string, including null, is
        /// stored and serialized as given.
        /// </summary>
        [JsonProperty(PropertyName = "language")]
        public string Language;

        [JsonProperty(PropertyName = "onBehalfOf")]
        public MCode OnBehalfOf;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
