/*
 * Both overloads build an HttpServiceFactory from the connection details and the sso flag. The
 * second also passes a timeout; the first leaves the timeout to that factory.
 */
using TorroVan.LowLevel;
using TorroVan.Services.Proprietary;

namespace TorroVan.Services
{
    public class APIFactory
    {
        public static IServiceFactory CreateFactoryFactory(ConnectionInformations informations, bool sso)
        {
            return new HttpServiceFactory(informations, sso);
        }

        public static IServiceFactory CreateFactoryFactory(ConnectionInformations informations, int timeout, bool sso)
        {
            return new HttpServiceFactory(informations, timeout, sso);
        }
    }
}
