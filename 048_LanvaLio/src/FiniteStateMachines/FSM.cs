/*
 * Implements a generic finite state machine. A subclass builds the graph once in its constructor,
 * and callers then query it by state and event. Building goes through an FSMContext cursor from
 * Start. AddMetaState, AddSimpleState and PopMetaState choose where later AddTransition calls
 * attach. Transitions added before any state form the start list. Each enum value maps to one
 * simple state node, shared whether it appears as a source or a target. Lookups climb from a
 * simple state through its ParentMetaState chain, so an outer meta state's transitions apply to
 * its inner states unless an inner state matches the event first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvaLio.Extensions;

namespace LanvaLio.FiniteStateMachines
{
    /// <summary>
    /// Raised when no transition matches the event for the given current state, or for the start
    /// list.
    /// </summary>
    public class FSMException : Exception
    {
        public FSMException(string errorMessage) : base (errorMessage)
        {
            
        }
    }

    /// <summary>
    /// Holds the build cursor. LastMetaState is the meta state that new simple states nest under.
    /// LastState is the state new transitions attach to, and it stays null until the first state is
    /// added. The internal constructor limits creation to this assembly, where FSM.Start makes one.
    /// </summary>
    public class FSMContext<TS, TE>
    {
        internal FSMContext()
        {
            
        }
        public FSMMetaState<TS, TE> LastMetaState { get; set; }
        public FSMState<TS, TE> LastState { get; set; }
    }

    /// <summary>
    /// ParentMetaState is the chain that transition lookups climb, and it is null at top level.
    /// OutgoingTransitions keep insertion order, which decides which transition wins when two share
    /// an event.
    /// </summary>
    public abstract class FSMState<TS, TE>
    {
        internal FSMState()
        {
            ParentMetaState = null;
            OutgoingTransitions = new LinkedList<FSMTransition<TS,TE>>();
        }
        public FSMMetaState<TS, TE> ParentMetaState { get; set; }
        public LinkedList<FSMTransition<TS, TE>> OutgoingTransitions { get; set; }
    }

    /// <summary>
    /// Has no enum value, so it can never be a transition target or a current state; it only
    /// carries transitions shared by the states nested under it.
    /// </summary>
    public class FSMMetaState<TS, TE> : FSMState<TS, TE>
    {
        internal FSMMetaState()
        {
            InnerStates = new LinkedList<FSMState<TS, TE>>();
        }
        public LinkedList<FSMState<TS, TE>> InnerStates { get; set; }
    }

    public class FSMSimpleState<TS, TE> : FSMState<TS, TE>
    {
        internal FSMSimpleState(TS value)
        {
            Value = value;
        }
        public TS Value { get; set; }
    }

    /// <summary>
    /// A null nextState marks an event that is accepted but leads to no state.
    /// </summary>
    public class FSMTransition<TS, TE>
    {
        private readonly TE eventValue;
        private readonly FSMSimpleState<TS, TE> nextState;

        internal FSMTransition(TE eventValue, FSMSimpleState<TS, TE> nextState)
        {
            this.eventValue = eventValue;
            this.nextState = nextState;
        }
        public TE GetEvent()
        {
            return eventValue;
        }

        public FSMSimpleState<TS, TE> GetNextState()
        {
            return nextState;
        }
    }

    public class FSM<TS, TE> where TS : struct, Enum where TE : Enum
    {
        /// <summary>
        /// Filled lazily by GetOrCreateSimpleState, so a value seen only as a transition target is
        /// registered too.
        /// </summary>
        private readonly Dictionary<TS, FSMSimpleState<TS, TE>> stateValueToSimpleState;
        /// <summary>
        /// Consulted only when the current state is null.
        /// </summary>
        private readonly LinkedList<FSMTransition<TS, TE>> startTransitions;

        public FSM()
        {
            stateValueToSimpleState = new Dictionary<TS, FSMSimpleState<TS,TE>>();
            startTransitions = new LinkedList<FSMTransition<TS, TE>>();
        }

        /// <summary>
        /// A null state compares as a null Value string against the enum's EnumMember string.
        /// </summary>
        public static bool Equals(Messages.MState state, TS fsmState)
        {
            return string.Equals(state?.Value, fsmState.ToEnumMemberValue<string>());
        }

        public static TS ConvertState(Messages.MState state)
        {
            return (TS)EnumExtensions.ParseEnumMemberValue<string>(state?.Value, typeof(TS));
        }

        public static Messages.MState ConvertState(TS fsmState)
        {
            return new Messages.MState(fsmState.ToEnumMemberValue<string>());
        }

        /// <summary>
        /// A null currentState selects the start list, and a non-null one walks the state's meta
        /// chain. An event with no matching transition throws FSMException rather than returning
        /// false. False means only that the matched transition has no target, and then nextState is
        /// default.
        /// </summary>
        public bool TryGetNextState(TS? currentState, TE eventValue, out TS nextState)
        {
            FSMSimpleState<TS, TE> simpleNextState;
            if (currentState == null)
            {
                FSMTransition<TS, TE> startTransition = FindMatchingTransition(startTransitions, eventValue);
                if (startTransition == null)
                {
                    throw new FSMException("Unknown start event '" + eventValue + "' in FSM class '" + GetType().Name + "'.");
                }
                simpleNextState = startTransition.GetNextState();
            }
            else
            {
                // GetSimpleState uses the dictionary indexer, so a state value that was never
                // registered throws KeyNotFoundException here.
                FSMSimpleState<TS, TE> fsmSimpleState = GetSimpleState(currentState.Value);
                FSMTransition<TS, TE> transition = FindMatchingTransition(fsmSimpleState, eventValue);
                if (transition == null)
                {
                    throw new FSMException("Unkwown event '" + eventValue + "' triggered from state '" + currentState + "' in FSM class '" + GetType().Name +
                                           "'.");
                }
                simpleNextState = transition.GetNextState();
            }
            if (simpleNextState != null)
            {
                nextState = simpleNextState.Value;
                return true;
            }
            else
            {
                nextState = default;
                return false;
            }
        }

        /// <summary>
        /// Unlike TryGetNextState, this never consults start transitions and returns true even for
        /// transitions without a target.
        /// </summary>
        public bool IsEventAvailable(TS currentState, TE eventValue)
        {
            FSMState<TS, TE> fsmState = GetSimpleState(currentState);
            while (fsmState != null)
            {
                foreach (FSMTransition<TS, TE> transition in fsmState.OutgoingTransitions)
                {
                    if (transition.GetEvent().Equals(eventValue))
                    {
                        return true;
                    }
                }
                fsmState = fsmState.ParentMetaState;
            }
            return false;
        }

        public bool IsEventAvailable(Messages.MState currentState, TE eventValue)
        {
            return IsEventAvailable(ConvertState(currentState), eventValue);
        }

        /// <summary>
        /// For a null state this returns start events in registration order, without
        /// de-duplication. Otherwise the inner state's events come first, then those of each
        /// enclosing meta state, skipping events already listed.
        /// </summary>
        public LinkedList<TE> GetAvailableEvents(TS? currentState)
        {
            LinkedList<TE> eventsList = new LinkedList<TE>();
            if (currentState == null)
            {
                foreach (FSMTransition<TS, TE> transition in startTransitions)
                {
                    eventsList.AddLast(transition.GetEvent());
                }
            }
            else
            {
                FSMState<TS, TE> fsmState = GetSimpleState(currentState.Value);
                while (fsmState != null)
                {
                    foreach (FSMTransition<TS, TE> transition in fsmState.OutgoingTransitions)
                    {
                        if (!eventsList.Contains(transition.GetEvent()))
                        {
                            eventsList.AddLast(transition.GetEvent());
                        }
                    }
                    fsmState = fsmState.ParentMetaState;
                }
            }
            return eventsList;
        }

        /// <summary>
        /// Checks every registered state, including ones known only as targets. For example,
        /// ExternalTableListFSM with Delete yields Active and Inactive.
        /// </summary>
        public LinkedList<TS> GetStatesAllowingEvent(TE eventValue)
        {
            LinkedList<TS> statesList = new LinkedList<TS>();
            foreach (TS stateValue in stateValueToSimpleState.Keys)
            {
                if (IsEventAvailable(stateValue, eventValue))
                {
                    statesList.AddLast(stateValue);
                }
            }
            return statesList;
        }

        protected FSMContext<TS, TE> Start()
        {
            return new FSMContext<TS, TE>();
        }

        /// <summary>
        /// Nests the new meta state under the open one and makes it the attachment point for
        /// transitions. Lookups follow only the ParentMetaState link, so that link is what makes
        /// the nesting effective.
        /// </summary>
        protected void AddMetaState(FSMContext<TS, TE> context)
        {
            FSMMetaState<TS, TE> metaState = new FSMMetaState<TS, TE>();
            metaState.ParentMetaState = context.LastMetaState;
            context.LastMetaState = metaState;
            context.LastState = metaState;
        }

        /// <summary>
        /// Reuses the node if the value was already seen as a target. Making it LastState routes
        /// the following AddTransition calls to it.
        /// </summary>
        protected void AddSimpleState(FSMContext<TS, TE> context, TS stateValue)
        {
            FSMSimpleState<TS, TE> simpleState = GetOrCreateSimpleState(stateValue);
            if (context.LastMetaState != null)
            {
                simpleState.ParentMetaState = context.LastMetaState;
                context.LastMetaState.InnerStates.AddLast(simpleState);
            }
            context.LastState = simpleState;
        }

        /// <summary>
        /// Appends after any earlier transition with the same event on this state;
        /// FindMatchingTransition returns the first, so the later one is never chosen.
        /// </summary>
        protected void AddTransition(FSMContext<TS, TE> context, TE eventValue, TS nextStateValue)
        {
            FSMSimpleState<TS, TE> nextSimpleState = GetOrCreateSimpleState(nextStateValue);
            FSMTransition<TS, TE> transition = new FSMTransition<TS, TE>(eventValue, nextSimpleState);
            if (context.LastState == null)
            {
                startTransitions.AddLast(transition);
            }
            else
            {
                context.LastState.OutgoingTransitions.AddLast(transition);
            }
        }

        protected void AddTransition(FSMContext<TS, TE> context, TE eventValue)
        {
            FSMTransition<TS, TE> transition = new FSMTransition<TS, TE>(eventValue, null);
            if (context.LastState == null)
            {
                startTransitions.AddLast(transition);
            }
            else
            {
                context.LastState.OutgoingTransitions.AddLast(transition);
            }
        }

        /// <summary>
        /// Requires an open meta state, since a null LastMetaState is dereferenced. LastState is
        /// left unchanged, so following transitions still attach to the previous state.
        /// </summary>
        protected void PopMetaState(FSMContext<TS, TE> context)
        {
            context.LastMetaState = context.LastMetaState.ParentMetaState;
        }

        private FSMSimpleState<TS, TE> GetSimpleState(TS stateValue)
        {
            FSMSimpleState<TS, TE> simpleState =
                stateValueToSimpleState[stateValue];
            if (simpleState == null)
            {
                throw new FSMException("Unknown state '" + stateValue + "' in FSM class '" + GetType().Name + "'.");
            }
            return simpleState;
        }

        /// <summary>
        /// The innermost state is tried first, so its own transition overrides a same-event
        /// transition on any enclosing meta state.
        /// </summary>
        private FSMTransition<TS, TE> FindMatchingTransition(FSMState<TS, TE> s, TE eventValue)
        {
            FSMState<TS, TE> currentState = s;
            while (currentState != null)
            {
                FSMTransition<TS, TE> transition =
                    FindMatchingTransition(currentState.OutgoingTransitions, eventValue);
                if (transition != null)
                {
                    return transition;
                }
                currentState = currentState.ParentMetaState;
            }
            return null;
        }

        private FSMTransition<TS, TE> FindMatchingTransition(LinkedList<FSMTransition<TS, TE>> transitions, TE eventValue)
        {
            foreach (FSMTransition<TS, TE> transition in transitions)
            {
                if (transition.GetEvent().Equals(eventValue))
                {
                    return transition;
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps one node per state value, so a state added by AddSimpleState is the same object
        /// other transitions point to.
        /// </summary>
        private FSMSimpleState<TS, TE> GetOrCreateSimpleState(TS stateValue)
        {
            FSMSimpleState<TS, TE> simpleState = null;
            if (stateValueToSimpleState.ContainsKey(stateValue))
            {
                simpleState = stateValueToSimpleState[stateValue];
            }
            if (simpleState == null)
            {
                simpleState = new FSMSimpleState<TS, TE>(stateValue);
                stateValueToSimpleState.Add(stateValue, simpleState);
            }
            return simpleState;
        }
    }

}
