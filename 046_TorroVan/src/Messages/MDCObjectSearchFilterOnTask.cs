/*
 * A filter on tasks that pairs each criterion (states, basket, creating user, operator, creation
 * and end date windows, priority) with a Show flag. The copy constructor produces an independent
 * copy with new MCode instances and a new States list. computeSimplifiedCopy instead shares those
 * references with the source. New instances start with every Show flag true and Priority at 0,
 * which equals PRIORITY_NORMAL.
 */
#pragma warning disable 0108, 1591

namespace TorroVan.Messages
{

   /*============================================================*/
   /*  MDCObjectSearchFilterOnTask                                  */
   /*============================================================*/
   [System.Serializable]
   public class MDCObjectSearchFilterOnTask : MDCObjectSearchFilterBase
   {
      // Constructors

      public MDCObjectSearchFilterOnTask()
      {
         InitializeSpecificFields();
      }

      /// <summary>
      /// States becomes a new list holding the same MState objects, and the source list must be
      /// non-null. Basket, CreateUser and Operator are each rebuilt through their runtime type's
      /// one-argument constructor, with null kept as null. Dates, priority and flags are copied as
      /// values.
      /// </summary>
      public MDCObjectSearchFilterOnTask(MDCObjectSearchFilterOnTask toCopy)
        : base(toCopy)
      {
         this.States = new System.Collections.Generic.List<MState>(toCopy.States);
         this.ShowStates = toCopy.ShowStates;
         this.Basket = (toCopy.Basket != null ? (MCode)System.Activator.CreateInstance(toCopy.Basket.GetType(), new object[] { toCopy.Basket }) : null);
         this.ShowBasket = toCopy.ShowBasket;
         this.CreateUser = (toCopy.CreateUser != null ? (MCode)System.Activator.CreateInstance(toCopy.CreateUser.GetType(), new object[] { toCopy.CreateUser }) : null);
         this.ShowCreateUser = toCopy.ShowCreateUser;
         this.Operator = (toCopy.Operator != null ? (MCode)System.Activator.CreateInstance(toCopy.Operator.GetType(), new object[] { toCopy.Operator }) : null);
         this.ShowOperator = toCopy.ShowOperator;
         this.MinCreationDate = toCopy.MinCreationDate;
         this.MaxCreationDate = toCopy.MaxCreationDate;
         this.ShowCreationDate = toCopy.ShowCreationDate;
         this.MinEndDate = toCopy.MinEndDate;
         this.MaxEndDate = toCopy.MaxEndDate;
         this.ShowEndDate = toCopy.ShowEndDate;
         this.Priority = toCopy.Priority;
         this.ShowPriority = toCopy.ShowPriority;
      }

      // Methods

      public override void Initialize()
      {
         base.Initialize();
         InitializeSpecificFields();
      }

      /// <summary>
      /// Sets only the seven Show flags. Priority keeps whatever value it already has, which is the
      /// int default 0 on a new instance.
      /// </summary>
      private void InitializeSpecificFields()
      {
         this.ShowStates = true;
         this.ShowBasket = true;
         this.ShowCreateUser = true;
         this.ShowOperator = true;
         this.ShowCreationDate = true;
         this.ShowEndDate = true;
         this.ShowPriority = true;
      }
      #region PRIORITY const initialization

      /// <summary>
      /// Priority is a plain int ranging from -2 to 2 around PRIORITY_NORMAL. Because 0 is also the
      /// int default, an untouched filter looks the same as one set to normal priority, and both
      /// pass through computeSimplifiedCopy unchanged.
      /// </summary>
      public static readonly int PRIORITY_VERY_LOW = -2;
      public static readonly int PRIORITY_LOW = -1;
      public static readonly int PRIORITY_NORMAL = 0;
      public static readonly int PRIORITY_HIGH = 1;
      public static readonly int PRIORITY_VERY_HIGH = 2;

      #endregion

      #region field initialization

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showStates")]
      public bool ShowStates;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "basket")]
      public MCode Basket;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showBasket")]
      public bool ShowBasket;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "createUser")]
      public MCode CreateUser;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showCreateUser")]
      public bool ShowCreateUser;

      /// <summary>
      /// Operator here is an MCode, not a string operator code as in the field filter.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "operator")]
      public MCode Operator;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showOperator")]
      public bool ShowOperator;

      /// <summary>
      /// Each Min/Max date pair is nullable, so either end may be left unset. The pair is copied as
      /// values by both the copy constructor and computeSimplifiedCopy.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "minCreationDate")]
      public System.Nullable<System.DateTime> MinCreationDate;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "maxCreationDate")]
      public System.Nullable<System.DateTime> MaxCreationDate;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showCreationDate")]
      public bool ShowCreationDate;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "minEndDate")]
      public System.Nullable<System.DateTime> MinEndDate;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "maxEndDate")]
      public System.Nullable<System.DateTime> MaxEndDate;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showEndDate")]
      public bool ShowEndDate;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "priority")]
      public int Priority;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showPriority")]
      public bool ShowPriority;
      
      /// <summary>
      /// Starts as an empty list. The copy constructor's new List call throws if this is null.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "states")]
      public System.Collections.Generic.IList<MState> States = new System.Collections.Generic.List<MState>();

      #endregion

      /// <summary>
      /// Always returns a filter. The States list and the MCode values are shared with the source,
      /// and the Show flags are copied.
      /// </summary>
      public override MDCObjectSearchFilterBase computeSimplifiedCopy()
      {
         // Because the list is shared, adding to or removing from the copy's States also changes
         // the source's list.
         return new MDCObjectSearchFilterOnTask()
         {
            States = this.States,
            CreateUser = this.CreateUser,
            Operator = this.Operator,
            Basket = this.Basket,
            Priority = this.Priority,
            MinCreationDate = this.MinCreationDate,
            MaxCreationDate = this.MaxCreationDate,
            MinEndDate = this.MinEndDate,
            MaxEndDate = this.MaxEndDate,
            ShowStates = this.ShowStates,
            ShowBasket = this.ShowBasket,
            ShowCreateUser = this.ShowCreateUser,
            ShowOperator = this.ShowOperator,
            ShowCreationDate = this.ShowCreationDate,
            ShowEndDate = this.ShowEndDate,
            ShowPriority = this.ShowPriority,
         };

      }
   }
}
