/*
 * Models a queued job: create puts it in Queued, start moves it to Started, endKO sends it to
 * Error, and retry from Started or Error returns it to Queued. A successful endOK and every cancel
 * both lead to FSM_END.
 */
using System;

namespace TorroVan.FiniteStateMachines
{
	public class FullTextFSM : FSM
	{
		public static readonly String STATE_QUEUED = "Queued";
		public static readonly String STATE_STARTED = "Started";
		public static readonly String STATE_ERROR = "Error";

		public static readonly String EVENT_CREATE = "create";
		public static readonly String EVENT_START = "start";
		public static readonly String EVENT_CANCEL = "cancel";
		public static readonly String EVENT_ENDOK = "endOK";
		public static readonly String EVENT_ENDKO = "endKO";
		public static readonly String EVENT_RETRY = "retry";

		public FullTextFSM()
		{
			FSMContext initialContext = Start();
			AddTransition(initialContext, EVENT_CREATE, STATE_QUEUED);

			AddSimpleState(initialContext, STATE_QUEUED);
			AddTransition(initialContext, EVENT_START, STATE_STARTED);
			AddTransition(initialContext, EVENT_CANCEL, FSM_END);

			AddSimpleState(initialContext, STATE_STARTED);
			// endOK and cancel share FSM_END as their target, so reaching the end does not by
			// itself tell a completed job from a cancelled one.
			AddTransition(initialContext, EVENT_ENDOK, FSM_END);
			AddTransition(initialContext, EVENT_ENDKO, STATE_ERROR);
			AddTransition(initialContext, EVENT_CANCEL, FSM_END);
			AddTransition(initialContext, EVENT_RETRY, STATE_QUEUED);

			AddSimpleState(initialContext, STATE_ERROR);
			AddTransition(initialContext, EVENT_CANCEL, FSM_END);
			AddTransition(initialContext, EVENT_RETRY, STATE_QUEUED);
		}
	}
}
