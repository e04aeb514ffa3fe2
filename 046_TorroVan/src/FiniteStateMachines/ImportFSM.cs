/*
 * Tracks a runnable import definition. create leaves it Inactive, reactivate moves it to ActiveOK,
 * run moves either active state to Running, and success or failure sets ActiveOK or ActiveKO, so
 * the active state records the outcome of the last run. update, cleanRun, cleanAllRuns and delete
 * are declared only under Inactive.
 */
using System;

namespace TorroVan.FiniteStateMachines
{
	public class ImportFSM : FSM
	{
		public static readonly String STATE_ACTIVEOK = "ActiveOK";
		public static readonly String STATE_ACTIVEKO = "ActiveKO";
		public static readonly String STATE_RUNNING = "Running";
		public static readonly String STATE_INACTIVE = "Inactive";

		public static readonly String EVENT_CREATE = "create";
		public static readonly String EVENT_DESACTIVATE = "desactivate";
		public static readonly String EVENT_RUN = "run";
		public static readonly String EVENT_SUCCESS = "success";
		public static readonly String EVENT_FAILURE = "failure";
		public static readonly String EVENT_UPDATE = "update";
		public static readonly String EVENT_CLEANALLRUNS = "cleanAllRuns";
		public static readonly String EVENT_CLEANRUN = "cleanRun";
		public static readonly String EVENT_REACTIVATE = "reactivate";
		public static readonly String EVENT_DELETE = "delete";

		public ImportFSM()
		{
			FSMContext initialContext = Start();
			// A new import starts Inactive; outside a run, reactivate is the only transition into
			// ActiveOK.
			AddTransition(initialContext, EVENT_CREATE, STATE_INACTIVE);

			AddSimpleState(initialContext, STATE_ACTIVEOK);
			AddTransition(initialContext, EVENT_DESACTIVATE, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_RUN, STATE_RUNNING);

			AddSimpleState(initialContext, STATE_ACTIVEKO);
			AddTransition(initialContext, EVENT_DESACTIVATE, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_RUN, STATE_RUNNING);

			// Running lists no desactivate or delete, so it is left only by success or failure;
			// for example run from ActiveKO followed by success gives ActiveOK.
			AddSimpleState(initialContext, STATE_RUNNING);
			AddTransition(initialContext, EVENT_SUCCESS, STATE_ACTIVEOK);
			AddTransition(initialContext, EVENT_FAILURE, STATE_ACTIVEKO);

			AddSimpleState(initialContext, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_UPDATE, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_CLEANALLRUNS, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_CLEANRUN, STATE_INACTIVE);
			AddTransition(initialContext, EVENT_REACTIVATE, STATE_ACTIVEOK);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);
		}
	}
}
