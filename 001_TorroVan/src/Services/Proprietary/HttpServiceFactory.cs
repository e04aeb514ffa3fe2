/*
 * Creates and caches service implementations bound to one web Connection, logging in from the
 * constructor when full credentials are present. GetService maps an interface to the Proprietary
 * class named after it and keeps one instance per interface. GetCacheService keeps a second map
 * and wraps that instance in a Cache Presentation class when one exists. Disconnect closes the
 * connection and empties only the second map.
 */
using TorroVan.LowLevel;
using TorroVan.Services.Cache;
using System;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    internal class HttpServiceFactory : IServiceFactory
    {
        /// <summary>
        /// True only after a constructor's login call returned, and false again once Disconnect
        /// runs; Session and Connection return null while it is false.
        /// </summary>
        public bool IsConnected { get; private set; }

        /// <summary>
        /// Services from GetService, keyed by the interface's simple Type.Name; entries are added
        /// but never removed, even by Disconnect.
        /// </summary>
        private IDictionary<string, object> instances;

        /// <summary>
        /// Services from GetCacheService under the same key scheme; ClearCacheService and
        /// ClearAllCacheService remove entries so that later calls build fresh instances.
        /// </summary>
        private IDictionary<string, object> instancesCache; 

        private Connection connection;

        public TorroVan.LowLevel.SessionInformation Session
        {
            get
            {
                if(!this.IsConnected)
                {
                    return null;
                }

                return connection.GetSessionInformation();
            }
        }

        public TorroVan.LowLevel.Connection Connection
        {
            get
            {
                if (!this.IsConnected)
                {
                    return null;
                }

                return connection;
            }
        }

        public HttpServiceFactory(ConnectionInformations informations, bool sso)
        {
            this.instances = new Dictionary<string, object>();

            this.instancesCache = new Dictionary<string, object>();

            this.connection = CreateConnection(informations, sso);

            // A login happens only if Login, Password, DataBase and Language are all non-null, and
            // OnBehalfOf is passed unchecked. If any of the four is missing, the factory stays
            // unconnected.
            if (informations.Login != null && informations.Password != null && informations.DataBase != null && informations.Language != null)
            {
                // sso takes precedence over Trusted: with sso true the ticket login is used
                // whatever Trusted holds.
                if (sso)
                    connection.LoginFromTicket(informations.DataBase, informations.Login, informations.Password, informations.OnBehalfOf, informations.Language);
                else if (informations.Trusted)
                    connection.LoginFromTrustee(informations.DataBase, informations.Login, informations.Password, informations.OnBehalfOf, informations.Language);
                else
                    connection.LoginWithFullCredentials(informations.DataBase, informations.Login, informations.Password, informations.OnBehalfOf, informations.Language);

                this.IsConnected = true;
            }
            else
                this.IsConnected = false;
        }

        public HttpServiceFactory(ConnectionInformations informations, int timeout, bool sso)
        {
            this.instances = new Dictionary<string, object>();

            this.instancesCache = new Dictionary<string, object>();

            this.connection = CreateConnection(informations, timeout, sso);

            if (informations.Login != null && informations.Password != null && informations.DataBase != null && informations.Language != null)
            {
                if (sso)
                    connection.LoginFromTicket(informations.DataBase, informations.Login, informations.Password, informations.OnBehalfOf, informations.Language);
                else if (informations.Trusted)
                    connection.LoginFromTrustee(informations.DataBase, informations.Login, informations.Password, informations.OnBehalfOf, informations.Language);
                else
                    connection.LoginWithFullCredentials(informations.DataBase, informations.Login, informations.Password, informations.OnBehalfOf, informations.Language);

                this.IsConnected = true;
            }
            else
                this.IsConnected = false;
        }

        public void Disconnect()
        {
            // Clearing the flag first makes Session and Connection return null from here on.
            // Because connection becomes null, this can run only once per factory.
            this.IsConnected = false;
            connection.Close();
            connection = null;
            this.ClearAllCacheService();
        }

        /// <summary>
        /// Example: for IDelegationService the first call builds DelegationProprietaryService with
        /// the connection and stores it under "IDelegationService"; later calls return that same
        /// object.
        /// </summary>
        public S GetService<S>() where S : IService
        {
            Type type = typeof(S);

            if (this.instances.ContainsKey(type.Name))
                return (S)this.instances[type.Name];

            object oInstance;

            // ISecurityService is built by hand as PresentationSecurityService from four other
            // services, each fetched through GetService so they are created and stored first if
            // needed.
            if (type.Name == "ISecurityService")
                oInstance = new PresentationSecurityService(connection, this.GetService<IAccessControlListService>(), this.GetService<IUserGroupService>(), this.GetService<IUserService>(), this.GetService<IDCObjectTypeService>());
            else
                oInstance = Activator.CreateInstance(HttpServiceFactory.GetImplementationFromInterface(type), new object[] { connection });

            this.instances.Add(type.Name, oInstance);

            return (S)oInstance;
        }

        public S GetCacheService<S>() where S : IService
        {
            Type type = typeof(S);

            if (this.instancesCache.ContainsKey(type.Name))
                return (S)this.instancesCache[type.Name];

            object oInstance; 

            // Built as in GetService, with its four dependencies taken from the instances map
            // rather than from this one.
            if (type.Name == "ISecurityService")
                oInstance = new PresentationSecurityService(connection, this.GetService<IAccessControlListService>(), this.GetService<IUserGroupService>(), this.GetService<IUserService>(), this.GetService<IDCObjectTypeService>());
            else
            {
                // Example: for IDelegationService this looks up
                // TorroVan.Services.Cache.PresentationDelegationService. If that type exists, it
                // is constructed around a new DelegationProprietaryService; otherwise the
                // proprietary class is used directly.
                var presentation = GetPresentationImplementationFromInterface(type);

                if (presentation == null)
                    oInstance = Activator.CreateInstance(HttpServiceFactory.GetImplementationFromInterface(type), new object[] { connection });
                else
                    oInstance = Activator.CreateInstance(presentation, new object[] { Activator.CreateInstance(HttpServiceFactory.GetImplementationFromInterface(type), new object[] { connection }) });
            }

            this.instancesCache.Add(type.Name, oInstance);

            return (S)oInstance;
        }

        private static Connection CreateConnection(ConnectionInformations informations, int timeout, bool sso)
        {
            return new ConnectionWeb(informations, timeout, sso);
        }

        private static Connection CreateConnection(ConnectionInformations informations, int timeout)
        {
            return new ConnectionWeb(informations, timeout);
        }

        private static Connection CreateConnection(ConnectionInformations informations, bool sso)
        {
            return new ConnectionWeb(informations, sso);
        }

        private static Connection CreateConnection(ConnectionInformations informations)
        {
            return new ConnectionWeb(informations);
        }

        private static Type GetImplementationFromInterface(Type iface)
        {
            // Drops the first character and the last seven, assuming an I...Service name:
            // "IDelegationService" has length 18, Substring(1) gives "DelegationService", and
            // Remove(10) keeps "Delegation".
            var baseName = iface.Name.Substring(1).Remove(iface.Name.Length - 8);

            return Type.GetType("TorroVan.Services.Proprietary." + baseName + "ProprietaryService");
        }

        private static Type GetPresentationImplementationFromInterface(Type iface)
        {
            var baseName = iface.Name.Substring(1).Remove(iface.Name.Length - 8);

            return Type.GetType("TorroVan.Services.Cache.Presentation" + baseName + "Service");
        }

        /// <summary>
        /// Removing a missing key does nothing, so this always returns a newly built instance,
        /// which replaces the old one in the cache map.
        /// </summary>
        public S ClearCacheService<S>() where S : IService
        {
            Type type = typeof(S);

            this.instancesCache.Remove(type.Name);

            return this.GetCacheService<S>();
        }

        public void ClearAllCacheService()
        {
            this.instancesCache.Clear();
        }
    }
}
