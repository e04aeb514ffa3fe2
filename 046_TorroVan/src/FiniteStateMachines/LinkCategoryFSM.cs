/*
 * Defines a link category lifecycle: create enters Active, desactivate and reactivate switch
 * between Active and Inactive, update keeps either of those states, and delete from Active or
 * Inactive reaches FSM_END.
 */
using System;

namespace TorroVan.FiniteStateMachines
{
	public class LinkCategoryFSM : FSM
	{
		public static readonly String STATE_RESERVED = "Reserved";
		public static readonly String STATE_ACTIVE = "Active";
		public static readonly String STATE_INACTIVE = "Inactive";

		public static readonly String EVENT_CREATE = "create";
		public static readonly String EVENT_UPDATERULES = "updateRules";
		public static readonly String EVENT_UPDATE = "update";
		public static readonly String EVENT_DESACTIVATE = "desactivate";
		public static readonly String EVENT_DELETE = "delete";
		public static readonly String EVENT_REACTIVATE = "reactivate";

		public LinkCategoryFSM()
		{
			FSMContext initialContext = Start();
			AddTransition(initialContext, EVENT_CREATE, STATE_ACTIVE);

			AddSimpleState(initialContext, STATE_RESERVED);
			// updateRules is declared only under Reserved and keeps that state; Active and
			// Inactive respond to plain update instead.
			AddTransition(initialContext, EVENT_UPDATERULES, STATE_RESERVED);
			AddSimpleState(initialContext, STATE_ACTIVE);
			AddTransition(initialContext, EVENT_UPDATE, STATE_ACTIVE);
			AddTransition(initialContext, EVENT_DESACTIVATE, STATE_INACTIVE);
			// delete appears under Active and Inactive but not under Reserved.
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState(initialContext, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_UPDATE, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_REACTIVATE, STATE_ACTIVE);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);
		}
	}
}
