using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

	/// <summary>
	/// Event log detail with no fields of its own. The copy constructor copies only the base
	/// fields.
	/// </summary>
	[Serializable]
	public class MWFEventLogDetailXServiceCallback : MWFEventLogDetail {
		public MWFEventLogDetailXServiceCallback() {
			InitializeSpecificFields();
		}

		public MWFEventLogDetailXServiceCallback(MWFEventLogDetailXServiceCallback toCopy) : base(toCopy) {
			
		}

		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
			
		}    
	}
}
