/*
 * A filter that holds a single Parent code. Its copy constructor rebuilds Parent as a new instance
 * of the same runtime MCode type through that type's one-argument constructor, and keeps null as
 * null.
 */
#pragma warning disable 0108, 1591

namespace TorroVan.Messages
{

   /*============================================================*/
   /*  MDCObjectSearchFilterOnParent                                  */
   /*============================================================*/
   [System.Serializable]
   public class MDCObjectSearchFilterOnParent : MDCObjectSearchFilterBase
   {
      // Constructors

      public MDCObjectSearchFilterOnParent()
      {
         InitializeSpecificFields();
      }

      public MDCObjectSearchFilterOnParent(MDCObjectSearchFilterOnParent toCopy)
        : base(toCopy)
      {
         this.Parent = (toCopy.Parent != null ? (MCode)System.Activator.CreateInstance(toCopy.Parent.GetType(), new object[] { toCopy.Parent }) : null);
      }

      // Methods

      public override void Initialize()
      {
         base.Initialize();
         InitializeSpecificFields();
      }

      private void InitializeSpecificFields()
      {
      }

      #region field initialization

      /// <summary>
      /// InitializeSpecificFields sets nothing, so a new filter has no Parent until one is
      /// assigned.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "parent")]
      public MCode Parent;

      #endregion

  }
}
