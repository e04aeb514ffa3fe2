/*
 * Models named-state machines that subclasses build in their constructors through Start,
 * AddSimpleState, AddMetaState, AddTransition and PopMetaState, moving a shared FSMContext cursor
 * so each transition attaches to the most recently added state. Transitions added before any state
 * become start transitions, which apply when the current state is null. A lookup resolves the
 * state name through a dictionary, then searches that state's own transitions before those of
 * enclosing meta states, so inner definitions override shared ones. A transition with a null
 * target ends the object, and GetNextState reports it as a null name.
 */
using System;
using System.Collections.Generic;

namespace TorroVan.FiniteStateMachines
{
    public class FSM
    {
        /// <summary>
        /// Target of the transitions that end the object's life: the null state.
        /// </summary>
        public const string FSM_END = null;

        /// <summary>
        /// Holds every simple state by name, including names that only appeared as transition
        /// targets, because GetOrCreateSimpleState registers those too.
        /// </summary>
        private Dictionary<string, FSMSimpleState> NameToSimpleState;
        /// <summary>
        /// Transitions declared while the builder had no current state; they are consulted only
        /// when the current state is null.
        /// </summary>
        private LinkedList<FSMTransition> StartTransitions;

        public FSM()
        {
            NameToSimpleState = new Dictionary<string, FSMSimpleState>();
            StartTransitions = new LinkedList<FSMTransition>();
        }

        /// <summary>
        /// A null currentState means the object does not exist yet. An unknown state or event
        /// throws FSMException, and a null result means the transition ends the object.
        /// </summary>
        public string GetNextState(string currentState, string eventName)
        {
            if (currentState == null)
            {
                var startTransition = FindMatchingTransition(StartTransitions, eventName);
                if (startTransition == null)
                {
                    throw new FSMException("Unknown start event '" + eventName + "' in FSM class '" + this.GetType().Name + "'.");
                }

                return GetNameOfSimpleState(startTransition.GetNextState());
            }
            else
            {
                var state = GetSimpleState(currentState);
                var transition = FindMatchingTransition(state, eventName);
                if (transition == null)
                {
                    throw new FSMException("Unkwown event '" + eventName + "' triggered from state '" + currentState + "' in FSM class '" + this.GetType().Name + "'.");
                }

                return GetNameOfSimpleState(transition.GetNextState());
            }
        }

        /// <summary>
        /// Walks from the state up through its parent meta states looking for eventName. There is
        /// no null-state branch here, so currentState must be a registered name: an unknown name
        /// throws FSMException, and a null name makes the dictionary lookup throw
        /// ArgumentNullException.
        /// </summary>
        public bool IsEventAvailable(string currentState, string eventName)
        {
            for (FSMState state = GetSimpleState(currentState); state != null; state = state.ParentMetaState)
            {
                foreach (FSMTransition transition in state.OutgoingTransitions)
                {
                    if (transition.GetEventName().Equals(eventName))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// For a null state, returns the start events as declared. Otherwise lists each event once,
        /// from the state itself outward to its outermost meta state; UserFSM's "Inactive" gives
        /// reactivate, invalidLicense, update, delete.
        /// </summary>
        public LinkedList<string> GetAvailableEvents(string currentState)
        {
            LinkedList<string> availableEvents = new LinkedList<string>();

            if (currentState == null)
            {
                foreach (FSMTransition transition in StartTransitions)
                {
                    availableEvents.AddLast(transition.GetEventName());
                }
            }
            else
            {
                for (FSMState state = GetSimpleState(currentState); state != null; state = state.ParentMetaState)
                {
                    foreach (FSMTransition transition in state.OutgoingTransitions)
                    {
                        if (!availableEvents.Contains(transition.GetEventName()))
                        {
                            availableEvents.AddLast(transition.GetEventName());
                        }
                    }
                }
            }

            return availableEvents;
        }

        /// <summary>
        /// Tests every registered name with IsEventAvailable. Start transitions are not considered,
        /// so in UserFSM the start-only event "create" yields an empty list.
        /// </summary>
        public LinkedList<string> GetStatesAllowingEvent(string eventName)
        {
            LinkedList<string> statesAllowingEvent = new LinkedList<string>();

            foreach (string state in NameToSimpleState.Keys)
            {
                if (IsEventAvailable(state, eventName))
                {
                    statesAllowingEvent.AddLast(state);
                }
            }

            return statesAllowingEvent;
        }

        /// <summary>
        /// Maps a name to its state, throwing FSMException for any name never registered.
        /// </summary>
        private FSMSimpleState GetSimpleState(string name)
        {
            FSMSimpleState state;
            NameToSimpleState.TryGetValue(name, out state);
            if (state == null)
            {
                throw new FSMException("Unknown state '" + name + "' in FSM class '" + this.GetType().Name + "'.");
            }

            return state;
        }

        /// <summary>
        /// Searches the given state first, then each enclosing meta state, and returns the first
        /// match; it returns null when no level handles the event.
        /// </summary>
        private FSMTransition FindMatchingTransition(FSMState s, string eventName)
        {
            FSMTransition transition = null;
            while (s != null)
            {
                transition = FindMatchingTransition(s.OutgoingTransitions, eventName);
                if (transition != null)
                {
                    return transition;
                }

                s = s.ParentMetaState;
            }
            return null;
        }

        /// <summary>
        /// The first match in declaration order wins, so when a state repeats an event, its
        /// earliest transition is used.
        /// </summary>
        private FSMTransition FindMatchingTransition(LinkedList<FSMTransition> transitions, string eventName)
        {
            foreach (FSMTransition transition in transitions)
            {
                if (transition.GetEventName().Equals(eventName))
                {
                    return transition;
                }
            }
            return null;
        }

        private string GetNameOfSimpleState(FSMSimpleState ss)
        {
            if (ss == null)
            {
                return null;
            }
            return ss.Name;
        }

        /// <summary>
        /// Begins a build: the fresh context has no current state, so the AddTransition calls that
        /// follow create start transitions.
        /// </summary>
        protected FSMContext Start()
        {
            return new FSMContext();
        }

        /// <summary>
        /// Opens a meta state nested in the current one and makes it the current state.
        /// AddTransition calls made right after it, before the next AddSimpleState, are inherited
        /// by every simple state added until PopMetaState.
        /// </summary>
        protected void AddMetaState(FSMContext context)
        {
            FSMMetaState metaState = new FSMMetaState();
            metaState.ParentMetaState = context.LastMetaState;
            context.LastMetaState = metaState;
            context.LastState = metaState;
        }

        /// <summary>
        /// Registers the state if it is new, links it to the open meta state if there is one, and
        /// makes it the owner of the AddTransition calls that follow.
        /// </summary>
        protected void AddSimpleState(FSMContext context, string name)
        {
            FSMSimpleState simpleState = GetOrCreateSimpleState(context, name);
            if (context.LastMetaState != null)
            {
                simpleState.ParentMetaState = context.LastMetaState;
                context.LastMetaState.InnerStates.AddLast(simpleState);
            }
            context.LastState = simpleState;
        }

        protected void AddTransition(FSMContext context, string eventName, string nextState)
        {
            // A null nextState yields a null target, which GetNextState turns into the end-of-life
            // null state.
            FSMSimpleState goTo = GetOrCreateSimpleState(context, nextState);
            FSMTransition transition = new FSMTransition(eventName, goTo);
            if (context.LastState == null)
            {
                StartTransitions.AddLast(transition);
            }
            else
            {
                context.LastState.OutgoingTransitions.AddLast(transition);
            }
        }

        /// <summary>
        /// Closes the innermost meta state and must follow a matching AddMetaState. LastState is
        /// left unchanged, so a transition added next still attaches to the previous state.
        /// </summary>
        protected void PopMetaState(FSMContext context)
        {
            context.LastMetaState = context.LastMetaState.ParentMetaState;
        }

        /// <summary>
        /// Returns null for a null name, which stands for the end state; otherwise reuses the
        /// registered state or creates and registers a new one.
        /// </summary>
        private FSMSimpleState GetOrCreateSimpleState(FSMContext context, string name)
        {
            if (name == null)
            {
                return null;
            }

            FSMSimpleState simpleState = null;
            if (NameToSimpleState.ContainsKey(name))
            {
                simpleState = NameToSimpleState[name];
            }

            if (simpleState == null)
            {
                simpleState = new FSMSimpleState(name);
                NameToSimpleState.Add(name, simpleState);
            }

            return simpleState;
        }

        /// <summary>
        /// Copies the registered state names in dictionary enumeration order, including names that
        /// are only transition targets.
        /// </summary>
        public List<string> GetAllState()
        {
            List<string> names = new List<string>();

            foreach (string state in NameToSimpleState.Keys)
            {
                names.Add(state);
            }

            return names;
        }
    }

    /// <summary>
    /// Builder cursor: LastMetaState is the innermost open meta state and LastState receives the
    /// next transition; both are null before the first state is added.
    /// </summary>
    public class FSMContext
    {
        public FSMMetaState LastMetaState;
        public FSMState LastState;

        public FSMContext()
        {
            LastMetaState = null;
            LastState = null;
        }
    }

    public class FSMException : Exception
    {
        public FSMException(string errorMessage) : base(errorMessage) { }
    }

    /// <summary>
    /// Groups simple states so that transitions declared on it apply to each inner state that does
    /// not define the same event itself.
    /// </summary>
    public class FSMMetaState : FSMState
    {
        public LinkedList<FSMState> InnerStates;

        public FSMMetaState()
        {
            InnerStates = new LinkedList<FSMState>();
        }
    }

    public class FSMSimpleState : FSMState
    {
        public string Name;

        public FSMSimpleState(string name)
        {
            Name = name;
        }
    }

    public abstract class FSMState
    {
        public FSMMetaState ParentMetaState;
        public LinkedList<FSMTransition> OutgoingTransitions;

        public FSMState()
        {
            ParentMetaState = null;
            OutgoingTransitions = new LinkedList<FSMTransition>();
        }
    }

    /// <summary>
    /// Immutable pair of an event name and a target state; a null target marks a transition that
    /// ends the object.
    /// </summary>
    public class FSMTransition
    {
        private string EventName;
        private FSMSimpleState NextState;

        public FSMTransition(string eventName, FSMSimpleState nextState)
        {
            EventName = eventName;
            NextState = nextState;
        }

        public string GetEventName()
        {
            return EventName;
        }

        public FSMSimpleState GetNextState()
        {
            return NextState;
        }
    }
}
