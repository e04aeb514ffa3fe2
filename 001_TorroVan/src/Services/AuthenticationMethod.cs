/*
 * Wraps the server's authentication-method routes as static calls that hand a route template, path
 * values and an optional body to the given Connection and return what it sends back. The main
 * configuration is read with GET and written with PUT on one shared route. Search yields codes,
 * and each code then addresses Load, Update and Delete.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;
using TorroVan.Types;

namespace TorroVan.Services
{
    namespace API
    {
        public class AuthenticationMethod
        {
            /// <summary>
            /// The private constructor stops instances from being created, so the class is used
            /// only through its static members.
            /// </summary>
            private AuthenticationMethod() { }

            public static MAuthenticationMethodConfigurationMain LoadMainConfiguration( Connection connection_ )
            {
                // Both name/value pairs are empty, so this GET sends no path values of its own and
                // no query.
                return connection_.SendGet<MAuthenticationMethodConfigurationMain>( "/database/code({database})/authenticationmethod/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveMainConfiguration(MAuthenticationMethodConfigurationMain configuration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/authenticationmethod/configuration", new string[0], new IMessage[0], configuration_);
            }

            public static IList<MCode> Search( Connection connection_ )
            {
                return connection_.SendGet<IList<MCode>>( "/database/code({database})/authenticationmethod", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static IList<MAuthenticationMethodConfigurationBase> Load(MCode authenticationmethod_, Connection connection_)
            {
                // One code loads a list of base configuration objects, not a single one, while
                // Update PUTs back a single such object to this same route.
                return connection_.SendGet<IList<MAuthenticationMethodConfigurationBase>>("/database/code({database})/authenticationmethod/code({authenticationmethod})", new string[] { "authenticationmethod" }, new IMessage[] { authenticationmethod_ }, new string[0], new IMessage[0]);
            }
            public static void Update(MCode authenticationmethod_, MAuthenticationMethodConfigurationBase authenticationMethod_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/authenticationmethod/code({authenticationmethod})", new string[] { "authenticationmethod" }, new IMessage[] { authenticationmethod_ }, authenticationMethod_);
            }

            public static void Delete(MCode authenticationmethod_, Connection connection_)
            {
                connection_.SendDelete<object>("/database/code({database})/authenticationmethod/code({authenticationmethod})", new string[] { "authenticationmethod" }, new IMessage[] { authenticationmethod_ });
            }
        }
    }
}
