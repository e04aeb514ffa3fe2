/*
 * Defines the thumbnail settings lifecycle: create enters Active, desactivate and reactivate move
 * between Active and Inactive, delete from either reaches FSM_END, and update is a self-loop under
 * Reserved, Active and Inactive.
 */
using System;

namespace TorroVan.FiniteStateMachines
{
	public class ThumbnailSettingsFSM : FSM
	{
		public static readonly String STATE_RESERVED = "Reserved";
		public static readonly String STATE_ACTIVE = "Active";
		public static readonly String STATE_INACTIVE = "Inactive";

		public static readonly String EVENT_CREATE = "create";
		public static readonly String EVENT_UPDATE = "update";
		public static readonly String EVENT_DESACTIVATE = "desactivate";
		public static readonly String EVENT_DELETE = "delete";
		public static readonly String EVENT_REACTIVATE = "reactivate";

		public ThumbnailSettingsFSM()
		{
			FSMContext initialContext = Start();
			AddTransition(initialContext, EVENT_CREATE, STATE_ACTIVE);

			AddSimpleState(initialContext, STATE_RESERVED);
			// Reserved lists update as its only event, which keeps it Reserved; unlike Active and
			// Inactive it declares no delete.
			AddTransition(initialContext, EVENT_UPDATE, STATE_RESERVED);
			AddSimpleState(initialContext, STATE_ACTIVE);
			AddTransition(initialContext, EVENT_DESACTIVATE, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_UPDATE, STATE_ACTIVE);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState(initialContext, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_REACTIVATE, STATE_ACTIVE);
			AddTransition(initialContext, EVENT_UPDATE, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);
		}
	}
}
