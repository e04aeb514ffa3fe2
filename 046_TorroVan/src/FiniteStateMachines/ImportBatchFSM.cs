/*
 * Defines the import batch lifecycle. startCreate opens Creating, where documents and batch data
 * can change until commitCreate moves the batch to Waiting. From Waiting, startImport moves it to
 * Importing, which ends in Imported on finishImport or in InError on failImport. Cancelled,
 * InError and Incomplete accept edits and log deletion without changing state, and retry sends
 * each of them back to Waiting. Imported accepts only delete.
 */
using System;

namespace TorroVan.FiniteStateMachines
{
	public class ImportBatchFSM : FSM
	{
		public static readonly String STATE_CREATING = "Creating";
		public static readonly String STATE_WAITING = "Waiting";
		public static readonly String STATE_IMPORTING = "Importing";
		public static readonly String STATE_IMPORTED = "Imported";
		public static readonly String STATE_CANCELLED = "Cancelled";
		public static readonly String STATE_INERROR = "InError";
		public static readonly String STATE_INCOMPLETE = "Incomplete";

		public static readonly String EVENT_STARTCREATE = "startCreate";
		public static readonly String EVENT_ADDDOCUMENT = "addDocument";
		public static readonly String EVENT_UPDATEBATCH= "updateBatch";
		public static readonly String EVENT_COMMITCREATE = "commitCreate";
		public static readonly String EVENT_ROLLBACKCREATE = "rollbackCreate";
		public static readonly String EVENT_CANCEL = "cancel";
		public static readonly String EVENT_DELETE = "delete";
		public static readonly String EVENT_LOADDOCUMENT = "loadDocument";
		public static readonly String EVENT_UPDATEDOCUMENT = "updateDocument";
		public static readonly String EVENT_DELETEDOCUMENT = "deleteDocument";
		public static readonly String EVENT_DELETELOG = "deleteLog";
		public static readonly String EVENT_STARTIMPORT = "startImport";
		public static readonly String EVENT_FINISHIMPORT = "finishImport";
		public static readonly String EVENT_FAILIMPORT = "failImport";
		public static readonly String EVENT_RETRY = "retry";

		public ImportBatchFSM()
		{
			// Example trace: startCreate, addDocument, commitCreate, startImport, failImport,
			// retry, startImport, finishImport passes through Creating, Creating, Waiting,
			// Importing, InError, Waiting, Importing, Imported.
			FSMContext initialContext = Start();
			AddTransition(initialContext, EVENT_STARTCREATE, STATE_CREATING);

			AddSimpleState(initialContext, STATE_CREATING);
			AddTransition(initialContext, EVENT_ADDDOCUMENT, STATE_CREATING);
			AddTransition(initialContext, EVENT_UPDATEBATCH, STATE_CREATING);
			AddTransition(initialContext, EVENT_COMMITCREATE, STATE_WAITING);
			AddTransition(initialContext, EVENT_ROLLBACKCREATE, STATE_INCOMPLETE);
			// In Creating both rollbackCreate and cancel lead to Incomplete, not Cancelled;
			// Cancelled is reached only from Waiting or Importing.
			AddTransition(initialContext, EVENT_CANCEL, STATE_INCOMPLETE);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState(initialContext, STATE_WAITING);
			// Waiting loops back to itself on the five edit and log events listed here, so the
			// batch stays in Waiting until startImport, cancel or delete.
			AddTransition(initialContext, EVENT_LOADDOCUMENT, STATE_WAITING);
			AddTransition(initialContext, EVENT_UPDATEBATCH, STATE_WAITING);
			AddTransition(initialContext, EVENT_UPDATEDOCUMENT, STATE_WAITING);
			AddTransition(initialContext, EVENT_DELETEDOCUMENT, STATE_WAITING);
			AddTransition(initialContext, EVENT_DELETELOG, STATE_WAITING);
			AddTransition(initialContext, EVENT_STARTIMPORT, STATE_IMPORTING);
			AddTransition(initialContext, EVENT_CANCEL, STATE_CANCELLED);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			// Importing is the only state in this table without a delete transition; from it the
			// batch moves on through finishImport, failImport or cancel.
			AddSimpleState(initialContext, STATE_IMPORTING);
			AddTransition(initialContext, EVENT_FINISHIMPORT, STATE_IMPORTED);
			AddTransition(initialContext, EVENT_FAILIMPORT, STATE_INERROR);
			AddTransition(initialContext, EVENT_CANCEL, STATE_CANCELLED);

			// Imported lists delete as its only event, with no retry or edit transitions.
			AddSimpleState(initialContext, STATE_IMPORTED);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState(initialContext, STATE_CANCELLED);
			AddTransition(initialContext, EVENT_UPDATEBATCH, STATE_CANCELLED);
			AddTransition(initialContext, EVENT_UPDATEDOCUMENT, STATE_CANCELLED);
			AddTransition(initialContext, EVENT_DELETEDOCUMENT, STATE_CANCELLED);
			AddTransition(initialContext, EVENT_DELETELOG, STATE_CANCELLED);
			// retry returns to Waiting rather than Creating, so commitCreate is not on the way
			// back to an import.
			AddTransition(initialContext, EVENT_RETRY, STATE_WAITING);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			AddSimpleState(initialContext, STATE_INERROR);
			AddTransition(initialContext, EVENT_UPDATEBATCH, STATE_INERROR);
			AddTransition(initialContext, EVENT_UPDATEDOCUMENT, STATE_INERROR);
			AddTransition(initialContext, EVENT_DELETEDOCUMENT, STATE_INERROR);
			AddTransition(initialContext, EVENT_DELETELOG, STATE_INERROR);
			AddTransition(initialContext, EVENT_RETRY, STATE_WAITING);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);

			// Incomplete, reached from Creating by rollbackCreate or cancel, has the same edit
			// self-loops, retry to Waiting and delete as Cancelled and InError.
			AddSimpleState(initialContext, STATE_INCOMPLETE);

			AddTransition(initialContext, EVENT_UPDATEBATCH, STATE_INCOMPLETE);
			AddTransition(initialContext, EVENT_UPDATEDOCUMENT, STATE_INCOMPLETE);
			AddTransition(initialContext, EVENT_DELETEDOCUMENT, STATE_INCOMPLETE);
			AddTransition(initialContext, EVENT_DELETELOG, STATE_INCOMPLETE);
			AddTransition(initialContext, EVENT_RETRY, STATE_WAITING);
			AddTransition(initialContext, EVENT_DELETE, FSM_END);
		}
	}
}
