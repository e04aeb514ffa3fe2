/*
 * Defines the lifecycle of a DC object as a state machine on the generic FSM base, covering both
 * local editing and an LTA track. Each AddSimpleState call is followed by the transitions that
 * leave that state, so moving a line under another state changes the graph. Created is the hub:
 * from there an object can be reserved, logically deleted, sent to LTA transfer, or put on one of
 * two LTA creation paths. States named LTASync* are pending: a Sync event commits each one to a
 * settled LTA* state. EndLTA sends settled LTA states to LTAExpired.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.FiniteStateMachines
{
    public class DCObjectFSM : FSM<DCObjectFSM.StateEnum, DCObjectFSM.EventEnum>
    {
        /// <summary>
        /// The JSON text of each event is its lower camel EnumMember value, such as
        /// "askLTATransfer", not the C# member name.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum EventEnum
        {
            [EnumMember(Value = "create")]
            Create,
            [EnumMember(Value = "update")]
            Update,
            [EnumMember(Value = "logicalDelete")]
            LogicalDelete,
            [EnumMember(Value = "reserve")]
            Reserve,
            [EnumMember(Value = "askLTATransfer")]
            AskLTATransfer,
            [EnumMember(Value = "createLTA")]
            CreateLTA,
            [EnumMember(Value = "replacementLTA")]
            ReplacementLTA,
            [EnumMember(Value = "delete")]
            Delete,
            [EnumMember(Value = "logicalUndelete")]
            LogicalUndelete,
            [EnumMember(Value = "unreserve")]
            Unreserve,
            [EnumMember(Value = "sync")]
            Sync,
            [EnumMember(Value = "syncError")]
            SyncError,
            [EnumMember(Value = "endLTA")]
            EndLTA,
            [EnumMember(Value = "askLTARestore")]
            AskLTARestore,
            [EnumMember(Value = "revert")]
            Revert,
            [EnumMember(Value = "replace")]
            Replace
        }

        /// <summary>
        /// State values match the C# names, so renaming a member without its EnumMember value keeps
        /// the stored JSON unchanged.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            [EnumMember(Value = "Created")]
            Created,
            [EnumMember(Value = "Deleted")]
            Deleted,
            [EnumMember(Value = "Reserved")]
            Reserved,
            [EnumMember(Value = "LTATransfering")]
            LTATransfering,
            [EnumMember(Value = "LTARestoring")]
            LTARestoring,
            [EnumMember(Value = "LTASynced")]
            LTASynced,
            [EnumMember(Value = "LTAUnSynced")]
            LTAUnSynced,
            [EnumMember(Value = "LTASyncUpdated")]
            LTASyncUpdated,
            [EnumMember(Value = "LTASyncReplaced")]
            LTASyncReplaced,
            [EnumMember(Value = "LTAReplaced")]
            LTAReplaced,
            [EnumMember(Value = "LTASyncReplacement")]
            LTASyncReplacement,
            [EnumMember(Value = "LTASyncDeleted")]
            LTASyncDeleted,
            [EnumMember(Value = "LTADeleted")]
            LTADeleted,
            [EnumMember(Value = "LTASyncCreated")]
            LTASyncCreated,
            [EnumMember(Value = "LTACreated")]
            LTACreated,
            [EnumMember(Value = "LTAExpired")]
            LTAExpired,
            [EnumMember(Value = "System")]
            System
        }

        public DCObjectFSM()
        {
            var context = Start();
            // The entry transition, written before any AddSimpleState, is the only one that
            // targets Created without coming from another state.
            AddTransition(context, EventEnum.Create, StateEnum.Created);

            AddSimpleState(context, StateEnum.Created);
            AddTransition(context, EventEnum.Update, StateEnum.Created);
            AddTransition(context, EventEnum.LogicalDelete, StateEnum.Deleted);
            AddTransition(context, EventEnum.Reserve, StateEnum.Reserved);
            AddTransition(context, EventEnum.AskLTATransfer, StateEnum.LTATransfering);
            AddTransition(context, EventEnum.CreateLTA, StateEnum.LTASyncCreated);
            AddTransition(context, EventEnum.ReplacementLTA, StateEnum.LTASyncReplacement);
            // Delete names no target state, here and in every other group where it appears, unlike
            // LogicalDelete, which leads to Deleted or LTASyncDeleted.
            AddTransition(context, EventEnum.Delete);

            // Deleted is a soft delete: LogicalUndelete returns the object to Created with its
            // local transitions available again.
            AddSimpleState(context, StateEnum.Deleted);
            AddTransition(context, EventEnum.LogicalUndelete, StateEnum.Created);
            AddTransition(context, EventEnum.Delete);


            AddSimpleState(context, StateEnum.Reserved);
            AddTransition(context, EventEnum.Update, StateEnum.Reserved);
            AddTransition(context, EventEnum.Unreserve, StateEnum.Created);
            AddTransition(context, EventEnum.LogicalDelete, StateEnum.Deleted);
            AddTransition(context, EventEnum.Delete);

            // Transfer and restore end the same way: Sync leads to LTASynced and SyncError to
            // LTAUnSynced.
            AddSimpleState(context, StateEnum.LTATransfering);
            AddTransition(context, EventEnum.Sync, StateEnum.LTASynced);
            AddTransition(context, EventEnum.SyncError, StateEnum.LTAUnSynced);

            AddSimpleState(context, StateEnum.LTARestoring);
            AddTransition(context, EventEnum.Sync, StateEnum.LTASynced);
            AddTransition(context, EventEnum.SyncError, StateEnum.LTAUnSynced);

            // Update here moves the object to LTAUnSynced rather than keeping it synced. For
            // example, LTASynced, then Update, then Revert ends back in LTASynced.
            AddSimpleState(context, StateEnum.LTASynced);
            AddTransition(context, EventEnum.EndLTA, StateEnum.LTAExpired);
            AddTransition(context, EventEnum.AskLTARestore, StateEnum.LTARestoring);
            AddTransition(context, EventEnum.Update, StateEnum.LTAUnSynced);


            // From LTAUnSynced the object can keep being updated, be transferred or restored
            // again, or go back to LTASynced through Revert.
            AddSimpleState(context, StateEnum.LTAUnSynced);
            AddTransition(context, EventEnum.Update, StateEnum.LTAUnSynced);
            AddTransition(context, EventEnum.AskLTARestore, StateEnum.LTARestoring);
            AddTransition(context, EventEnum.AskLTATransfer, StateEnum.LTATransfering);
            AddTransition(context, EventEnum.Revert, StateEnum.LTASynced);

            // Trace of the pending path: Create, CreateLTA, Sync, Update, Sync gives Created,
            // LTASyncCreated, LTACreated, LTASyncUpdated, LTACreated. Repeated Update calls before
            // Sync keep the object in LTASyncUpdated.
            AddSimpleState(context, StateEnum.LTASyncUpdated);
            AddTransition(context, EventEnum.Update, StateEnum.LTASyncUpdated);
            AddTransition(context, EventEnum.Sync, StateEnum.LTACreated);

            // Revert cancels a pending replace and returns to LTACreated; Sync settles it as
            // LTAReplaced.
            AddSimpleState(context, StateEnum.LTASyncReplaced);
            AddTransition(context, EventEnum.Revert, StateEnum.LTACreated);
            AddTransition(context, EventEnum.Sync, StateEnum.LTAReplaced);

            AddSimpleState(context, StateEnum.LTAReplaced);
            AddTransition(context, EventEnum.EndLTA, StateEnum.LTAExpired);

            // Unlike the other pending states, LTASyncReplacement also accepts Delete and
            // LogicalDelete. LogicalDelete sends it to the local Deleted state.
            AddSimpleState(context, StateEnum.LTASyncReplacement);
            AddTransition(context, EventEnum.Update, StateEnum.LTASyncReplacement);
            AddTransition(context, EventEnum.Sync, StateEnum.LTACreated);
            AddTransition(context, EventEnum.Delete);
            AddTransition(context, EventEnum.LogicalDelete, StateEnum.Deleted);

            // LogicalUndelete cancels a pending deletion and goes back to LTACreated, while Sync
            // settles it as LTADeleted.
            AddSimpleState(context, StateEnum.LTASyncDeleted);
            AddTransition(context, EventEnum.LogicalUndelete, StateEnum.LTACreated);
            AddTransition(context, EventEnum.Sync, StateEnum.LTADeleted);

            AddSimpleState(context, StateEnum.LTADeleted);
            AddTransition(context, EventEnum.EndLTA, StateEnum.LTAExpired);

            AddSimpleState(context, StateEnum.LTASyncCreated);
            AddTransition(context, EventEnum.Update, StateEnum.LTASyncCreated);
            AddTransition(context, EventEnum.Sync, StateEnum.LTACreated);

            // These two calls come after a blank line but before the next AddSimpleState, so they
            // sit in the LTASyncCreated group with the two calls above.
            AddTransition(context, EventEnum.Delete);
            AddTransition(context, EventEnum.LogicalDelete, StateEnum.Deleted);

            // LTACreated is the settled hub of the LTA track. Update, Replace, ReplacementLTA and
            // LogicalDelete each lead to a pending LTASync* state, and EndLTA leads to LTAExpired.
            AddSimpleState(context, StateEnum.LTACreated);
            AddTransition(context, EventEnum.Update, StateEnum.LTASyncUpdated);

            AddTransition(context, EventEnum.EndLTA, StateEnum.LTAExpired);
            AddTransition(context, EventEnum.Replace, StateEnum.LTASyncReplaced);
            AddTransition(context, EventEnum.ReplacementLTA, StateEnum.LTASyncReplacement);
            AddTransition(context, EventEnum.LogicalDelete, StateEnum.LTASyncDeleted);

            // An expired object can still be deleted, or logically deleted into LTASyncDeleted,
            // where it waits for Sync or LogicalUndelete.
            AddSimpleState(context, StateEnum.LTAExpired);
            AddTransition(context, EventEnum.Delete);
            AddTransition(context, EventEnum.LogicalDelete, StateEnum.LTASyncDeleted);

            // System is registered with no transitions, and no transition in this machine targets
            // it.
            AddSimpleState(context, StateEnum.System);
        }
    }
}
