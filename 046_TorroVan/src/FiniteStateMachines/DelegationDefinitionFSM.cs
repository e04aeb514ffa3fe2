/*
 * Builds a two-state lifecycle in the constructor: create enters Active, desactivate and
 * reactivate switch between Active and Inactive, update leaves either state unchanged, and delete
 * from either state reaches FSM_END.
 */
using System;

namespace TorroVan.FiniteStateMachines
{
	public class DelegationDefinitionFSM : FSM
	{
		public static readonly String STATE_ACTIVE = "Active";
		public static readonly String STATE_INACTIVE = "Inactive";

		public static readonly String EVENT_CREATE = "create";
		public static readonly String EVENT_DESACTIVATE = "desactivate";
		public static readonly String EVENT_UPDATE = "update";
		public static readonly String EVENT_DELETE = "delete";
		public static readonly String EVENT_REACTIVATE = "reactivate";

		public DelegationDefinitionFSM ()
		{
			// Start() returns the context that is passed to every later call; each AddSimpleState
			// call is followed by the transitions listed under that state.
			FSMContext initialContext = Start ();
			AddTransition (initialContext, EVENT_CREATE, STATE_ACTIVE);

			AddSimpleState (initialContext, STATE_ACTIVE);
			AddTransition (initialContext, EVENT_DESACTIVATE, STATE_INACTIVE);
			AddTransition (initialContext, EVENT_UPDATE, STATE_ACTIVE);
			AddTransition (initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState (initialContext, STATE_INACTIVE);
			AddTransition (initialContext, EVENT_REACTIVATE, STATE_ACTIVE);
			AddTransition (initialContext, EVENT_UPDATE, STATE_INACTIVE);
			AddTransition (initialContext, EVENT_DELETE, FSM_END);
		}
	}
}
