/*
 * Builds the state machine for a standard import batch: its constructor gets a context from
 * Start() and registers every state and transition on it, so the machine is fully defined once the
 * constructor returns. Each AddTransition call is listed under the AddSimpleState call before it.
 * The one before any state, StartCreate, is listed first and enters Creating. The nested enums
 * give the state and event names, which Newtonsoft's StringEnumConverter writes to and reads from
 * JSON as strings.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace LanvaLio.FiniteStateMachines
{ 
	/// <summary>
	/// A Finite State Machine maintaining the state of one instance of an entity type
	/// implementing the LifeCycle pattern.
	/// </summary>
	public class StandardImportBatchFSM : FSM<StandardImportBatchFSM.StateEnum, StandardImportBatchFSM.EventEnum>
	{
		/// <summary>
		/// The FSM constructor, in charge of initializing all machine transitions.
		/// </summary>
		public StandardImportBatchFSM()
		{
			FSMContext<StateEnum, EventEnum> ctx = Start();

			AddTransition(ctx, EventEnum.StartCreate, StateEnum.Creating);
			AddSimpleState(ctx, StateEnum.Creating);
			// AnyUpdate leads back to Creating, so updates during creation leave the state
			// unchanged.
			AddTransition(ctx, EventEnum.AnyUpdate, StateEnum.Creating);
			AddTransition(ctx, EventEnum.CommitCreate, StateEnum.Created);
			AddTransition(ctx, EventEnum.FailCreate, StateEnum.InError);
			AddTransition(ctx, EventEnum.RollbackCreate, StateEnum.Incomplete);
			AddTransition(ctx, EventEnum.Cancel, StateEnum.Cancelled);
			// Delete is added without a target state. It appears under every state except
			// Importing.
			AddTransition(ctx, EventEnum.Delete);
			AddSimpleState(ctx, StateEnum.Created);
			// Normal path: Creating, then CommitCreate to Created, StartProcessing to Processing,
			// FinishProcessing to Processed, StartImport to Importing, and FinishImport to
			// Imported.
			AddTransition(ctx, EventEnum.StartProcessing, StateEnum.Processing);
			AddTransition(ctx, EventEnum.Cancel, StateEnum.Cancelled);
			AddTransition(ctx, EventEnum.Split, StateEnum.Split);
			AddTransition(ctx, EventEnum.Delete);
			// In Split, FinishProcessing returns to Split rather than Processed. The only events
			// listed here that leave this state are Cancel and Delete.
			AddSimpleState(ctx, StateEnum.Split);
			AddTransition(ctx, EventEnum.FinishProcessing, StateEnum.Split);
			AddTransition(ctx, EventEnum.Cancel, StateEnum.Cancelled);
			AddTransition(ctx, EventEnum.Delete);
			AddSimpleState(ctx, StateEnum.Processing);
			AddTransition(ctx, EventEnum.FinishProcessing, StateEnum.Processed);
			AddTransition(ctx, EventEnum.FailProcessing, StateEnum.InError);
			AddTransition(ctx, EventEnum.Cancel, StateEnum.Cancelled);
			AddTransition(ctx, EventEnum.Split, StateEnum.Split);
			AddTransition(ctx, EventEnum.Delete);
			AddSimpleState(ctx, StateEnum.Processed);
			AddTransition(ctx, EventEnum.StartImport, StateEnum.Importing);
			AddTransition(ctx, EventEnum.Cancel, StateEnum.Cancelled);
			AddTransition(ctx, EventEnum.Delete);
			// Importing lists no Delete, so a batch must finish, fail or be cancelled before it
			// can be deleted.
			AddSimpleState(ctx, StateEnum.Importing);
			AddTransition(ctx, EventEnum.FinishImport, StateEnum.Imported);
			AddTransition(ctx, EventEnum.FailImport, StateEnum.InError);
			AddTransition(ctx, EventEnum.Cancel, StateEnum.Cancelled);
			// Imported lists only Delete.
			AddSimpleState(ctx, StateEnum.Imported);
			AddTransition(ctx, EventEnum.Delete);
			// Cancelled, InError and Incomplete each take the same four events. AnyUpdate and
			// DeleteLog keep the current state, and Retry goes back to Created, skipping Creating.
			AddSimpleState(ctx, StateEnum.Cancelled);
			AddTransition(ctx, EventEnum.AnyUpdate, StateEnum.Cancelled);
			AddTransition(ctx, EventEnum.DeleteLog, StateEnum.Cancelled);
			AddTransition(ctx, EventEnum.Retry, StateEnum.Created);
			AddTransition(ctx, EventEnum.Delete);
			AddSimpleState(ctx, StateEnum.InError);
			AddTransition(ctx, EventEnum.AnyUpdate, StateEnum.InError);
			AddTransition(ctx, EventEnum.DeleteLog, StateEnum.InError);
			AddTransition(ctx, EventEnum.Retry, StateEnum.Created);
			AddTransition(ctx, EventEnum.Delete);
			AddSimpleState(ctx, StateEnum.Incomplete);
			AddTransition(ctx, EventEnum.AnyUpdate, StateEnum.Incomplete);
			AddTransition(ctx, EventEnum.DeleteLog, StateEnum.Incomplete);
			AddTransition(ctx, EventEnum.Retry, StateEnum.Created);
			AddTransition(ctx, EventEnum.Delete);
		}

		/// <summary>
		/// Enumeration of all possible states.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public enum StateEnum
		{
	    	/// <summary>
	    	/// StringEnumConverter uses the EnumMember value as the JSON text, so editing a Value
	    	/// string changes what is written and what is accepted on read.
	    	/// </summary>
	    	[EnumMember(Value = "Creating")]		Creating,
	    		[EnumMember(Value = "Created")]		Created,
	    		[EnumMember(Value = "Split")]		Split,
	    		[EnumMember(Value = "Processing")]		Processing,
	    		[EnumMember(Value = "Processed")]		Processed,
	    		[EnumMember(Value = "Importing")]		Importing,
	    		[EnumMember(Value = "Imported")]		Imported,
	    		[EnumMember(Value = "Cancelled")]		Cancelled,
	    		[EnumMember(Value = "InError")]		InError,
	    	[EnumMember(Value = "Incomplete")]		Incomplete
	    		}
		
		/// <summary>
		/// Enumeration of all possible events causing a state transition.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
	    public enum EventEnum
	    {
	    	/// <summary>
	    	/// Event names appear in JSON as the camel-case EnumMember values, for example
	    	/// "startCreate" for StartCreate.
	    	/// </summary>
	    	[EnumMember(Value = "startCreate")]		StartCreate,
	    		[EnumMember(Value = "anyUpdate")]		AnyUpdate,
	    		[EnumMember(Value = "commitCreate")]		CommitCreate,
	    		[EnumMember(Value = "failCreate")]		FailCreate,
	    		[EnumMember(Value = "rollbackCreate")]		RollbackCreate,
	    		[EnumMember(Value = "cancel")]		Cancel,
	    		[EnumMember(Value = "delete")]		Delete,
	    		[EnumMember(Value = "startProcessing")]		StartProcessing,
	    		[EnumMember(Value = "split")]		Split,
	    		[EnumMember(Value = "finishProcessing")]		FinishProcessing,
	    		[EnumMember(Value = "failProcessing")]		FailProcessing,
	    		[EnumMember(Value = "startImport")]		StartImport,
	    		[EnumMember(Value = "finishImport")]		FinishImport,
	    		[EnumMember(Value = "failImport")]		FailImport,
	    		[EnumMember(Value = "deleteLog")]		DeleteLog,
	    		[EnumMember(Value = "retry")]		Retry
	    		}
    }
}
