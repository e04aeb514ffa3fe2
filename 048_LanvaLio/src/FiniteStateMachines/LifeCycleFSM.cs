using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace LanvaLio.FiniteStateMachines
{ 
	/// <summary>
	/// A Finite State Machine maintaining the state of one instance of an entity type
	/// implementing the LifeCycle pattern.
	/// </summary>
	public class LifeCycleFSM : FSM<LifeCycleFSM.StateEnum, LifeCycleFSM.EventEnum>
	{
		/// <summary>
		/// The FSM constructor, in charge of initializing all machine transitions.
		/// </summary>
		public LifeCycleFSM()
		{
			// Transitions added before the first AddSimpleState come from the initial state. After
			// that, each AddTransition belongs to the state most recently added above it, so
			// moving a line changes which state owns that transition.
			FSMContext<StateEnum, EventEnum> ctx = Start();

			// Create goes straight to Active. Nothing in this table ever leads into Reserved.
			AddTransition(ctx, EventEnum.Create, StateEnum.Active);
			// Reserved is declared with no outgoing transitions, so an instance in this state
			// accepts no events.
			AddSimpleState(ctx, StateEnum.Reserved);
			AddSimpleState(ctx, StateEnum.Active);
			AddTransition(ctx, EventEnum.Desactivate, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.Update, StateEnum.Active);
			// Delete names no target state, unlike every other transition here.
			AddTransition(ctx, EventEnum.Delete);
			AddSimpleState(ctx, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.Reactivate, StateEnum.Active);
			AddTransition(ctx, EventEnum.Update, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.Delete);
		}

		/// <summary>
		/// Enumeration of all possible states.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public enum StateEnum
		{
	    	/// <summary>
	    	/// StringEnumConverter writes the EnumMember Value rather than the member name.
	    	/// Renaming a member keeps the JSON the same, but editing a Value changes what is sent
	    	/// and accepted.
	    	/// </summary>
	    	[EnumMember(Value = "Reserved")]		Reserved,
	    		[EnumMember(Value = "Active")]		Active,
	    	[EnumMember(Value = "Inactive")]		Inactive
	    		}
		
		/// <summary>
		/// Enumeration of all possible events causing a state transition.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
	    public enum EventEnum
	    {
	    	/// <summary>
	    	/// "desactivate" is the serialized form that stored or exchanged events carry, so it
	    	/// must stay spelled exactly like this.
	    	/// </summary>
	    	[EnumMember(Value = "create")]		Create,
	    		[EnumMember(Value = "desactivate")]		Desactivate,
	    		[EnumMember(Value = "update")]		Update,
	    		[EnumMember(Value = "delete")]		Delete,
	    		[EnumMember(Value = "reactivate")]		Reactivate
	    		}
    }
}
