using System;

namespace TorroVan.FiniteStateMachines
{
	/// <summary>
	/// FSM pour les tâches.
	/// </summary>
	public class TaskFSM : FSM
	{
		public static readonly String STATE_WAITING = "Waiting";
		public static readonly String STATE_TODO = "ToDo";
		public static readonly String STATE_WIP = "WIP";
		public static readonly String STATE_FINISHED = "Finished";
		public static readonly String STATE_CANCELED = "Canceled";
		public static readonly String STATE_REJECTED = "Rejected";
		public static readonly String STATE_ARCHIVED = "Archived";
		public static readonly String STATE_SPLIT = "Split";

		public static readonly String EVENT_CREATE = "create";
		public static readonly String EVENT_OPPORTUNE = "opportune";
		public static readonly String EVENT_REASSIGN = "reassign";
		public static readonly String EVENT_UNASSIGN = "unassign";
		public static readonly String EVENT_CANCEL = "cancel";
		public static readonly String EVENT_PROGRESS = "progress";
		public static readonly String EVENT_ACCEPT = "accept";
		public static readonly String EVENT_REJECT = "reject";
		public static readonly String EVENT_SPLIT = "split";
		public static readonly String EVENT_TRANSFER = "transfer";
		public static readonly String EVENT_DIFFUSE = "diffuse";
		public static readonly String EVENT_FINISH = "finish";
		public static readonly String EVENT_ARCHIVE = "archive";
		public static readonly String EVENT_DELETE = "delete";

		public TaskFSM()
		{
			FSMContext initialContext = Start ();
			// Waiting
			AddTransition (initialContext, EVENT_CREATE, STATE_WAITING);

			AddSimpleState (initialContext, STATE_WAITING);
			AddTransition (initialContext, EVENT_OPPORTUNE, STATE_TODO);
			AddTransition (initialContext, EVENT_REASSIGN, STATE_WAITING);
			AddTransition (initialContext, EVENT_UNASSIGN, STATE_WAITING);
			AddTransition (initialContext, EVENT_CANCEL, STATE_CANCELED);
			AddTransition (initialContext, EVENT_PROGRESS, STATE_WAITING);

			// ToDo
			AddSimpleState (initialContext, STATE_TODO);
			AddTransition (initialContext, EVENT_REASSIGN, STATE_WAITING);
			AddTransition (initialContext, EVENT_UNASSIGN, STATE_WAITING);
			AddTransition (initialContext, EVENT_PROGRESS, STATE_TODO);
			AddTransition (initialContext, EVENT_ACCEPT, STATE_WIP);
			AddTransition (initialContext, EVENT_REJECT, STATE_REJECTED);
			AddTransition (initialContext, EVENT_CANCEL, STATE_CANCELED);
			AddTransition (initialContext, EVENT_SPLIT, STATE_SPLIT);
			AddTransition (initialContext, EVENT_TRANSFER, STATE_TODO);

			// WIP
			AddSimpleState (initialContext, STATE_WIP);
			AddTransition (initialContext, EVENT_PROGRESS, STATE_WIP);
			AddTransition (initialContext, EVENT_DIFFUSE, STATE_WIP);
			AddTransition (initialContext, EVENT_REASSIGN, STATE_WAITING);
			AddTransition (initialContext, EVENT_UNASSIGN, STATE_WAITING);
			AddTransition (initialContext, EVENT_REJECT, STATE_REJECTED);
			// finish leads to Finished only from WIP; finish under Split returns to WIP instead.
			AddTransition (initialContext, EVENT_FINISH, STATE_FINISHED);
			AddTransition (initialContext, EVENT_CANCEL, STATE_CANCELED);
			AddTransition (initialContext, EVENT_SPLIT, STATE_SPLIT);
			AddTransition (initialContext, EVENT_TRANSFER, STATE_TODO);

			// Finished
			AddSimpleState (initialContext, STATE_FINISHED);
			AddTransition (initialContext, EVENT_ARCHIVE, STATE_ARCHIVED);
			AddTransition (initialContext, EVENT_TRANSFER, STATE_TODO);

			// Canceled
			AddSimpleState (initialContext, STATE_CANCELED);
			AddTransition (initialContext, EVENT_ARCHIVE, STATE_ARCHIVED);
			AddTransition (initialContext, EVENT_TRANSFER, STATE_TODO);

			// Rejected
			AddSimpleState (initialContext, STATE_REJECTED);
			// Rejected, unlike Finished and Canceled, can be reassigned or unassigned back to
			// Waiting.
			AddTransition (initialContext, EVENT_REASSIGN, STATE_WAITING);
			AddTransition (initialContext, EVENT_UNASSIGN, STATE_WAITING);
			AddTransition (initialContext, EVENT_ARCHIVE, STATE_ARCHIVED);
			AddTransition (initialContext, EVENT_TRANSFER, STATE_TODO);

			// Archived
			AddSimpleState (initialContext, STATE_ARCHIVED);
			AddTransition (initialContext, EVENT_DELETE, FSM_END);

			// Split
			AddSimpleState (initialContext, STATE_SPLIT);
			// Both finish and cancel in Split return to WIP rather than to Finished or Canceled,
			// while reassign, split and diffuse leave the task in Split.
			AddTransition (initialContext, EVENT_FINISH, STATE_WIP);
			AddTransition (initialContext, EVENT_CANCEL, STATE_WIP);
			AddTransition (initialContext, EVENT_REASSIGN, STATE_SPLIT);
			AddTransition (initialContext, EVENT_SPLIT, STATE_SPLIT);
			AddTransition (initialContext, EVENT_DIFFUSE, STATE_SPLIT);
		}
	}
}
