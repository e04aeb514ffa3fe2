using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Search filter allowing to search on a task.
    /// </summary>
    [Serializable]
    public class MDCObjectSearchFilterOnTask
        : MDCObjectSearchFilterBase
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSearchFilterOnTask()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSearchFilterOnTask(MDCObjectSearchFilterOnTask toCopy)
            : base(toCopy)
        {
            // A new list is built, but the MState items are shared with the source. A null States
            // in the source throws here.
            States = new List<MState>(toCopy.States); //Enumerable
            ShowStates = toCopy.ShowStates;
            Basket = toCopy.Basket != null ? Activator.CreateInstance(toCopy.Basket.GetType(), toCopy.Basket) as MCode : null;
            ShowBasket = toCopy.ShowBasket;
            CreateUser = toCopy.CreateUser != null ? Activator.CreateInstance(toCopy.CreateUser.GetType(), toCopy.CreateUser) as MCode : null;
            ShowCreateUser = toCopy.ShowCreateUser;
            // Operator here is an MCode for the task operator, not a logical combination operator.
            Operator = toCopy.Operator != null ? Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) as MCode : null;
            ShowOperator = toCopy.ShowOperator;
            MinCreationDate = toCopy.MinCreationDate;
            MaxCreationDate = toCopy.MaxCreationDate;
            ShowCreationDate = toCopy.ShowCreationDate;
            MinEndDate = toCopy.MinEndDate;
            MaxEndDate = toCopy.MaxEndDate;
            ShowEndDate = toCopy.ShowEndDate;
            Priority = toCopy.Priority;
            ShowPriority = toCopy.ShowPriority;
        }

        #endregion

        #region Public attributes
       
        /// <summary>
        /// The list of tasks states to filter on.
        /// </summary>
        [JsonProperty(PropertyName = "states")]
        public IList<MState> States { get; set; } = new List<MState>();

        /// <summary>
        /// True to filter on the given states
        /// </summary>
        [JsonProperty(PropertyName = "showStates")]
        public bool ShowStates { get; set; }

        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "basket")]
        public MCode Basket { get; set; }

        /// <summary>
        /// True to filter on the given basket
        /// </summary>
        [JsonProperty(PropertyName = "showBasket")]
        public bool ShowBasket { get; set; }

        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "createUser")]
        public MCode CreateUser { get; set; }

        /// <summary>
        /// True to filter on the given create user
        /// </summary>
        [JsonProperty(PropertyName = "showCreateUser")]
        public bool ShowCreateUser { get; set; }

        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "operator")]
        public MCode Operator { get; set; }

        /// <summary>
        /// True to filter on the given operator
        /// </summary>
        [JsonProperty(PropertyName = "showOperator")]
        public bool ShowOperator { get; set; }

        /// <summary>
        /// The minimum creation date (included).
        /// </summary>
        [JsonProperty(PropertyName = "minCreationDate")]
        public DateTime? MinCreationDate { get; set; }

        /// <summary>
        /// The maximum creation date (included).
        /// </summary>
        [JsonProperty(PropertyName = "maxCreationDate")]
        public DateTime? MaxCreationDate { get; set; }

        /// <summary>
        /// True to filter on the given creation dates
        /// </summary>
        [JsonProperty(PropertyName = "showCreationDate")]
        public bool ShowCreationDate { get; set; }

        /// <summary>
        /// The minimum date for the date this task switched in a final state (ie deleted, replaced or closed state).
        /// </summary>
        [JsonProperty(PropertyName = "minEndDate")]
        public DateTime? MinEndDate { get; set; }

        /// <summary>
        /// The maximum date for the date this task switched in a final state (ie deleted, replaced or closed state).
        /// </summary>
        [JsonProperty(PropertyName = "maxEndDate")]
        public DateTime? MaxEndDate { get; set; }

        /// <summary>
        /// True to filter on the given end dates
        /// </summary>
        [JsonProperty(PropertyName = "showEndDate")]
        public bool ShowEndDate { get; set; }

        /// <summary>
        /// The minimal task priority.
        /// </summary>
        [JsonProperty(PropertyName = "priority")]
        public int? Priority { get; set; }

        /// <summary>
        /// True to filter on the given priority
        /// </summary>
        [JsonProperty(PropertyName = "showPriority")]
        public bool ShowPriority { get; set; }
        #endregion

        #region Public methods
        
        /// <summary>
        /// Default initialization method.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        
        /// <summary>
        /// Simplifies the current search filter. Basically if it does not contain any actual
        /// filtering, null is returned.
        /// </summary>
        public override MDCObjectSearchFilterBase ComputeSimplifiedCopy()
        {
            //Key attributes whose value cannot be 'null'
            if (States.Count == 0 &&
                CreateUser == null &&
                Operator == null &&
                Priority == null &&
                Basket == null &&
                MinCreationDate == null &&
                MaxCreationDate == null &&
                MinEndDate == null &&
                MaxEndDate == null)
            {
                // Null only when every criterion is unset; an empty States list counts as unset.
                // The Show flags play no part in this test.
                return null;
            }

            // States is passed by reference, so the copy and this filter share one list. The Show
            // flags are copied from this filter.
            return new MDCObjectSearchFilterOnTask() 
            { 
                States = States,
                CreateUser = CreateUser,
                Operator = Operator,
                Basket = Basket,
                Priority = Priority,
                MinCreationDate = MinCreationDate,
                MaxCreationDate = MaxCreationDate,
                MinEndDate = MinEndDate,
                MaxEndDate = MaxEndDate,
                ShowStates = ShowStates,
                ShowBasket = ShowBasket,
                ShowCreateUser = ShowCreateUser,
                ShowOperator = ShowOperator,
                ShowCreationDate = ShowCreationDate,
                ShowEndDate = ShowEndDate,
                ShowPriority = ShowPriority
            };
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Method to initialize specific fields.
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Every Show flag starts true, so each criterion applies once its value is set.
            ShowStates = true;
            ShowBasket = true;
            ShowCreateUser = true;
            ShowOperator = true;
            ShowCreationDate = true;
            ShowEndDate = true;
            ShowPriority = true;
        }
        #endregion
    }
}
