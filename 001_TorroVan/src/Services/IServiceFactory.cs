/*
 * Declares how callers obtain IService implementations for one connection and session, using plain
 * or cached getters, plus cache clearing and disconnect.
 */
using TorroVan.LowLevel;
using System;

namespace TorroVan.Services
{
    public interface IServiceFactory
    {
        Boolean IsConnected { get;}

        Connection Connection { get; }

        SessionInformation Session { get; }
        
        S GetService<S>() where S : IService;

        S GetCacheService<S>() where S : IService;

        S ClearCacheService<S>() where S : IService;
        
        void ClearAllCacheService();
        
        void Disconnect();
    }
}
