/*
 * Opens a web connection, logs in when credentials are complete, and hands out service objects
 * created by reflection from interface names. GetService keeps one plain implementation per
 * interface. GetCacheService keeps a separate set, wrapping each implementation in a Presentation
 * class when one exists. Both maps are keyed by the interface's simple name, and the security
 * service is built by hand in both over four services taken from GetService. Disconnect closes the
 * connection and empties the cached-service map.
 */
namespace TorroVan.Services.Proprietary
{
	using TorroVan.LowLevel;
	using TorroVan.Services;
	using TorroVan.Services.Cache;
	using System;
    using System.Collections.Generic;


    internal class HttpServiceFactory : IServiceFactory
    {

        /// <summary>
        /// True only after a constructor's login call returns; a login that throws makes the
        /// constructor throw, so no half-connected factory is returned.
        /// </summary>
        public bool IsConnected { get; private set; }

		/// <summary>
		/// Both this and Connection return null while disconnected instead of touching a closed or
		/// missing connection.
		/// </summary>
		public SessionInformation Session
		{
            get
			{
                if (!IsConnected)
                {
                    return null;
                }
                return connection.GetSessionInformation();
			}
        }

        public Connection Connection
        {
            get
            {
                if (!IsConnected)
                {
                    return null;
                }
                return connection;
            }
        }

        private IDictionary<string, object> instances;
        /// <summary>
        /// Kept apart from instances, so GetService and GetCacheService never return the same
        /// object for one interface.
        /// </summary>
        private IDictionary<string, object> instancesCache;

        private Connection connection;


        public HttpServiceFactory(ConnectionInformations informations, bool sso)
        {
            instances = new Dictionary<string, object>();
            instancesCache = new Dictionary<string, object>();

            this.connection = CreateConnection(informations, sso);
            // Login, Password, DataBase and Language must all be non-null to log in; otherwise the
            // factory stays disconnected and nothing is sent. sso takes precedence over Trusted:
            // with both set, LoginFromTicket is used.
            if (informations.Login != null && informations.Password != null &&
                informations.DataBase != null && informations.Language != null)
            {
                if (sso)
                {
                    this.connection.LoginFromTicket(informations.DataBase, informations.Login, informations.Password, informations.OnBehalfOf, informations.Language);
                }
                else if (informations.Trusted)
                {
                    this.connection.LoginFromTrustee(informations.DataBase, informations.Login, informations.Password, informations.OnBehalfOf, informations.Language);
                }
                else
                {
                    this.connection.LoginWithFullCredentials(informations.DataBase, informations.Login, informations.Password, informations.OnBehalfOf, informations.Language);
                }
                IsConnected = true;
            }
            else
            {
                IsConnected = false;
            }
        }

        /// <summary>
        /// Same as the other constructor, except the connection is created with the given timeout.
        /// </summary>
        public HttpServiceFactory(ConnectionInformations informations, int timeout, bool sso)
        {
            instances = new Dictionary<string, object>();
            instancesCache = new Dictionary<string, object>();

            this.connection = CreateConnection(informations, timeout, sso);
            if (informations.Login != null && informations.Password != null &&
                informations.DataBase != null && informations.Language != null)
            {
                if (sso)
                {
                    this.connection.LoginFromTicket(informations.DataBase, informations.Login, informations.Password, informations.OnBehalfOf, informations.Language);
                }
                else if (informations.Trusted)
                {
                    this.connection.LoginFromTrustee(informations.DataBase, informations.Login, informations.Password, informations.OnBehalfOf, informations.Language);
                }
                else
                {
                    this.connection.LoginWithFullCredentials(informations.DataBase, informations.Login, informations.Password, informations.OnBehalfOf, informations.Language);
                }
                IsConnected = true;
            }
            else
            {
                IsConnected = false;
            }
        }

        /// <summary>
        /// Calling this twice throws, since connection is already null on the second call. Services
        /// held in instances keep the connection reference they were built with.
        /// </summary>
        public void Disconnect()
        {
            IsConnected = false;
            this.connection.Close();
            this.connection = null;
            ClearAllCacheService();
        }

        public S GetService<S>() where S : IService
        {
            Type type = typeof(S);
            // Keyed by Type.Name, so two interfaces with the same simple name in different
            // namespaces would share one entry.
            if (instances.ContainsKey(type.Name))
            {
                return (S)instances[type.Name];
            }
            object service;
            if (type.Name == "ISecurityService")
			{
				// The four dependencies come from GetService, so they are registered in instances
				// as a side effect and shared with later callers.
				service = new PresentationSecurityService(this.connection, this.GetService<IAccessControlListService>(),
								this.GetService<IUserGroupService>(), this.GetService<IUserService>(), this.GetService<IDCObjectTypeService>());
			}
			else
			{
				// A name that resolves to no type makes GetImplementationFromInterface return
				// null, and Activator.CreateInstance then throws ArgumentNullException.
				service = Activator.CreateInstance(GetImplementationFromInterface(type), this.connection);
			}
            instances.Add(type.Name, service);
            return (S)service;
        }

        public S GetCacheService<S>() where S : IService
        {
            Type type = typeof(S);
            if (instancesCache.ContainsKey(type.Name))
            {
                return (S)instancesCache[type.Name];
            }
            object service;
			if (type.Name == "ISecurityService")
			{
                service = new PresentationSecurityService(this.connection, this.GetService<IAccessControlListService>(),
            				this.GetService<IUserGroupService>(), this.GetService<IUserService>(), this.GetService<IDCObjectTypeService>());
			}
			else
			{
				// Null means no Presentation wrapper exists for this interface, so the plain
				// implementation is cached instead.
				Type presentationType = GetPresentationImplementationFromInterface(type);
				if (presentationType == null)
				{
					service = Activator.CreateInstance(GetImplementationFromInterface(type), this.connection);
				}
				else
				{
					// The wrapper receives a new implementation instance, not the one held in
					// instances.
					service = Activator.CreateInstance(presentationType, Activator.CreateInstance(GetImplementationFromInterface(type), this.connection));
				}
			}
            instancesCache.Add(type.Name, service);
            return (S)service;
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
			// Strips the leading character and the trailing "Service". For IUserService (12
			// characters), Substring(1) gives "UserService" and Remove(12 - 8 = 4) keeps "User".
			// Type.GetType with no assembly name searches only the calling assembly and the core
			// library.
			string name = iface.Name.Substring(1).Remove(iface.Name.Length - 8);
            return Type.GetType("TorroVan.Services.Proprietary." + name + "ProprietaryService");
		}

		private static Type GetPresentationImplementationFromInterface(Type iface)
		{
			string name = iface.Name.Substring(1).Remove(iface.Name.Length - 8);
            return Type.GetType("TorroVan.Services.Cache.Presentation" + name + "Service");
		}

        public S ClearCacheService<S>() where S : IService
        {

            Type type = typeof(S);
            instancesCache.Remove(type.Name);
            // Returns a freshly built service, so any state it holds, such as the graph cache,
            // starts empty.
            return GetCacheService<S>();
        }

        public void ClearAllCacheService()
        {
            instancesCache.Clear();
        }
    }
}
