/*
 * Gives user groups an Active/Inactive lifecycle plus a Reserved state, wired in the constructor
 * through the FSM base. Create enters Active, Desactivate and Reactivate switch between Active and
 * Inactive, Update keeps the current state and Delete, which has no target state, is listed under
 * both. Reserved is added last, with no transitions after it and none leading to it.
 */
using TorroVan.Types;

namespace LanvaLio.FiniteStateMachines
{
    /// <summary>
    /// Represents the Finite State Machine for the UserGroup element.
    /// </summary>
    public class UserGroupFSM : FSM<UserGroupFSM.StateEnum, UserGroupFSM.EventEnum>
    {
        /// <summary>
        /// Events of the UserGroup FSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum EventEnum
        {
            /// <summary>
            /// Each event's JSON form is its EnumMember value via StringEnumConverter, e.g.
            /// "desactivate"; the explicit numbers fix the integer values.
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
        /// States of the UserGroupFSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum StateEnum
        {
            [System.Runtime.Serialization.EnumMember(Value = "Active")]
            Active = 0,
            [System.Runtime.Serialization.EnumMember(Value = "Inactive")]
            Inactive = 1,
            [System.Runtime.Serialization.EnumMember(Value = "Reserved")]
            Reserved = 2
        }

        public UserGroupFSM()
        {
            // The Create transition follows Start before any state is added; each later transition
            // belongs under the AddSimpleState just above it.
            FSMContext<UserGroupFSM.StateEnum, UserGroupFSM.EventEnum> fsmContext = Start();            
            AddTransition(fsmContext, EventEnum.Create, StateEnum.Active);            
            AddSimpleState(fsmContext, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.Desactivate, StateEnum.Inactive);            
            AddTransition(fsmContext, EventEnum.Update, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.Delete);
            AddSimpleState(fsmContext, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Reactivate, StateEnum.Active);
            // Updating an inactive group leaves it Inactive.
            AddTransition(fsmContext, EventEnum.Update, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Delete);
            AddSimpleState(fsmContext, StateEnum.Reserved);            
        }
    }
}
