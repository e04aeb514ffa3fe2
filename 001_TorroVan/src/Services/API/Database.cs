#pragma warning disable CA1707

namespace TorroVan.Services.API
{
    using TorroVan.LowLevel;
    using TorroVan.Messages;
    using System.Collections.Generic;

    /// <summary>
    /// Stateless facade: every member is static and takes the Connection to use as its last
    /// argument.
    /// </summary>
    public class Database
    {
        /// <summary>
        /// The private constructor blocks instantiation, so members can only be reached through the
        /// type name.
        /// </summary>
        private Database() {}

        /// <summary>
        /// Count, Search and SearchFullInfo send the same path and criteria and differ only in the
        /// format code (count, info or fullinfo) and the result type the reply is read as.
        /// </summary>
        public static TorroVan.Messages.MInteger Count( TorroVan.Messages.MDatabaseSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_ )
        {
            // Arguments to SendGet come in two pairs of parallel arrays matched by position. The
            // first pair names and supplies path values, and it is empty here because the path has
            // no placeholder. The second pair holds named extras: "format" goes with the MCode and
            // "criteria" with the caller's criteria.
            return connection_.SendGet<TorroVan.Messages.MInteger>(
                "/database",
                new string[0],
                new IMessage[0],
                new string[]{ "format", "criteria" },
                new TorroVan.LowLevel.IMessage[]{ new MCode( "count" ), criteria_ } );
        }

        public static System.Collections.Generic.IList<TorroVan.Messages.MDatabaseInfo> Search( TorroVan.Messages.MDatabaseSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_ )
        {
            // Same request shape as Count with format "info"; the reply is read as a list of
            // MDatabaseInfo rather than a single number.
            return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MDatabaseInfo>>(
                "/database",
                new string[0],
                new IMessage[0],
                new string[]{ "format", "criteria" },
                new TorroVan.LowLevel.IMessage[]{ new MCode( "info" ), criteria_ } );
        }

        public static System.Collections.Generic.IList<TorroVan.Messages.MDatabaseFullInfo> SearchFullInfo( TorroVan.Messages.MDatabaseSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_ )
        {
            // Format "fullinfo" asks for the list typed as MDatabaseFullInfo; the criteria object
            // is passed through unchanged.
            return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MDatabaseFullInfo>>(
                "/database",
                new string[0],
                new IMessage[0],
                new string[]{ "format", "criteria" },
                new TorroVan.LowLevel.IMessage[]{ new MCode( "fullinfo" ), criteria_ } );
        }

        public static TorroVan.Messages.MDatabaseInfo Load( TorroVan.Messages.MCode database_, TorroVan.LowLevel.Connection connection_ )
        {
            // The "database" name lines up with the {database} placeholder in the path, and
            // database_ at the same index supplies its value. The second pair is empty, so no
            // format or criteria is sent.
            return connection_.SendGet<TorroVan.Messages.MDatabaseInfo>(
                "/database/code({database})",
                new string[]{ "database" },
                new TorroVan.LowLevel.IMessage[]{ database_ },
                new string[0],
                new TorroVan.LowLevel.IMessage[0] );
        }

        public static TorroVan.Messages.MCode Register( TorroVan.Messages.MDatabaseCreateData data_, TorroVan.LowLevel.Connection connection_ )
        {
            // Register is the only POST here without a {database} segment. The returned MCode is
            // the handle that Load, Update and the other per-database calls take as database_.
            return connection_.SendPost<TorroVan.Messages.MCode>(
                "/database/register",
                new string[0],
                new TorroVan.LowLevel.IMessage[0],
                data_ );
        }

        public static System.Collections.Generic.IList<TorroVan.Messages.MString> GetScripts( TorroVan.LowLevel.Connection connection_ )
        {
            // GetScripts and GetTemplates take no arguments at all, so both parallel-array pairs
            // are empty.
            return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MString>>(
                "/database/script",
                new string[0],
                new TorroVan.LowLevel.IMessage[0],
                new string[0],
                new TorroVan.LowLevel.IMessage[0] );
        }

        public static System.Collections.Generic.IList<TorroVan.Messages.MString> GetTemplates( TorroVan.LowLevel.Connection connection_ )
        {
            return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MString>>(
                "/database/template",
                new string[0],
                new TorroVan.LowLevel.IMessage[0],
                new string[0],
                new TorroVan.LowLevel.IMessage[0] );
        }

        public static TorroVan.Messages.MInteger GetDatabaseVersion( TorroVan.Messages.MCode database_, TorroVan.LowLevel.Connection connection_ )
        {
            // Reads the database version as an MInteger, with a path shaped like Load's plus a
            // /version suffix.
            return connection_.SendGet<TorroVan.Messages.MInteger>(
                "/database/code({database})/version",
                new string[]{ "database" },
                new TorroVan.LowLevel.IMessage[]{ database_ },
                new string[0],
                new TorroVan.LowLevel.IMessage[0] );
        }

        public static void AddLanguage( TorroVan.Messages.MCode database_, TorroVan.Messages.MDatabaseLanguageToAdd languageToAdd_, TorroVan.LowLevel.Connection connection_ )
        {
            // SendPost takes one name/value pair for the path followed by a single message as the
            // body. The reply is requested as object and thrown away, so a caller only learns of
            // problems through whatever SendPost raises.
            connection_.SendPost<object>(
                "/database/code({database})/addlanguage",
                new string[]{ "database" },
                new TorroVan.LowLevel.IMessage[]{ database_ },
                languageToAdd_ );
        }

        public static void UpdateLanguage( TorroVan.Messages.MCode database_, TorroVan.Messages.MDatabaseLanguageToUpdate languageToUpdate_, TorroVan.LowLevel.Connection connection_ )
        {
            // Mirrors AddLanguage; only the path suffix and the body type
            // (MDatabaseLanguageToUpdate) differ.
            connection_.SendPost<object>(
                "/database/code({database})/updatelanguage",
                new string[]{ "database" },
                new TorroVan.LowLevel.IMessage[]{ database_ },
                languageToUpdate_ );
        }

        public static void DeleteLanguage( TorroVan.Messages.MCode database_, TorroVan.Messages.MDatabaseLanguage languageToDelete_, TorroVan.LowLevel.Connection connection_ )
        {
            // The body is a plain MDatabaseLanguage, which identifies the language to remove.
            connection_.SendPost<object>(
                "/database/code({database})/deletelanguage",
                new string[]{ "database" },
                new TorroVan.LowLevel.IMessage[]{ database_ },
                languageToDelete_ );
        }

        public static void Update( TorroVan.Messages.MCode database_, TorroVan.Messages.MDatabaseData data_, TorroVan.LowLevel.Connection connection_ )
        {
            // Posts to the same path that Load reads with GET, so the HTTP method alone separates
            // a read from a write of MDatabaseData.
            connection_.SendPost<object>(
                "/database/code({database})",
                new string[]{ "database" },
                new TorroVan.LowLevel.IMessage[]{ database_ },
                data_ );
        }

        public static void Install( TorroVan.Messages.MCode database_, TorroVan.Messages.MDatabaseConfigurationInstallOptions installOptions_, TorroVan.LowLevel.Connection connection_ )
        {
            // Sends the install options as the body to the install action of the chosen database.
            connection_.SendPost<object>(
                "/database/code({database})/install",
                new string[]{ "database" },
                new TorroVan.LowLevel.IMessage[]{ database_ },
                installOptions_ );
        }

        public static void Upgrade( TorroVan.Messages.MCode database_, TorroVan.LowLevel.Connection connection_ )
        {
            // Upgrade, Reactivate, Desactivate and Unregister pass null as the body; the action is
            // named only by the path suffix.
            connection_.SendPost<object>(
                "/database/code({database})/upgrade",
                new string[]{ "database" },
                new TorroVan.LowLevel.IMessage[]{ database_ },
                null );
        }

        public static void Reactivate( TorroVan.Messages.MCode database_, TorroVan.LowLevel.Connection connection_ )
        {
            // Same shape as Upgrade, aimed at the reactivate suffix.
            connection_.SendPost<object>(
                "/database/code({database})/reactivate",
                new string[]{ "database" },
                new TorroVan.LowLevel.IMessage[]{ database_ },
                null );
        }

        public static void Desactivate( TorroVan.Messages.MCode database_, TorroVan.LowLevel.Connection connection_ )
        {
            // The path suffix keeps the spelling "desactivate" exactly as written, and the method
            // name matches it.
            connection_.SendPost<object>(
                "/database/code({database})/desactivate",
                new string[]{ "database" },
                new TorroVan.LowLevel.IMessage[]{ database_ },
                null );
        }

        public static void Unregister( TorroVan.Messages.MCode database_, TorroVan.LowLevel.Connection connection_ )
        {
            // Same null-body POST as the three methods above; after this call the code is still
            // only a value held by the caller.
            connection_.SendPost<object>(
                "/database/code({database})/unregister",
                new string[]{ "database" },
                new TorroVan.LowLevel.IMessage[]{ database_ },
                null );
        }

        public static TorroVan.Messages.MLicenseInformation GetLicenseInformation( TorroVan.Messages.MCode database_, TorroVan.LowLevel.Connection connection_ )
        {
            // A GET on the license suffix whose reply is read as MLicenseInformation.
            return connection_.SendGet<TorroVan.Messages.MLicenseInformation>(
                "/database/code({database})/license",
                new string[]{ "database" },
                new TorroVan.LowLevel.IMessage[]{ database_ },
                new string[0],
                new TorroVan.LowLevel.IMessage[0] );
        }

        public static TorroVan.Messages.MLicenseRuntimeInformation GetLicenseRuntimeInformation( TorroVan.Messages.MCode database_, TorroVan.LowLevel.Connection connection_ )
        {
            // Differs from GetLicenseInformation only in the licenseruntime suffix and the
            // MLicenseRuntimeInformation result type.
            return connection_.SendGet<TorroVan.Messages.MLicenseRuntimeInformation>(
                "/database/code({database})/licenseruntime",
                new string[]{ "database" },
                new TorroVan.LowLevel.IMessage[]{ database_ },
                new string[0],
                new TorroVan.LowLevel.IMessage[0] );
        }
    }
}
