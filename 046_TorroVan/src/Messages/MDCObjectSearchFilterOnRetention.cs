/*
 * A filter on retention that holds an optional retention definition code, an optional expiration
 * date window, a hold-mode code and a ShowExpired flag. The copy constructor duplicates the
 * definition code and copies the other fields by value. computeSimplifiedCopy always builds a new
 * filter that shares the definition code. New instances default to HOLDMODE_ALL with ShowExpired
 * off.
 */
#pragma warning disable 0108, 1591

namespace TorroVan.Messages
{

   /*============================================================*/
   /*  MDCObjectSearchFilterOnRetention                                  */
   /*============================================================*/
   [System.Serializable]
   public class MDCObjectSearchFilterOnRetention : MDCObjectSearchFilterBase
   {
      // Constructors

      public MDCObjectSearchFilterOnRetention()
      {
         InitializeSpecificFields();
      }

      /// <summary>
      /// RetentionDefinition is rebuilt through its runtime type's one-argument constructor. The
      /// dates, HoldMode and ShowExpired are values or immutable strings, so plain assignment is
      /// enough for them.
      /// </summary>
      public MDCObjectSearchFilterOnRetention(MDCObjectSearchFilterOnRetention toCopy)
        : base(toCopy)
      {
         this.RetentionDefinition = (toCopy.RetentionDefinition != null ? (MCode)System.Activator.CreateInstance(toCopy.RetentionDefinition.GetType(), new object[] { toCopy.RetentionDefinition }) : null);
         this.MinExpirationDate = toCopy.MinExpirationDate;
         this.MaxExpirationDate = toCopy.MaxExpirationDate;
         this.HoldMode = toCopy.HoldMode;
         this.ShowExpired = toCopy.ShowExpired;
      }

      // Methods

      public override void Initialize()
      {
         base.Initialize();
         InitializeSpecificFields();
      }

      /// <summary>
      /// Runs from both the default constructor and Initialize, so a reset also puts HoldMode back
      /// to "A" and ShowExpired back to false.
      /// </summary>
      private void InitializeSpecificFields()
      {
         this.HoldMode = HOLDMODE_ALL;
         this.ShowExpired = false;
      }


      /// <summary>
      /// Always returns a filter, even when every criterion is unset. ShowExpired is copied from
      /// the source. RetentionDefinition is shared with the source.
      /// </summary>
      public override MDCObjectSearchFilterBase computeSimplifiedCopy()
      {
         return new MDCObjectSearchFilterOnRetention()
         {
            RetentionDefinition = this.RetentionDefinition,
            MinExpirationDate = this.MinExpirationDate,
            MaxExpirationDate = this.MaxExpirationDate,
            HoldMode = this.HoldMode,
            ShowExpired = this.ShowExpired
         };

      }

      #region MODE lists initialization

      /// <summary>
      /// Hold-mode codes. HoldMode is a plain string, so nothing stops it from holding a value
      /// outside ALL_HOLDMODE.
      /// </summary>
      public static readonly string HOLDMODE_ALL = "A";
      public static readonly string HOLDMODE_HELD_ONLY = "HO";
      public static readonly string HOLDMODE_HELD_EXCEPTED = "HE";

      public static readonly string[] ALL_HOLDMODE = new string[] { HOLDMODE_ALL, HOLDMODE_HELD_ONLY, HOLDMODE_HELD_EXCEPTED };

      #endregion

      #region field initialization

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "retentionDefinition")]
      public MCode RetentionDefinition;

      /// <summary>
      /// Either end of the expiration window can be null to leave that side unset. Both ends are
      /// copied as values by both copy paths.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "minExpirationDate")]
      public System.Nullable<System.DateTime> MinExpirationDate;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "maxExpirationDate")]
      public System.Nullable<System.DateTime> MaxExpirationDate;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "holdMode")]
      public string HoldMode;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showExpired")]
      public bool ShowExpired;

      #endregion

  }
}
