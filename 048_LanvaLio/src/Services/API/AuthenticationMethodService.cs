using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Service that allow to work with Authentication Methods
    /// </summary>
    sealed class AuthenticationMethodService : IAuthenticationMethodService, IService
    {

        /// <summary>
        /// The connection passed in is kept for the lifetime of the service.
        /// </summary>
        public AuthenticationMethodService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        /// <summary>
        /// Load the main Authentication Methods configuration. The configuration may contain:
        /// - The current default Authentication Method
        /// - The Authentication Method(s) that are authorized
        /// </summary>
        public MAuthenticationMethodConfigurationMain LoadMainConfiguration()
        {
            // GET and PUT share this configuration route. Only the verb separates load from save.
            return Connection.SendGet<MAuthenticationMethodConfigurationMain>("/database/code({database})/authenticationmethod/configuration", new string[] { }, new IMessage[] { }
                    , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Load the main Authentication Methods configuration. The configuration may contain:
        /// - The current default Authentication Method
        /// - The Authentication Method(s) that are authorized
        /// </summary>
        public Task<MAuthenticationMethodConfigurationMain> LoadMainConfigurationAsync()
        {
            return Connection.SendGetAsync<MAuthenticationMethodConfigurationMain>("/database/code({database})/authenticationmethod/configuration", new string[] { }, new IMessage[] { }
                , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Save the main Authentication Methods configuration. The configuration may contain:
        /// - The current default Authentication Method
        /// - The Authentication Method(s) that are authorized
        /// </summary>
        /// <param name="pConfiguration">The main AM configuration to save</param>
        public void SaveMainConfiguration(MAuthenticationMethodConfigurationMain pConfiguration)
        {
            // This is a PUT, so the body is sent as the configuration to store, and nothing the
            // server returns reaches the caller.
            Connection.SendPut<object>("/database/code({database})/authenticationmethod/configuration", new string[] { }, new IMessage[] { }
                    , pConfiguration);
        }

        /// <summary>
        /// Save the main Authentication Methods configuration. The configuration may contain:
        /// - The current default Authentication Method
        /// - The Authentication Method(s) that are authorized
        /// </summary>
        /// <param name="pConfiguration">The main AM configuration to save</param>
        public Task SaveMainConfigurationAsync(MAuthenticationMethodConfigurationMain pConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/authenticationmethod/configuration", new string[] { }, new IMessage[] { }
                , pConfiguration);
        }

        /// <summary>
        /// Search the Authentication Methods
        /// </summary>
        public IList<MCode> Search()
        {
            // This returns only the identifiers of the methods. Call Load with one of them to get
            // its configuration.
            return Connection.SendGet<IList<MCode>>("/database/code({database})/authenticationmethod", new string[] { }, new IMessage[] { }
                    , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Search the Authentication Methods
        /// </summary>
        public Task<IList<MCode>> SearchAsync()
        {
            return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/authenticationmethod", new string[] { }, new IMessage[] { }
                , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Load the Authentication Method by name
        /// </summary>
        /// <param name="pAuthenticationmethod">The identifier of the Authentication Method to load</param>
        public IList<MAuthenticationMethodConfigurationBase> Load(MCode pAuthenticationmethod)
        {
            // A single identifier yields a list of configuration bases, not a single object.
            return Connection.SendGet<IList<MAuthenticationMethodConfigurationBase>>("/database/code({database})/authenticationmethod/code({authenticationmethod})", new[] {"authenticationmethod"}, new IMessage[] {pAuthenticationmethod}
                    , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Load the Authentication Method by name
        /// </summary>
        /// <param name="pAuthenticationmethod">The identifier of the Authentication Method to load</param>
        public Task<IList<MAuthenticationMethodConfigurationBase>> LoadAsync(MCode pAuthenticationmethod)
        {
            return Connection.SendGetAsync<IList<MAuthenticationMethodConfigurationBase>>("/database/code({database})/authenticationmethod/code({authenticationmethod})", new[] {"authenticationmethod"}, new IMessage[] {pAuthenticationmethod}
                , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Update the specified Authentication Method
        /// </summary>
        /// <param name="pAuthenticationmethod">The identifier of the Authentication Method to update</param>
        /// <param name="pAuthenticationMethod">The Authentication Method configuration to update</param>
        public void Update(MCode pAuthenticationmethod, MAuthenticationMethodConfigurationBase pAuthenticationMethod)
        {
            // Two parameters differ only in letter case. The lowercase one binds the path and the
            // mixed-case one is the body, so mixing them up still compiles.
            Connection.SendPut<object>("/database/code({database})/authenticationmethod/code({authenticationmethod})", new[] {"authenticationmethod"}, new IMessage[] {pAuthenticationmethod}
                    , pAuthenticationMethod);
        }

        /// <summary>
        /// Update the specified Authentication Method
        /// </summary>
        /// <param name="pAuthenticationmethod">The identifier of the Authentication Method to update</param>
        /// <param name="pAuthenticationMethod">The Authentication Method configuration to update</param>
        public Task UpdateAsync(MCode pAuthenticationmethod, MAuthenticationMethodConfigurationBase pAuthenticationMethod)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/authenticationmethod/code({authenticationmethod})", new[] {"authenticationmethod"}, new IMessage[] {pAuthenticationmethod}
                , pAuthenticationMethod);
        }

        /// <summary>
        /// Delete the specified Authentication Method
        /// </summary>
        /// <param name="pAuthenticationmethod">The identifier of the Authentication Method to delete</param>
        public void Delete(MCode pAuthenticationmethod)
        {
            // Deletion is addressed only by the path identifier.
            Connection.SendDelete<object>("/database/code({database})/authenticationmethod/code({authenticationmethod})", new[] {"authenticationmethod"}, new IMessage[] {pAuthenticationmethod});
        }

        /// <summary>
        /// Delete the specified Authentication Method
        /// </summary>
        /// <param name="pAuthenticationmethod">The identifier of the Authentication Method to delete</param>
        public Task DeleteAsync(MCode pAuthenticationmethod)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/authenticationmethod/code({authenticationmethod})", new[] {"authenticationmethod"}, new IMessage[] {pAuthenticationmethod});
        }
    }}
