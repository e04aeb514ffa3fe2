using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace LanvaLio.FiniteStateMachines
{ 
	/// <summary>
	/// A Finite State Machine maintaining the state of one instance of an entity type
	/// implementing the LifeCycle pattern.
	/// </summary>
	public class SpaceFSM : FSM<SpaceFSM.StateEnum, SpaceFSM.EventEnum>
	{
		/// <summary>
		/// The FSM constructor, in charge of initializing all machine transitions.
		/// </summary>
		public SpaceFSM()
		{
			// Transitions before the first AddSimpleState leave the initial state. Each later one
			// belongs to the nearest AddSimpleState above it.
			FSMContext<StateEnum, EventEnum> ctx = Start();

			AddTransition(ctx, EventEnum.Create, StateEnum.Active);
			AddSimpleState(ctx, StateEnum.Active);
			AddTransition(ctx, EventEnum.Desactivate, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.Update, StateEnum.Active);
			// The check-report events and Update keep the current state in both Active and
			// Inactive.
			AddTransition(ctx, EventEnum.SubmitCheckReport, StateEnum.Active);
			AddTransition(ctx, EventEnum.ComputeCheckReport, StateEnum.Active);
			// Delete is available from both states and names no target state.
			AddTransition(ctx, EventEnum.Delete);
			AddSimpleState(ctx, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.Reactivate, StateEnum.Active);
			AddTransition(ctx, EventEnum.Update, StateEnum.Inactive);
			// Check is accepted only while Inactive, so an Active space must be deactivated first.
			AddTransition(ctx, EventEnum.Check, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.SubmitCheckReport, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.ComputeCheckReport, StateEnum.Inactive);
			AddTransition(ctx, EventEnum.Delete);
		}

		/// <summary>
		/// Enumeration of all possible states.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public enum StateEnum
		{
	    	/// <summary>
	    	/// StringEnumConverter serializes the EnumMember Value, so these strings are what goes
	    	/// over JSON.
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
	    	/// Event Values are the JSON wire form. Editing one changes which incoming strings
	    	/// parse.
	    	/// </summary>
	    	[EnumMember(Value = "create")]		Create,
	    		[EnumMember(Value = "desactivate")]		Desactivate,
	    		[EnumMember(Value = "update")]		Update,
	    		[EnumMember(Value = "submitCheckReport")]		SubmitCheckReport,
	    		[EnumMember(Value = "computeCheckReport")]		ComputeCheckReport,
	    		[EnumMember(Value = "delete")]		Delete,
	    		[EnumMember(Value = "reactivate")]		Reactivate,
	    		[EnumMember(Value = "check")]		Check
	    		}
    }
}
