using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Detail of Link Category rule.
	/// </summary>
    [Serializable]
	public class MLinkCategoryRule : IMessage {
		
		/// <summary>
		/// Default MLinkCategoryRule constructor.
		/// </summary>
		public MLinkCategoryRule() {
			// Both object types start null.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLinkCategoryRule constructor for copy.
		/// </summary>
		public MLinkCategoryRule(MLinkCategoryRule toCopy) {
			// Each object type is rebuilt through its runtime type's copy constructor; null stays
			// null.
			SourceObjectType = toCopy.SourceObjectType != null ? (MCode)Activator.CreateInstance(toCopy.SourceObjectType.GetType(), new object[] { toCopy.SourceObjectType }) : null;
			DestinationObjectType = toCopy.DestinationObjectType != null ? (MCode)Activator.CreateInstance(toCopy.DestinationObjectType.GetType(), new object[] { toCopy.DestinationObjectType }) : null;
		}
		
		/// <summary>
		/// Specify the type of the object at the source of the link, or "*" for any type.
		/// </summary>
		[JsonProperty(PropertyName = "sourceObjectType")]
		public MCode SourceObjectType { get; set; }
		
		/// <summary>
		/// Specify the type of the object at the destination of the link, or "*" for any type.
		/// </summary>
		[JsonProperty(PropertyName = "destinationObjectType")]
		public MCode DestinationObjectType { get; set; }
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public virtual void Initialize() {
			// Has no specific defaults, so the object types are kept.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
		
	}
}
