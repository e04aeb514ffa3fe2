using System;
using System.Collections.Generic;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Detail of Link Category rules to specify.
	/// </summary>
    [Serializable]
	public class MLinkCategoryRules : IMessage {

		/// <summary>
		/// Empty by default; the copy makes a new list of shared rule items.
		/// </summary>
		[JsonProperty(PropertyName = "rules")]
		public IList<MLinkCategoryRule> Rules { get; set; } = new List<MLinkCategoryRule>();

		
		/// <summary>
		/// Default MLinkCategoryRules constructor.
		/// </summary>
		public MLinkCategoryRules() {
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLinkCategoryRules constructor for copy.
		/// </summary>
		public MLinkCategoryRules(MLinkCategoryRules toCopy) {
			// Only the list is new; rules are shared with the source.
			Rules = new List<MLinkCategoryRule>(toCopy.Rules);
		}
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public virtual void Initialize() {
			// Nothing is reset; the list stays as it is.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
		
	}
}
