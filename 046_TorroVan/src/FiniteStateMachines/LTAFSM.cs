/*
 * Models a sync job: create gives Created, start moves it to Syncing, endOK finishes at FSM_END
 * and endKO moves it to Error, from which retry returns it to Created or cancel ends it.
 */
using System;

namespace TorroVan.FiniteStateMachines
{
	public class LTAFSM : FSM
	{
		public static readonly String STATE_CREATED = "Created";
		public static readonly String STATE_SYNCING = "Syncing";
		public static readonly String STATE_ERROR = "Error";

		public static readonly String EVENT_CREATE = "create";
		public static readonly String EVENT_CANCEL = "cancel";
		public static readonly String EVENT_START = "start";
		public static readonly String EVENT_ENDOK = "endOK";
		public static readonly String EVENT_ENDKO = "endKO";
		public static readonly String EVENT_RETRY = "retry";

		public LTAFSM()
		{
			FSMContext initialContext = Start();
			AddTransition(initialContext, EVENT_CREATE, STATE_CREATED);

			AddSimpleState(initialContext, STATE_CREATED);
			AddTransition(initialContext, EVENT_CANCEL, FSM_END);
			AddTransition(initialContext, EVENT_START, STATE_SYNCING);

			// Syncing lists no cancel, unlike Created and Error, so a sync in progress is left
			// only through endOK or endKO.
			AddSimpleState(initialContext, STATE_SYNCING);
			AddTransition(initialContext, EVENT_ENDOK, FSM_END);
			AddTransition(initialContext, EVENT_ENDKO, STATE_ERROR);

			AddSimpleState(initialContext, STATE_ERROR);
			AddTransition(initialContext, EVENT_CANCEL, FSM_END);
			AddTransition(initialContext, EVENT_RETRY, STATE_CREATED);
		}
	}
}
