namespace LanvaLio.Services
{
    #region Service Interface

	/// <summary>
    /// Interface of type 'AuthenticationMethod'
    /// </summary>
    public interface IAuthenticationMethodService : IService
    {
        /// <summary>
        /// Loads the current authentication method main configuration.
        /// </summary>
        /// <returns>Instance of <see cref="Messages.MAuthenticationMethodConfigurationMain"/> containing loaded main configuration information.</returns>
        Messages.MAuthenticationMethodConfigurationMain LoadMainConfiguration();

        /// <summary>
        /// Loads the current authentication method main configuration.
        /// </summary>
        /// <returns>Instance of <see cref="Messages.MAuthenticationMethodConfigurationMain"/> containing loaded main configuration information.</returns>
        System.Threading.Tasks.Task<Messages.MAuthenticationMethodConfigurationMain> LoadMainConfigurationAsync();

		 /// <summary>
        /// Sets the main configuration for authentication methods.
        /// </summary>
        /// <param name="pConfiguration">The authentication method main configuration.</param>
        void SaveMainConfiguration(Messages.MAuthenticationMethodConfigurationMain pConfiguration);

		 /// <summary>
        /// Sets the main configuration for authentication methods.
        /// </summary>
        /// <param name="pConfiguration">The authentication method main configuration.</param>
        System.Threading.Tasks.Task SaveMainConfigurationAsync(Messages.MAuthenticationMethodConfigurationMain pConfiguration);

		/// <summary>
        /// Gets a list of library method codes.
        /// </summary>
        /// <returns>List of <see cref="Messages.MCode"/> containing associated library method codes.</returns>
        System.Collections.Generic.IList<Messages.MCode> Search();

		/// <summary>
        /// Gets a list of library method codes.
        /// </summary>
        /// <returns>List of <see cref="Messages.MCode"/> containing associated library method codes.</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<Messages.MCode>> SearchAsync();

		 /// <summary>
        /// Loads information of an authentication method configuration.
        /// </summary>
        /// <param name="pAuthenticationmethod">Authentication method to load configuration information from.</param>
        /// <returns>Instance of <see cref="Messages.MAuthenticationMethodConfigurationBase"/> containing loaded configuration information.</returns>
        System.Collections.Generic.IList<Messages.MAuthenticationMethodConfigurationBase> Load(Messages.MCode pAuthenticationmethod);

		 /// <summary>
        /// Loads information of an authentication method configuration.
        /// </summary>
        /// <param name="pAuthenticationmethod">Authentication method to load configuration information from.</param>
        /// <returns>Instance of <see cref="Messages.MAuthenticationMethodConfigurationBase"/> containing loaded configuration information.</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<Messages.MAuthenticationMethodConfigurationBase>> LoadAsync(Messages.MCode pAuthenticationmethod);

        /// <summary>
        /// Update the given authentication method configuration
        /// </summary>
        /// <param name="pInstance">Authentication method code.</param>
        /// <param name="pAuthenticationMethod">Authentication method configuration to update.</param>
        void Update(Messages.MCode pInstance, Messages.MAuthenticationMethodConfigurationBase pAuthenticationMethod);
		
		/// <summary>
        /// Update the given authentication method configuration
        /// </summary>
        /// <param name="pInstance">Authentication method code.</param>
        /// <param name="pAuthenticationMethod">Authentication method configuration to update.</param>
        System.Threading.Tasks.Task UpdateAsync(Messages.MCode pInstance, Messages.MAuthenticationMethodConfigurationBase pAuthenticationMethod);
        
        // <summary>
        // Removes an authentication method by its accesscode
        // </summary>
        // <param name="pInstance">Authentication method accesscode</param>
        void Delete(Messages.MCode pInstance);

        // <summary>
        // Removes an authentication method by its accesscode
        // </summary>
        // <param name="pInstance">Authentication method accesscode</param>
        System.Threading.Tasks.Task DeleteAsync(Messages.MCode pInstance);
    }
    #endregion
}
