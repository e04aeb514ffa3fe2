using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace LanvaLio.FiniteStateMachines
{ 
	/// <summary>
	/// A Finite State Machine maintaining the state of one instance of an entity type
	/// implementing the LifeCycle pattern.
	/// </summary>
	public class ScheduledJobFSM : FSM<ScheduledJobFSM.StateEnum, ScheduledJobFSM.EventEnum>
	{
		/// <summary>
		/// The FSM constructor, in charge of initializing all machine transitions.
		/// </summary>
		public ScheduledJobFSM()
		{
			// Transitions before the first AddSimpleState leave the initial state. Later ones
			// attach to the most recently added state.
			FSMContext<StateEnum, EventEnum> ctx = Start();

			// A new job starts Inactive, so it needs Reactivate before it can Run.
			AddTransition(ctx, EventEnum.Create, StateEnum.Inactive);
			// ActiveOK and ActiveKO accept the same events. They differ only in the outcome of the
			// last run.
			AddSimpleState(ctx, StateEnum.ActiveOK);
			AddTransition(ctx, EventEnum.Desactivate, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.Run, StateEnum.Running);
			AddSimpleState(ctx, StateEnum.ActiveKO);
			AddTransition(ctx, EventEnum.Desactivate, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.Run, StateEnum.Running);
			// Running accepts only Success and Failure. It cannot be deactivated or deleted until
			// a run ends.
			AddSimpleState(ctx, StateEnum.Running);
			AddTransition(ctx, EventEnum.Success, StateEnum.ActiveOK);
			AddTransition(ctx, EventEnum.Failure, StateEnum.ActiveKO);
			AddSimpleState(ctx, StateEnum.Inactive);
			// Update and the two clean events are only accepted while Inactive, and they leave the
			// job Inactive.
			AddTransition(ctx, EventEnum.Update, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.CleanRun, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.CleanAllRuns, StateEnum.Inactive);
			// Reactivate always lands in ActiveOK, whatever the last run's outcome was.
			AddTransition(ctx, EventEnum.Reactivate, StateEnum.ActiveOK);
			// Delete is offered only from Inactive, and it names no target state.
			AddTransition(ctx, EventEnum.Delete);
		}

		/// <summary>
		/// Enumeration of all possible states.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public enum StateEnum
		{
	    	/// <summary>
	    	/// The JSON form is the EnumMember Value, for example "ActiveKO". Changing it breaks
	    	/// readers of stored states.
	    	/// </summary>
	    	[EnumMember(Value = "ActiveOK")]		ActiveOK,
	    		[EnumMember(Value = "ActiveKO")]		ActiveKO,
	    		[EnumMember(Value = "Running")]		Running,
	    	[EnumMember(Value = "Inactive")]		Inactive
	    		}
		
		/// <summary>
		/// Enumeration of all possible events causing a state transition.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
	    public enum EventEnum
	    {
	    	/// <summary>
	    	/// Event strings are the wire values. Keep their camelCase spelling, including
	    	/// "desactivate".
	    	/// </summary>
	    	[EnumMember(Value = "create")]		Create,
	    		[EnumMember(Value = "desactivate")]		Desactivate,
	    		[EnumMember(Value = "run")]		Run,
	    		[EnumMember(Value = "success")]		Success,
	    		[EnumMember(Value = "failure")]		Failure,
	    		[EnumMember(Value = "update")]		Update,
	    		[EnumMember(Value = "cleanRun")]		CleanRun,
	    		[EnumMember(Value = "cleanAllRuns")]		CleanAllRuns,
	    		[EnumMember(Value = "reactivate")]		Reactivate,
	    		[EnumMember(Value = "delete")]		Delete
	    		}
    }
}
