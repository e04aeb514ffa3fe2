/*
 * Defines the standard import batch pipeline. startCreate opens Creating, then commitCreate leads
 * to Created, startProcessing to Processing, finishProcessing to Processed, startImport to
 * Importing and finishImport to Imported. Failures in creation, processing or import all lead to
 * InError, cancel from any state before Imported leads to Cancelled, and rollbackCreate leads to
 * Incomplete. Those three states accept anyUpdate and deleteLog in place, and retry returns each
 * of them to Created.
 */
using System;

namespace TorroVan.FiniteStateMachines
{
	public class StandardImportBatchFSM : FSM
	{
		public static readonly String STATE_CREATING = "Creating";
		public static readonly String STATE_CREATED = "Created";
		public static readonly String STATE_SPLIT = "Split";
		public static readonly String STATE_PROCESSING = "Processing";
		public static readonly String STATE_PROCESSED = "Processed";
		public static readonly String STATE_IMPORTING = "Importing";
		public static readonly String STATE_IMPORTED = "Imported";
		public static readonly String STATE_CANCELLED = "Cancelled";
		public static readonly String STATE_INERROR = "InError";
		public static readonly String STATE_INCOMPLETE = "Incomplete";

		public static readonly String EVENT_STARTCREATE = "startCreate";
		public static readonly String EVENT_ANYUPDATE = "anyUpdate";
		public static readonly String EVENT_COMMITCREATE = "commitCreate";
		public static readonly String EVENT_FAILCREATE = "failCreate";
		public static readonly String EVENT_ROLLBACKCREATE = "rollbackCreate";
		public static readonly String EVENT_CANCEL = "cancel";
		public static readonly String EVENT_DELETE = "delete";
		public static readonly String EVENT_STARTPROCESSING = "startProcessing";
		public static readonly String EVENT_SPLIT = "split";
		public static readonly String EVENT_FINISHPROCESSING = "finishProcessing";
		public static readonly String EVENT_FAILPROCESSING = "failProcessing";
		public static readonly String EVENT_STARTIMPORT = "startImport";
		public static readonly String EVENT_FINISHIMPORT = "finishImport";
		public static readonly String EVENT_FAILIMPORT = "failImport";
		public static readonly String EVENT_DELETELOG = "deleteLog";
		public static readonly String EVENT_RETRY = "retry";

		public StandardImportBatchFSM()
		{
			FSMContext initialContext = Start();
			// Example trace: startCreate, commitCreate, startProcessing, failProcessing, retry,
			// startProcessing, finishProcessing, startImport, finishImport passes Creating,
			// Created, Processing, InError, Created, Processing, Processed, Importing, Imported.
			AddTransition(initialContext, EVENT_STARTCREATE, STATE_CREATING);

			AddSimpleState(initialContext, STATE_CREATING);
			AddTransition(initialContext, EVENT_ANYUPDATE, STATE_CREATING);
			AddTransition(initialContext, EVENT_COMMITCREATE, STATE_CREATED);
			// failCreate sends a batch from Creating straight to InError, so a creation failure is
			// retried in the same way as a processing or import failure.
			AddTransition(initialContext, EVENT_FAILCREATE, STATE_INERROR);
			AddTransition(initialContext, EVENT_ROLLBACKCREATE, STATE_INCOMPLETE);
			// Unlike ImportBatchFSM, cancel from Creating leads to Cancelled; Incomplete is
			// reached only through rollbackCreate.
			AddTransition(initialContext, EVENT_CANCEL, STATE_CANCELLED);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState(initialContext, STATE_CREATED);
			AddTransition(initialContext, EVENT_STARTPROCESSING, STATE_PROCESSING);
			AddTransition(initialContext, EVENT_CANCEL, STATE_CANCELLED);
			// split from Created or Processing leads to Split, which loops on finishProcessing and
			// is left only by cancel or delete, never reaching Processed or Importing.
			AddTransition(initialContext, EVENT_SPLIT, STATE_SPLIT);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState(initialContext, STATE_SPLIT);
			AddTransition(initialContext, EVENT_FINISHPROCESSING, STATE_SPLIT);
			AddTransition(initialContext, EVENT_CANCEL, STATE_CANCELLED);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState(initialContext, STATE_PROCESSING);
			AddTransition(initialContext, EVENT_FINISHPROCESSING, STATE_PROCESSED);
			AddTransition(initialContext, EVENT_FAILPROCESSING, STATE_INERROR);
			AddTransition(initialContext, EVENT_CANCEL, STATE_CANCELLED);
			AddTransition(initialContext, EVENT_SPLIT, STATE_SPLIT);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState(initialContext, STATE_PROCESSED);
			AddTransition(initialContext, EVENT_STARTIMPORT, STATE_IMPORTING);
			AddTransition(initialContext, EVENT_CANCEL, STATE_CANCELLED);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			// Importing is the only state in this table without a delete transition; it is left
			// through finishImport, failImport or cancel.
			AddSimpleState(initialContext, STATE_IMPORTING);
			AddTransition(initialContext, EVENT_FINISHIMPORT, STATE_IMPORTED);
			AddTransition(initialContext, EVENT_FAILIMPORT, STATE_INERROR);
			AddTransition(initialContext, EVENT_CANCEL, STATE_CANCELLED);

			// Imported accepts delete and nothing else.
			AddSimpleState(initialContext, STATE_IMPORTED);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState(initialContext, STATE_CANCELLED);
			AddTransition(initialContext, EVENT_ANYUPDATE, STATE_CANCELLED);
			AddTransition(initialContext, EVENT_DELETELOG, STATE_CANCELLED);
			// retry goes back to Created, skipping Creating, so a retried batch continues with
			// startProcessing or split.
			AddTransition(initialContext, EVENT_RETRY, STATE_CREATED);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState(initialContext, STATE_INERROR);
			AddTransition(initialContext, EVENT_ANYUPDATE, STATE_INERROR);
			AddTransition(initialContext, EVENT_DELETELOG, STATE_INERROR);
			AddTransition(initialContext, EVENT_RETRY, STATE_CREATED);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState(initialContext, STATE_INCOMPLETE);
			AddTransition(initialContext, EVENT_ANYUPDATE, STATE_INCOMPLETE);
			AddTransition(initialContext, EVENT_DELETELOG, STATE_INCOMPLETE);
			AddTransition(initialContext, EVENT_RETRY, STATE_CREATED);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);
		}
	}
}
