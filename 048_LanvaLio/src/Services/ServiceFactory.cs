using LanvaLio.Connection;
using System;
using System.Collections.Generic;

namespace LanvaLio.Services
{
    /// <summary>
    /// Class managing the creation of all services
    /// </summary>
    public sealed class ServiceFactory : IServiceFactory
    {
        /// <summary>
        /// Dictionary of service instances
        /// </summary>
        private readonly IDictionary<string, object> serviceInstances = new Dictionary<string, object>();
        /// <summary>
        /// Dictionary of service instances with cache
        /// </summary>
        private readonly IDictionary<string, object> serviceWithCacheInstances = new Dictionary<string, object>();

        public ServiceFactory(Connection.Connection connection)
        {
            this.Connection = connection ?? throw new ArgumentNullException(nameof(connection));
        }

        /// <summary>
        ///     Get The used connection.
        /// </summary>
        /// <returns>the connection</returns>
        public Connection.Connection Connection { get; }

        /// <summary>
        ///     Gets the instance of a webservice given its <tt>TS</tt> interface. Instances are
        ///     cached by the ServiceFactory: this method can thus be called as many times as
        ///     needed. The caller is not expected to store instances in some other part of the
        ///     code.
        /// </summary>
        /// <typeparam name="TS">the type of service to retrieve</typeparam>
        /// <returns>the service instance</returns>
        public TS GetService<TS>() where TS : IService
        {
            return GetService<TS>(false);
        }
        /// <summary>
        ///     Gets the instance of a webservice given its <tt>TS</tt> interface. Instances are
        ///     cached by the ServiceFactory: this method can thus be called as many times as
        ///     needed. The caller is not expected to store instances in some other part of the
        ///     code.
        /// </summary>
        /// <typeparam name="TS">the type of service to retrieve</typeparam>
        /// <returns>the service instance</returns>
        public TS GetService<TS>(bool caching) where TS : IService
        {
            // The caching and non-caching instances are kept in separate dictionaries, so asking
            // for the same interface both ways returns two different objects.
            if (!caching)
            {
                return GetSimpleService<TS>();
            }
            return GetCacheService<TS>();
        }
        /// <summary>
        ///     Resets a service and return a fresh instance.
        /// </summary>
        /// <typeparam name="TS">the type of service to retrieve</typeparam>
        /// <returns>the service instance</returns>
        public TS ClearCacheService<TS>() where TS : IService
        {
            // Removing the entry under the lock and then calling GetCacheService means another
            // thread may build the fresh instance first; the caller still gets whichever instance
            // ends up stored.
            var typeS = typeof(TS);
            lock (serviceWithCacheInstances)
            {
                serviceWithCacheInstances.Remove(typeS.Name);
            }
            return GetCacheService<TS>();
        }
        public void ClearAllCacheService()
        {
            lock (serviceWithCacheInstances)
            {
                serviceWithCacheInstances.Clear();
            }
        }
        private static Type GetImplementationFromInterface(Type iface)
        {
            // Strips the leading character and the last seven characters of the interface name to
            // get the service stem, so an interface named "IFooService" yields "Foo". Names
            // shorter than eight characters make Substring or Remove throw.
            string serviceName = iface.Name.Substring(1).Remove(iface.Name.Length - 8);
            // The SDK implementation is preferred; the API implementation is used only when no SDK
            // type with that name exists in this assembly. If neither exists, the null type makes
            // Activator.CreateInstance throw.
            return (Type.GetType("LanvaLio.Services.Sdk." + serviceName + "SdkService") ?? Type.GetType("LanvaLio.Services.API." + serviceName + "Service"));
        }
        private static Type GetWithCacheImplementationFromInterface(Type iface)
        {
            string serviceName = iface.Name.Substring(1).Remove(iface.Name.Length - 8);
            // Returns null when no caching wrapper exists for this stem; GetCacheService then
            // falls back to the plain implementation.
            return Type.GetType("LanvaLio.Services.Cache." + serviceName + "ServiceWithCache");
        }

        /// <summary>
        ///     Gets the instance of a webservice given its <tt>TS</tt> interface. Instances are
        ///     cached by the ServiceFactory: this method can thus be called as many times as
        ///     needed. The caller is not expected to store instances in some other part of the
        ///     code.
        /// </summary>
        /// <typeparam name="TS">the type of service to retrieve</typeparam>
        /// <returns>the service instance</returns>
        private TS GetSimpleService<TS>() where TS : IService
        {
            var typeS = typeof(TS);
            object serviceInstance;
            lock (serviceInstances)
            {
                // Instances are keyed by the interface's simple name only, so two interfaces with
                // the same name in different namespaces would share one entry.
                if (serviceInstances.ContainsKey(typeS.Name))
                {
                    return (TS)serviceInstances[typeS.Name];
                }
                // The implementation must have a public constructor that accepts the connection,
                // otherwise Activator throws and nothing is stored, so a later call retries.
                serviceInstance = System.Activator.CreateInstance(GetImplementationFromInterface(typeS), Connection);
                serviceInstances.Add(typeS.Name, serviceInstance);
            }
            return (TS)serviceInstance;
        }

        /// <summary>
        ///     Gets the instance of a webservice given its <tt>TS</tt> interface. Instances are
        ///     cached by the ServiceFactory: this method can thus be called as many times as
        ///     needed. The caller is not expected to store instances in some other part of the
        ///     code.
        /// </summary>
        /// <typeparam name="TS">the type of service to retrieve</typeparam>
        /// <returns>the service instance</returns>
        private TS GetCacheService<TS>() where TS : IService
        {
            var typeS = typeof(TS);
            object serviceInstance;
            lock (serviceWithCacheInstances)
            {
                if (serviceWithCacheInstances.ContainsKey(typeS.Name))
                {
                    return (TS)serviceWithCacheInstances[typeS.Name];
                }
                // Creation happens inside the lock, so concurrent first calls for the same
                // interface build only one instance.
                var caheService = GetWithCacheImplementationFromInterface(typeS);
                if (caheService == null)
                {
                    serviceInstance = System.Activator.CreateInstance(GetImplementationFromInterface(typeS), Connection);
                }
                else
                {
                    // The wrapper receives a freshly built plain service, not the one held in the
                    // non-caching dictionary, so the two dictionaries never share instances.
                    serviceInstance = System.Activator.CreateInstance(caheService,
                        System.Activator.CreateInstance(GetImplementationFromInterface(typeS), Connection));
                }

                serviceWithCacheInstances.Add(typeS.Name, serviceInstance);
            }
            return (TS)serviceInstance;
        }
    }
}
