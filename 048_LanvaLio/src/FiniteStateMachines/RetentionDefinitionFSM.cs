using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace LanvaLio.FiniteStateMachines
{ 
	/// <summary>
	/// A Finite State Machine maintaining the state of one instance of an entity type
	/// implementing the LifeCycle pattern.
	/// </summary>
	public class RetentionDefinitionFSM : FSM<RetentionDefinitionFSM.StateEnum, RetentionDefinitionFSM.EventEnum>
	{
		/// <summary>
		/// The FSM constructor, in charge of initializing all machine transitions.
		/// </summary>
		public RetentionDefinitionFSM()
		{
			// Transitions before the first AddSimpleState leave the initial state. Each later one
			// belongs to the nearest state above it.
			FSMContext<StateEnum, EventEnum> ctx = Start();

			// This machine has no Reserved state, and Create lands directly in Active.
			AddTransition(ctx, EventEnum.Create, StateEnum.Active);
			AddSimpleState(ctx, StateEnum.Active);
			// Update is allowed in both Active and Inactive, and it never changes the state.
			AddTransition(ctx, EventEnum.Update, StateEnum.Active);
			AddTransition(ctx, EventEnum.Desactivate, StateEnum.Inactive);
			// Delete has no target state, unlike every other transition listed.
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
	    	/// StringEnumConverter writes these Values rather than member names.
	    	/// </summary>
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
	    	/// Event Values are the JSON wire form. "desactivate" must keep this exact spelling.
	    	/// </summary>
	    	[EnumMember(Value = "create")]		Create,
	    		[EnumMember(Value = "update")]		Update,
	    		[EnumMember(Value = "desactivate")]		Desactivate,
	    		[EnumMember(Value = "delete")]		Delete,
	    		[EnumMember(Value = "reactivate")]		Reactivate
	    		}
    }
}
