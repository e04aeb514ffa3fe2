using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace LanvaLio.FiniteStateMachines
{ 
	/// <summary>
	/// A Finite State Machine maintaining the state of one instance of an entity type
	/// implementing the LifeCycle pattern.
	/// </summary>
	public class RenditionRequestFSM : FSM<RenditionRequestFSM.StateEnum, RenditionRequestFSM.EventEnum>
	{
		/// <summary>
		/// The FSM constructor, in charge of initializing all machine transitions.
		/// </summary>
		public RenditionRequestFSM()
		{
			// Ordering matters. Each AddTransition attaches to the most recently added state, and
			// the ones before the first state leave the initial state.
			FSMContext<StateEnum, EventEnum> ctx = Start();

			AddTransition(ctx, EventEnum.Create, StateEnum.Queued);
			AddSimpleState(ctx, StateEnum.Queued);
			// The order of lines within one state does not matter, but moving a line across an
			// AddSimpleState reassigns it to another state.
			AddTransition(ctx, EventEnum.Start, StateEnum.Started);
			AddTransition(ctx, EventEnum.Cancel);
			AddSimpleState(ctx, StateEnum.Started);
			AddTransition(ctx, EventEnum.EndOK);
			AddTransition(ctx, EventEnum.EndKO, StateEnum.Error);
			AddTransition(ctx, EventEnum.Cancel);
			// Started also accepts Retry, which requeues a running request without it first
			// passing through Error.
			AddTransition(ctx, EventEnum.Retry, StateEnum.Queued);
			AddSimpleState(ctx, StateEnum.Error);
			AddTransition(ctx, EventEnum.Cancel);
			// Error and Started both send Retry back to Queued. From there, processing needs a new
			// Start.
			AddTransition(ctx, EventEnum.Retry, StateEnum.Queued);
		}

		/// <summary>
		/// Enumeration of all possible states.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public enum StateEnum
		{
	    	/// <summary>
	    	/// StringEnumConverter serializes the EnumMember Value, so these strings are the wire
	    	/// format.
	    	/// </summary>
	    	[EnumMember(Value = "Queued")]		Queued,
	    		[EnumMember(Value = "Started")]		Started,
	    	[EnumMember(Value = "Error")]		Error
	    		}
		
		/// <summary>
		/// Enumeration of all possible events causing a state transition.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
	    public enum EventEnum
	    {
	    	/// <summary>
	    	/// Event Values are the JSON form. Renaming the C# member is harmless, but editing a
	    	/// Value is not.
	    	/// </summary>
	    	[EnumMember(Value = "create")]		Create,
	    		[EnumMember(Value = "start")]		Start,
	    		[EnumMember(Value = "cancel")]		Cancel,
	    		[EnumMember(Value = "endOK")]		EndOK,
	    		[EnumMember(Value = "endKO")]		EndKO,
	    		[EnumMember(Value = "retry")]		Retry
	    		}
    }
}
