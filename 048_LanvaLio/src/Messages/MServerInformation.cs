/*
 * Carries server information: the application name and version, an internal version, Saas and Sso
 * flags, and a mode string. It derives straight from IMessage and sets no defaults. A fresh
 * instance therefore has null strings and false flags until they are filled in or read from JSON.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MServerInformation
    /// </summary>
    [Serializable]
    public class MServerInformation : IMessage
    {
        #region Constructors and Destructors
        public MServerInformation() : base()
        {
			InitializeSpecificFields();
        }

		/// <summary>
		/// All six members are strings or booleans, so assigning them copies the whole state.
		/// </summary>
		public MServerInformation(MServerInformation toCopy) : base()
        {
			ApplicationName = toCopy.ApplicationName;
			ApplicationVersion = toCopy.ApplicationVersion;
			InternalVersion = toCopy.InternalVersion;
			Saas = toCopy.Saas;
			Sso = toCopy.Sso;
			Mode = toCopy.Mode;
        }

		/// <summary>
		/// Changes nothing, because the local setup is empty.
		/// </summary>
		public virtual void Initialize()
        {
			InitializeSpecificFields();
        }
		#endregion

		#region Fields
		/// <summary>
		/// Application name
		/// </summary>
		[JsonProperty(PropertyName = "applicationName")]
		public string ApplicationName { get; set; }

		/// <summary>
		/// Application version
		/// </summary>
		[JsonProperty(PropertyName = "applicationVersion")]
		public string ApplicationVersion { get; set; }

		/// <summary>
		/// Internal version
		/// </summary>
		[JsonProperty(PropertyName = "internalVersion")]
		public string InternalVersion { get; set; }

		/// <summary>
		/// Saas
		/// </summary>
		[JsonProperty(PropertyName = "saas")]
		public bool Saas { get; set; }

		/// <summary>
		/// Sso
		/// </summary>
		[JsonProperty(PropertyName = "sso")]
		public bool Sso { get; set; }

		/// <summary>
		/// Mode
		/// </summary>
		[JsonProperty(PropertyName = "mode")]
		public string Mode { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
