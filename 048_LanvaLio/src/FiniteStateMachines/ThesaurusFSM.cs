/*
 * Gives a thesaurus an Active/Inactive lifecycle built in the constructor on the FSM base class.
 * Create enters Active, Desactivate moves to Inactive and Reactivate back, Update leaves the state
 * unchanged, and Delete is listed under both states with no target.
 */
using TorroVan.Types;

namespace LanvaLio.FiniteStateMachines
{
    /// <summary>
    /// Represents the Finite State Machine for the Thesaurus element.
    /// </summary>
    public class ThesaurusFSM : FSM<ThesaurusFSM.StateEnum, ThesaurusFSM.EventEnum>
    {
        /// <summary>
        /// Events of the Thesaurus FSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum EventEnum
        {
            /// <summary>
            /// Serialized by EnumMember value through StringEnumConverter, so events appear in JSON
            /// as lower camel case, e.g. "reactivate", while state values keep their PascalCase
            /// names.
            /// </summary>
            [System.Runtime.Serialization.EnumMember(Value = "create")]
            Create = 0,
            [System.Runtime.Serialization.EnumMember(Value = "desactivate")]
            Desactivate = 1,
            [System.Runtime.Serialization.EnumMember(Value = "update")]
            Update = 2,
            [System.Runtime.Serialization.EnumMember(Value = "delete")]
            Delete = 3,
            [System.Runtime.Serialization.EnumMember(Value = "reactivate")]
            Reactivate = 4
        }

        /// <summary>
        /// States of the ThesaurusFSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum StateEnum
        {
            [System.Runtime.Serialization.EnumMember(Value = "Active")]
            Active = 0,
            [System.Runtime.Serialization.EnumMember(Value = "Inactive")]
            Inactive = 1
        }

        public ThesaurusFSM()
        {
            // Calls are laid out so the Create transition sits after Start and before any state,
            // and each later transition sits under the AddSimpleState of the state it leaves.
            FSMContext<StateEnum, EventEnum> fsmContext = Start();

            AddTransition(fsmContext, EventEnum.Create, StateEnum.Active);
            AddSimpleState(fsmContext, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Update, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.Delete);
            AddSimpleState(fsmContext, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Reactivate, StateEnum.Active);
            // In Inactive, Update targets Inactive, so updating does not reactivate.
            AddTransition(fsmContext, EventEnum.Update, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Delete);
        }
    }
}
