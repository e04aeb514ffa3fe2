using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace LanvaLio.FiniteStateMachines
{ 
	/// <summary>
	/// A Finite State Machine maintaining the state of one instance of an entity type
	/// implementing the LifeCycle pattern.
	/// </summary>
	public class LinkCategoryFSM : FSM<LinkCategoryFSM.StateEnum, LinkCategoryFSM.EventEnum>
	{
		/// <summary>
		/// The FSM constructor, in charge of initializing all machine transitions.
		/// </summary>
		public LinkCategoryFSM()
		{
			// Each AddTransition attaches to the state added most recently above it. Transitions
			// before the first AddSimpleState leave the initial state.
			FSMContext<StateEnum, EventEnum> ctx = Start();

			// Create leads to Active, so Reserved is never reached from this table.
			AddTransition(ctx, EventEnum.Create, StateEnum.Active);
			AddSimpleState(ctx, StateEnum.Reserved);
			// UpdateRules is only accepted while Reserved, and it stays there. Active and Inactive
			// accept plain Update instead.
			AddTransition(ctx, EventEnum.UpdateRules, StateEnum.Reserved);
			AddSimpleState(ctx, StateEnum.Active);
			AddTransition(ctx, EventEnum.Update, StateEnum.Active);
			AddTransition(ctx, EventEnum.Desactivate, StateEnum.Inactive);
			// Delete has no target state here, unlike every other transition.
			AddTransition(ctx, EventEnum.Delete);
			AddSimpleState(ctx, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.Update, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.Reactivate, StateEnum.Active);
			AddTransition(ctx, EventEnum.Delete);
		}

		/// <summary>
		/// Enumeration of all possible states.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public enum StateEnum
		{
	    	/// <summary>
	    	/// The JSON form is the EnumMember Value, not the member name, so these strings must
	    	/// match what peers exchange.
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
	    	/// The event strings are camelCase while state strings match the member names. Keep
	    	/// each Value exactly as it is written.
	    	/// </summary>
	    	[EnumMember(Value = "create")]		Create,
	    		[EnumMember(Value = "updateRules")]		UpdateRules,
	    		[EnumMember(Value = "update")]		Update,
	    		[EnumMember(Value = "desactivate")]		Desactivate,
	    		[EnumMember(Value = "delete")]		Delete,
	    		[EnumMember(Value = "reactivate")]		Reactivate
	    		}
    }
}
