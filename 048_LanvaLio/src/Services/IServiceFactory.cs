using LanvaLio.Connection;
using System.Runtime.CompilerServices;

namespace LanvaLio.Services
{
    /// <summary>
    /// Represents an interface for the Service Factory, used to create and cache instances of service interfaces.
    /// </summary>
    public interface IServiceFactory
    {
        /// <summary>
        /// Gets the connection that will be used when calling service methods.
        /// </summary>
        Connection.Connection Connection { get; }

        /// <summary>
        /// Gets an implementation of a specific service interface.
        /// </summary>
        /// 
        /// <typeparam name="TS">Interface of the service to work with.</typeparam>
        /// 
        /// <returns>A instance of <see cref="TS"/> for service calls.</returns>
        TS GetService<TS>() where TS : IService;

        /// <summary>
        /// Gets an implementation of a specific service interface.
        /// </summary>
        /// 
        /// <typeparam name="TS">Interface of the service to work with.</typeparam>
        /// 
        /// <param name="caching">If the instance is cached for future calls.</param>
        /// 
        /// <returns>A instance of <see cref="TS"/> for service calls.</returns>
        TS GetService<TS>(bool caching) where TS : IService;

        /// <summary>
        /// Clears the cache of a specific interface implementation.
        /// </summary>
        /// 
        /// <typeparam name="TS">Interface of the service you want to clear cache.</typeparam>
        /// 
        /// <returns>A new instance of <see cref="TS"/> is created and cached.</returns>
        TS ClearCacheService<TS>() where TS : IService;

        /// <summary>
        /// Clears the cache of all service interface implementations.
        /// </summary>
        void ClearAllCacheService();
    }
}
