using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	/// <summary>
	/// Detail of Link Category to create.
	/// </summary>
    [Serializable]
	public class MLinkCategoryCreateData : MLinkCategoryData {
		
		/// <summary>
		/// Default MLinkCategoryCreateData constructor.
		/// </summary>
		public MLinkCategoryCreateData(): base() {
			// Runs after MLinkCategoryData has set its defaults.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLinkCategoryCreateData constructor for copy.
		/// </summary>
		public MLinkCategoryCreateData(MLinkCategoryCreateData toCopy): base(toCopy) {
			// The code is rebuilt through its runtime type's copy constructor, so a subclass keeps
			// its type.
			Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code }) : null;
		
		}
		
		/// <summary>
		/// Among Hierarchical P, Hierarchical H, Aggregative, Association, Representation, Reference calculation, Allocation, Written in, Impact, Generalization, Alternative, Additive, Next in time, Specialization, Grouping, Restriction, Applying, Execution, Call, Client-server, Communication, Function calling, Emission, Creation, Reply, Operating on, Instantiation, Invocation, Read, Consumption, Signaling, Clustering, Sending, Condition, Triggering, Realization, Justification, Trace, Overriding, Resource multiplicity, Transduction, Simple equipment, Complex equipment, Electric cable, Optic fibre cable....
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public override void Initialize() {
			// The base reset clears the four flags before this class's own reset runs.
			base.Initialize();
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
	}
}
