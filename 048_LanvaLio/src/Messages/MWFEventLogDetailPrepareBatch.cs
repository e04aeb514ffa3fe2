/*
 * A field-less event-log detail. The copy constructor relies only on the base copy, and Initialize
 * resets the base and then runs an empty hook.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

	[Serializable]
	public class MWFEventLogDetailPrepareBatch : MWFEventLogDetail {
		public MWFEventLogDetailPrepareBatch() {
			InitializeSpecificFields();
		}

		public MWFEventLogDetailPrepareBatch(MWFEventLogDetailPrepareBatch toCopy) : base(toCopy) {
			
		}

		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
			
		}   
	}
}
