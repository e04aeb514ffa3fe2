/*
 * Defines a user's lifecycle across Active, Inactive, Reserved and InvalidLicense, built in the
 * constructor on the FSM base. Create enters Active; Desactivate, Reactivate and InvalidLicense
 * move between Active, Inactive and InvalidLicense, Update keeps the current state, and Delete,
 * with no target state, is listed under those three. Reserved is added with no transitions under
 * it.
 */
using TorroVan.Types;

namespace LanvaLio.FiniteStateMachines
{
    /// <summary>
    /// Represents the Finite State Machine for the User element.
    /// </summary>
    public class UserFSM : FSM<UserFSM.StateEnum, UserFSM.EventEnum>
    {
        /// <summary>
        /// Events of the User FSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum EventEnum
        {
            [System.Runtime.Serialization.EnumMember(Value = "create")]
            Create = 0,
            [System.Runtime.Serialization.EnumMember(Value = "desactivate")]
            Desactivate = 1,
            /// <summary>
            /// InvalidLicense is both an event and a state; the event serializes as
            /// "invalidLicense" and the state as "InvalidLicense", differing only in the case of
            /// the first letter.
            /// </summary>
            [System.Runtime.Serialization.EnumMember(Value = "invalidLicense")]
            InvalidLicense = 2,
            [System.Runtime.Serialization.EnumMember(Value = "update")]
            Update = 3,
            [System.Runtime.Serialization.EnumMember(Value = "delete")]
            Delete = 4,
            [System.Runtime.Serialization.EnumMember(Value = "reactivate")]
            Reactivate = 5
        }

        /// <summary>
        /// States of the UserFSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum StateEnum
        {
            [System.Runtime.Serialization.EnumMember(Value = "Active")]
            Active = 0,
            [System.Runtime.Serialization.EnumMember(Value = "Inactive")]
            Inactive = 1,
            [System.Runtime.Serialization.EnumMember(Value = "Reserved")]
            Reserved = 2,
            [System.Runtime.Serialization.EnumMember(Value = "InvalidLicense")]
            InvalidLicense = 3
        }

        public UserFSM()
        {
            // Transitions are listed under the AddSimpleState of the state they leave, and the
            // first one, Create, sits right after Start before any state.
            FSMContext<UserFSM.StateEnum, UserFSM.EventEnum> fsmContext = Start();            
            AddTransition(fsmContext, EventEnum.Create, StateEnum.Active);            
            AddSimpleState(fsmContext, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.InvalidLicense, StateEnum.InvalidLicense);
            AddTransition(fsmContext, EventEnum.Update, StateEnum.Active);
            // Delete carries no target state; it appears under Active, Inactive and InvalidLicense
            // alike.
            AddTransition(fsmContext, EventEnum.Delete);
            AddSimpleState(fsmContext, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Reactivate, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.InvalidLicense, StateEnum.InvalidLicense);
            AddTransition(fsmContext, EventEnum.Update, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Delete);
            // Reserved is added directly before InvalidLicense, so no transition lines fall
            // between them.
            AddSimpleState(fsmContext, StateEnum.Reserved);
            AddSimpleState(fsmContext, StateEnum.InvalidLicense);
            AddTransition(fsmContext, EventEnum.Reactivate, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Update, StateEnum.InvalidLicense);
            // Firing InvalidLicense again while already in InvalidLicense is accepted and keeps
            // the state, as does Update.
            AddTransition(fsmContext, EventEnum.InvalidLicense, StateEnum.InvalidLicense);
            AddTransition(fsmContext, EventEnum.Delete);            
        }
    }
}
