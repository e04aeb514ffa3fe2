/*
 * Keeps a storage engine in one of Active, ReadOnly or Inactive: create enters Active,
 * activateReadOnly leads to ReadOnly, desactivate to Inactive and reactivate to Active, each from
 * whichever of the other two states declares it.
 */
using System;

namespace TorroVan.FiniteStateMachines
{
	public class StorageEnginesFSM : FSM
	{
		public static readonly String STATE_ACTIVE = "Active";
		public static readonly String STATE_READONLY = "ReadOnly";
		public static readonly String STATE_INACTIVE = "Inactive";

		public static readonly String EVENT_CREATE = "create";
		public static readonly String EVENT_ACTIVATEREADONLY = "activateReadOnly";
		public static readonly String EVENT_DESACTIVATE = "desactivate";
		public static readonly String EVENT_REACTIVATE = "reactivate";

		public StorageEnginesFSM()
		{
			// No transition in this constructor targets FSM_END and none is a self-loop, so every
			// declared event changes the state.
			FSMContext initialContext = Start();
			AddTransition(initialContext, EVENT_CREATE, STATE_ACTIVE);

			AddSimpleState(initialContext, STATE_ACTIVE);
			AddTransition(initialContext, EVENT_ACTIVATEREADONLY, STATE_READONLY);
			AddTransition(initialContext, EVENT_DESACTIVATE, STATE_INACTIVE);

			AddSimpleState(initialContext, STATE_READONLY);
			AddTransition(initialContext, EVENT_REACTIVATE, STATE_ACTIVE);
			AddTransition(initialContext, EVENT_DESACTIVATE, STATE_INACTIVE);

			AddSimpleState(initialContext, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_REACTIVATE, STATE_ACTIVE);
			AddTransition(initialContext, EVENT_ACTIVATEREADONLY, STATE_READONLY);
		}
	}
}
