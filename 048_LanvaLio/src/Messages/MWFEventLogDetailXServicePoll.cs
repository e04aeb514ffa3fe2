using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

	/// <summary>
	/// Event log detail with no fields of its own. Only the inherited state is copied.
	/// </summary>
	[Serializable]
	public class MWFEventLogDetailXServicePoll : MWFEventLogDetail {
		public MWFEventLogDetailXServicePoll() {
			InitializeSpecificFields();
		}

		public MWFEventLogDetailXServicePoll(MWFEventLogDetailXServicePoll toCopy) : base(toCopy) {
			
		}

		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
			
		}   
	}
}
