/*
 * Carries the data for a server login: an authentication method code, an MLogin, and an
 * authentication method configuration. Each is a nested object that starts null.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MServerLoginData
    /// </summary>
    [Serializable]
    public class MServerLoginData : IMessage
    {
        #region Constructors and Destructors
        public MServerLoginData() : base()
        {
			InitializeSpecificFields();
        }

		public MServerLoginData(MServerLoginData toCopy) : base()
        {
			Method = toCopy.Method == null ? null : (MCode)Activator.CreateInstance(toCopy.Method.GetType(), toCopy.Method);
			Login = toCopy.Login == null ? null : (MLogin)Activator.CreateInstance(toCopy.Login.GetType(), toCopy.Login);
			// Cloned through the runtime type, so a configuration derived from
			// MAuthenticationMethodConfigurationBase keeps its derived type and fields in the
			// copy. This works only if that type has a constructor taking the source.
			Configuration = toCopy.Configuration == null ? null : (MAuthenticationMethodConfigurationBase)Activator.CreateInstance(toCopy.Configuration.GetType(), toCopy.Configuration);
        }

		public virtual void Initialize()
        {
			InitializeSpecificFields();
        }
		#endregion

		#region Fields
		[JsonProperty(PropertyName = "method")]
		public MCode Method { get; set; }

		[JsonProperty(PropertyName = "login")]
		public MLogin Login { get; set; }
		[JsonProperty(PropertyName = "configuration")]
		public MAuthenticationMethodConfigurationBase Configuration { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
