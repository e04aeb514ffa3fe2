/*
 * Services are handed out by type, either fresh or from a cache. The cache can be cleared for one
 * type or all at once, next to the connection and session state.
 */
using TorroVan.LowLevel;

namespace TorroVan.Services
{
    public interface IServiceFactory
    {
        bool IsConnected { get; }
        Connection Connection { get;}
        SessionInformation Session { get;}

        S GetService<S>() where S : IService;

        S GetCacheService<S>() where S : IService;
        S ClearCacheService<S>() where S : IService;
        void ClearAllCacheService();

        void Disconnect();
    }
}
