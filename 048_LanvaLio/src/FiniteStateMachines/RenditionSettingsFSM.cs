using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace LanvaLio.FiniteStateMachines
{ 
	/// <summary>
	/// A Finite State Machine maintaining the state of one instance of an entity type
	/// implementing the LifeCycle pattern.
	/// </summary>
	public class RenditionSettingsFSM : FSM<RenditionSettingsFSM.StateEnum, RenditionSettingsFSM.EventEnum>
	{
		/// <summary>
		/// The FSM constructor, in charge of initializing all machine transitions.
		/// </summary>
		public RenditionSettingsFSM()
		{
			// Transitions before the first AddSimpleState leave the initial state. Later ones
			// belong to the state added just above them.
			FSMContext<StateEnum, EventEnum> ctx = Start();

			// Create leads to Active. Nothing in this table enters Reserved.
			AddTransition(ctx, EventEnum.Create, StateEnum.Active);
			AddSimpleState(ctx, StateEnum.Reserved);
			// Reserved only accepts Update, which keeps it in Reserved. It offers no way out.
			AddTransition(ctx, EventEnum.Update, StateEnum.Reserved);
			AddSimpleState(ctx, StateEnum.Active);
			AddTransition(ctx, EventEnum.Desactivate, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.Update, StateEnum.Active);
			// Delete names no target state, unlike the other transitions here.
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
	    	/// JSON uses these EnumMember Values. Keep them in step with peers that parse the
	    	/// state.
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
	    	/// "desactivate" is the exact serialized event string and must not be respelled.
	    	/// </summary>
	    	[EnumMember(Value = "create")]		Create,
	    		[EnumMember(Value = "update")]		Update,
	    		[EnumMember(Value = "desactivate")]		Desactivate,
	    		[EnumMember(Value = "delete")]		Delete,
	    		[EnumMember(Value = "reactivate")]		Reactivate
	    		}
    }
}
