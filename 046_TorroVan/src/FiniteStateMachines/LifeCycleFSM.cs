/*
 * Declares an Active/Inactive lifecycle: create enters Active, desactivate moves it to Inactive
 * and reactivate back, update keeps the current state, and delete ends at FSM_END from both Active
 * and Inactive.
 */
using System;

namespace TorroVan.FiniteStateMachines
{
	public class LifeCycleFSM : FSM
	{
		public static readonly String STATE_RESERVED = "Reserved";
		public static readonly String STATE_ACTIVE = "Active";
		public static readonly String STATE_INACTIVE = "Inactive";

		public static readonly String EVENT_CREATE = "create";
		public static readonly String EVENT_DESACTIVATE = "desactivate";
		public static readonly String EVENT_UPDATE = "update";
		public static readonly String EVENT_DELETE = "delete";
		public static readonly String EVENT_REACTIVATE = "reactivate";

		public LifeCycleFSM()
		{
			FSMContext initialContext = Start();
			AddTransition(initialContext, EVENT_CREATE, STATE_ACTIVE);

			AddSimpleState(initialContext, STATE_RESERVED);
			AddSimpleState(initialContext, STATE_ACTIVE);
			AddTransition(initialContext, EVENT_DESACTIVATE, STATE_INACTIVE);
			// update is a self-loop here and again under Inactive, so editing an item never
			// changes whether it is active.
			AddTransition(initialContext, EVENT_UPDATE, STATE_ACTIVE);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState(initialContext, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_REACTIVATE, STATE_ACTIVE);
			AddTransition(initialContext, EVENT_UPDATE, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);
		}
	}
}
