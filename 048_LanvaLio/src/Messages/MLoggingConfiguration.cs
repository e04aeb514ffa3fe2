using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Describes a logging configuration at the request of the client with the request logger service.
	/// </summary>
    [Serializable]
	public class MLoggingConfiguration : IMessage {
		
		/// <summary>
		/// Default MLoggingConfiguration constructor.
		/// </summary>
		public MLoggingConfiguration() {
			// Both option objects start null.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLoggingConfiguration constructor for copy.
		/// </summary>
		public MLoggingConfiguration(MLoggingConfiguration toCopy) {
			// Each option object is rebuilt through its runtime type's copy constructor, so the
			// copy shares no option state.
			BaseOptions = toCopy.BaseOptions != null ? (MLoggingConfigurationBaseOption)Activator.CreateInstance(toCopy.BaseOptions.GetType(), new object[] { toCopy.BaseOptions }) : null;
			ObjectOptions = toCopy.ObjectOptions != null ? (MLoggingConfigurationObjectOption)Activator.CreateInstance(toCopy.ObjectOptions.GetType(), new object[] { toCopy.ObjectOptions }) : null;
		}
		
		/// <summary>
		/// The base logging options at the request of the client with the request logger service.
		/// </summary>
		[JsonProperty(PropertyName = "baseOptions")]
		public MLoggingConfigurationBaseOption BaseOptions { get; set; }
		
		/// <summary>
		/// The extended logging options for specific objectTypes at the request of the client with the request logger service.
		/// </summary>
		[JsonProperty(PropertyName = "objectOptions")]
		public MLoggingConfigurationObjectOption ObjectOptions { get; set; }
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public virtual void Initialize() {
			// No specific defaults; both options are kept as they are.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
		
	}
}
