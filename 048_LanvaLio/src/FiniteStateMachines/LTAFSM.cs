using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace LanvaLio.FiniteStateMachines
{ 
	/// <summary>
	/// A Finite State Machine maintaining the state of one instance of an entity type
	/// implementing the LifeCycle pattern.
	/// </summary>
	public class LTAFSM : FSM<LTAFSM.StateEnum, LTAFSM.EventEnum>
	{
		/// <summary>
		/// The FSM constructor, in charge of initializing all machine transitions.
		/// </summary>
		public LTAFSM()
		{
			// Transitions before the first AddSimpleState leave the initial state. Later ones
			// belong to the state added most recently above them.
			FSMContext<StateEnum, EventEnum> ctx = Start();

			AddTransition(ctx, EventEnum.Create, StateEnum.Created);
			AddSimpleState(ctx, StateEnum.Created);
			// Cancel and EndOK name no target state, while Retry and EndKO do.
			AddTransition(ctx, EventEnum.Cancel);
			AddTransition(ctx, EventEnum.Start, StateEnum.Syncing);
			AddSimpleState(ctx, StateEnum.Syncing);
			// A successful end has no target state. Only a failure is kept, in Error.
			AddTransition(ctx, EventEnum.EndOK);
			AddTransition(ctx, EventEnum.EndKO, StateEnum.Error);
			AddSimpleState(ctx, StateEnum.Error);
			AddTransition(ctx, EventEnum.Cancel);
			// Retry goes back to Created rather than Syncing, so a new Start is needed before
			// syncing resumes.
			AddTransition(ctx, EventEnum.Retry, StateEnum.Created);
		}

		/// <summary>
		/// Enumeration of all possible states.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public enum StateEnum
		{
	    	/// <summary>
	    	/// The JSON carries the EnumMember Value, so changing a string here changes the wire
	    	/// format.
	    	/// </summary>
	    	[EnumMember(Value = "Created")]		Created,
	    		[EnumMember(Value = "Syncing")]		Syncing,
	    	[EnumMember(Value = "Error")]		Error
	    		}
		
		/// <summary>
		/// Enumeration of all possible events causing a state transition.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
	    public enum EventEnum
	    {
	    	[EnumMember(Value = "create")]		Create,
	    		[EnumMember(Value = "cancel")]		Cancel,
	    		[EnumMember(Value = "start")]		Start,
	    		/// <summary>
	    		/// "endOK" and "endKO" are case-sensitive wire values. Keep them exactly as
	    		/// written.
	    		/// </summary>
	    		[EnumMember(Value = "endOK")]		EndOK,
	    		[EnumMember(Value = "endKO")]		EndKO,
	    		[EnumMember(Value = "retry")]		Retry
	    		}
    }
}
