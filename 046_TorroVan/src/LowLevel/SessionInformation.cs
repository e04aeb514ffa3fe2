/*
 * Keeps the state of one session: login mode, login and password text, on-behalf-of code, UI and
 * data languages with their culture, user and database details, client address, timestamps and
 * status. Equals and GetHashCode use only the database code, login, password text, on-behalf-of
 * code and UI language, so sessions with the same credentials compare equal whatever their times
 * or status. setLanguage derives the locale and data language from the database's language list,
 * so databaseInfo must be set before it runs.
 */
using System;
using System.Globalization;
using System.Net;
using TorroVan.API.TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Tools;


namespace TorroVan.LowLevel
{
    public class SessionInformation
    {
        /// <summary>
        /// Values for mode. The internal constructor leaves mode at 0, which matches none of them.
        /// </summary>
        public static readonly int NORMAL_LOGIN = 1;
        public static readonly int TRUST_LOGIN = 2;
        public static readonly int DBSA_LOGIN = 3;
        public static readonly int TICKET_LOGIN = 4;
        public static readonly int TOKEN_LOGIN = 5;

        /// <summary>
        /// Values for status. The internal and main constructors start at STATUS_IDLE; the copy
        /// constructor keeps the old value.
        /// </summary>
        public static readonly int STATUS_IDLE = 0;
        public static readonly int STATUS_PROCESSING = 1;

        private int mode;
        private string login;
        private string passwordRSA;
        private string onBehalfOf;
        private string language;
        private string dataLanguage;
        private CultureInfo locale;
        private MUserInfo userInfo;
        private MDatabaseInfo databaseInfo;
        private IPAddress clientAdress;
        private long creationTime;
        private long lastRequestTime;
        private int status;

        public SessionTokens Tokens { get; set; }

        /// <summary>
        /// Creates an anonymous session: login stays null, so IsAnonymous is true. language is "EN"
        /// with en-US culture, while dataLanguage stays null.
        /// </summary>
        internal SessionInformation()
        {
            databaseInfo = null;
            login = null;
            passwordRSA = null;
            onBehalfOf = null;
            language = "EN";
            locale = CultureInfo.GetCultureInfo("en-US");
            clientAdress = null;
            creationTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            lastRequestTime = creationTime;
            status = STATUS_IDLE;
        }

        /// <summary>
        /// Copies every field, building new MUserInfo and MDatabaseInfo objects from the old ones
        /// when they are present. Tokens is not copied, so it starts null.
        /// </summary>
        public SessionInformation(SessionInformation old)
        {
            mode = old.mode;
            login = old.login;
            passwordRSA = old.passwordRSA;
            onBehalfOf = old.onBehalfOf;
            language = old.language;
            dataLanguage = old.dataLanguage;
            locale = old.locale;
            if (old.userInfo != null)
            {
                userInfo = new MUserInfo(old.userInfo);
            }
            if (old.databaseInfo != null)
            {
                databaseInfo = new MDatabaseInfo(old.databaseInfo);
            }
            clientAdress = old.clientAdress;
            creationTime = old.creationTime;
            lastRequestTime = old.lastRequestTime;
            status = old.status;
        }

        public SessionInformation(int mode, MDatabaseInfo databaseInfo, string login, string password, string onBehalfOf, string language)
        {
            this.mode = mode;
            this.databaseInfo = databaseInfo;
            this.login = login;
            this.passwordRSA = password;
            this.onBehalfOf = onBehalfOf;
            clientAdress = null;
            // Runs after databaseInfo is assigned because setLanguage reads it to choose the
            // default language and the data language.
            setLanguage(language);
            creationTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            lastRequestTime = creationTime;
            status = STATUS_IDLE;
        }

        public bool IsAnonymous()
        {
            return login == null;
        }

        /// <summary>
        /// True only for a logged-in session with no database details whose login equals the
        /// reserved system administrator code, compared case-sensitively.
        /// </summary>
        public bool isLoggedOnAdminDatabase()
        {
            if (IsAnonymous())
            {
                return false;
            }
            if (databaseInfo != null)
            {
                return false;
            }
            return ReservedObjects.RESERVED_USER_DATABASES_SYSTEM_ADMINISTRATOR.Code.Equals(login);
        }

        /// <summary>
        /// Ignores mode, dataLanguage, locale, user info, client address, times, status and Tokens.
        /// Two sessions without database details match on the string fields alone.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o == null)
            {
                return false;
            }
            if (!o.GetType().Equals(this.GetType()))
            {
                return false;
            }
            SessionInformation compareInfo = (SessionInformation)o;
            bool comparedb = true;
            if (databaseInfo == null && compareInfo.databaseInfo != null)
            {
                return false;
            }
            if (databaseInfo != null && compareInfo.databaseInfo == null)
            {
                return false;
            }
            if (databaseInfo != null && compareInfo.databaseInfo != null)
            {
                // Database codes are compared with MCode.Equals, while GetHashCode hashes the
                // inner Code string.
                comparedb = databaseInfo.Code.Equals(compareInfo.databaseInfo.Code);
            }
            return comparedb &&
                EqualsString(login, compareInfo.login) &&
                EqualsString(passwordRSA, compareInfo.passwordRSA) &&
                EqualsString(onBehalfOf, compareInfo.onBehalfOf) &&
                EqualsString(language, compareInfo.language);
        }

        public override int GetHashCode()
        {
            // XOR of null-safe string hashes; a missing database or a null code contributes 0.
            return (databaseInfo != null && databaseInfo.Code != null ? GetStringHashCode(databaseInfo.Code.Code) : 0) ^
                GetStringHashCode(login) ^
                GetStringHashCode(passwordRSA) ^
                GetStringHashCode(onBehalfOf) ^
                GetStringHashCode(language);
        }

        private int GetStringHashCode(string s)
        {
            if (s == null)
            {
                return 0;
            }
            else
            {
                return s.GetHashCode();
            }
        }

        private bool EqualsString(string s1, string s2)
        {
            if (s1 == null)
            {
                return s2 == null;
            }
            else
            {
                return s1.Equals(s2);
            }
        }

        public string getUILanguage()
        {
            return language;
        }

        public string getDataLanguage()
        {
            return dataLanguage;
        }

        /// <summary>
        /// A null language falls back to the database's first language, or to English when there
        /// are no database details. new CultureInfo throws CultureNotFoundException for a name it
        /// does not know. The data language is the UI language when the database lists it
        /// (case-sensitive match), otherwise the database's first language. For example, database
        /// languages FR and EN with "DE" give UI "DE" and data "FR". With database details present,
        /// Languages must hold at least one entry.
        /// </summary>
        public void setLanguage(string language)
        {
            if (language == null)
            {
                if (databaseInfo != null)
                {
                    this.language = databaseInfo.Languages[0].Language;
                }
                else
                {
                    this.language = MLocalizedItem.LANGUAGE_ENGLISH;
                }
            }
            else
            {
                this.language = language;
            }
            locale = new CultureInfo(this.language);
            dataLanguage = this.language;
            if (databaseInfo != null)
            {
                bool exists = false;
                foreach (MDatabaseLanguage ll in databaseInfo.Languages)
                {
                    if (this.language.Equals(ll.Language))
                    {
                        dataLanguage = this.language;
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    dataLanguage = databaseInfo.Languages[0].Language;
                }
            }
        }

        public string getLogin()
        {
            return login;
        }

        public string getPasswordRSA()
        {
            return passwordRSA;
        }

        public string getOnBehalfOf()
        {
            return onBehalfOf;
        }

        public void setOnBehalfOf(string onBehalfOf)
        {
            this.onBehalfOf = onBehalfOf;
        }

        /// <summary>
        /// The ticket replaces the password text, so getPasswordRSA returns it afterwards and it
        /// takes part in Equals and GetHashCode.
        /// </summary>
        public void setTicket(string ticket)
        {
            passwordRSA = ticket;
        }

        public CultureInfo getLocale()
        {
            return locale;
        }

        public int getMode()
        {
            return mode;
        }

        public void setMode(int mode)
        {
            this.mode = mode;
        }

        public MUserInfo getUserInfo()
        {
            return userInfo;
        }

        public void setUserInfo(MUserInfo userInfo)
        {
            this.userInfo = userInfo;
        }

        public MDatabaseInfo getDatabaseInfo()
        {
            return databaseInfo;
        }

        /// <summary>
        /// Null when the session has no database details, otherwise the inner code string.
        /// </summary>
        public String getDatabaseName()
        {
            if (databaseInfo == null)
            {
                return null;
            }
            else
            {
                return databaseInfo.Code.Code;
            }
        }

        public IPAddress getClientAdress()
        {
            return clientAdress;
        }

        public void setClientAdress(IPAddress clientAdress)
        {
            this.clientAdress = clientAdress;
        }

        /// <summary>
        /// Milliseconds since the Unix epoch in UTC, taken at construction.
        /// </summary>
        public long getCreationTime()
        {
            return creationTime;
        }

        /// <summary>
        /// Starts equal to creationTime.
        /// </summary>
        public long getLastRequestTime()
        {
            return lastRequestTime;
        }
    }
}
