using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Describes a basic logging configuration at the request of the client with the request logger service.
	/// </summary>
    [Serializable]
	public class MLoggingConfigurationBaseOption : IMessage {
		
		/// <summary>
		/// Default MLoggingConfigurationBaseOption constructor.
		/// </summary>
		public MLoggingConfigurationBaseOption() {
			// Every log flag starts false, so nothing is logged by default.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLoggingConfigurationBaseOption constructor for copy.
		/// </summary>
		public MLoggingConfigurationBaseOption(MLoggingConfigurationBaseOption toCopy) {
			// Five value copies; the copy is fully separate from the source.
			LogCreate = toCopy.LogCreate;
			LogRead = toCopy.LogRead;
			LogSearch = toCopy.LogSearch;
			LogUpdate = toCopy.LogUpdate;
			LogDelete = toCopy.LogDelete;
		}
		
		/// <summary>
		/// true if the object creation need to be logged, false otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "logCreate")]
		public bool LogCreate { get; set; }
		
		/// <summary>
		/// true if the object reading need to be logged, false otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "logRead")]
		public bool LogRead { get; set; }
		
		/// <summary>
		/// true if the objects search need to be logged, false otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "logSearch")]
		public bool LogSearch { get; set; }
		
		/// <summary>
		/// true if the object modification need to be logged, false otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "logUpdate")]
		public bool LogUpdate { get; set; }
		
		/// <summary>
		/// true if the object deletion need to be logged, false otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "logDelete")]
		public bool LogDelete { get; set; }
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public virtual void Initialize() {
			// Clears all five flags again.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
			// Set explicitly so Initialize turns off flags set after construction.
			LogCreate = false;
			LogRead = false;
			LogSearch = false;
			LogUpdate = false;
			LogDelete = false;
		}
		
	}
}
