/*
 * Describes the lifecycle of a registered database as a state machine on the generic FSM base.
 * Register puts a new entry in IEvaluating, where one of three internal events picks the next
 * state from what was found. NotInstalled and BadVersion each lead to Inactive through Install or
 * Upgrade. Inactive and Active switch through Reactivate and Desactivate, and Update keeps either
 * in place. Transitions are listed after the AddSimpleState call of the state they leave.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.FiniteStateMachines
{
    public class DatabaseFSM : FSM<DatabaseFSM.StateEnum, DatabaseFSM.EventEnum>
    {
        /// <summary>
        /// The internal_* events use snake case in JSON, while the other events are single
        /// lower-case words.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum EventEnum
        {
            [EnumMember(Value = "register")]
            Register,
            [EnumMember(Value = "internal_ok")]
            InternalOk,
            [EnumMember(Value = "internal_empty")]
            InternalEmpty,
            [EnumMember(Value = "internal_upgrade")]
            InternalUpgrade,
            [EnumMember(Value = "install")]
            Install,
            [EnumMember(Value = "unregister")]
            Unregister,
            [EnumMember(Value = "upgrade")]
            Upgrade,
            [EnumMember(Value = "update")]
            Update,
            [EnumMember(Value = "reactivate")]
            Reactivate,
            [EnumMember(Value = "desactivate")]
            Desactivate
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            [EnumMember(Value = "IEvaluating")]
            IEvaluating,
            [EnumMember(Value = "NotInstalled")]
            NotInstalled,
            [EnumMember(Value = "BadVersion")]
            BadVersion,
            [EnumMember(Value = "Inactive")]
            Inactive,
            [EnumMember(Value = "Active")]
            Active
        }

        public DatabaseFSM()
        {
            var context = Start();
            AddTransition(context, EventEnum.Register, StateEnum.IEvaluating);

            // IEvaluating has no Update or Unregister; it leaves only through InternalOk to
            // Inactive, InternalEmpty to NotInstalled, or InternalUpgrade to BadVersion.
            AddSimpleState(context, StateEnum.IEvaluating);
            AddTransition(context, EventEnum.InternalOk, StateEnum.Inactive);
            AddTransition(context, EventEnum.InternalEmpty, StateEnum.NotInstalled);
            AddTransition(context, EventEnum.InternalUpgrade, StateEnum.BadVersion);

            AddSimpleState(context, StateEnum.NotInstalled);
            AddTransition(context, EventEnum.Install, StateEnum.Inactive);
            // Unregister names no target state. It is registered for NotInstalled, BadVersion and
            // Inactive.
            AddTransition(context, EventEnum.Unregister);

            AddSimpleState(context, StateEnum.BadVersion);
            AddTransition(context, EventEnum.Upgrade, StateEnum.Inactive);
            AddTransition(context, EventEnum.Unregister);

            AddSimpleState(context, StateEnum.Inactive);
            AddTransition(context, EventEnum.Update, StateEnum.Inactive);
            AddTransition(context, EventEnum.Reactivate, StateEnum.Active);
            AddTransition(context, EventEnum.Unregister);

            // Active has no Unregister, so an active database must be deactivated first. For
            // example, Active, then Desactivate gives Inactive, and Unregister is accepted from
            // there.
            AddSimpleState(context, StateEnum.Active);
            AddTransition(context, EventEnum.Update, StateEnum.Active);
            AddTransition(context, EventEnum.Desactivate, StateEnum.Inactive);
        }
    }
}
