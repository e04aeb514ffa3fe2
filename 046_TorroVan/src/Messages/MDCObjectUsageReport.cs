/*
 * Describes a usage statistics report over an optional date range, optionally narrowed to one
 * object type and one index model, on top of the fields of MStatReport. The copy constructor
 * copies the base first and the dates by value. It then copies the two MCode values through their
 * runtime types' copy constructors, and no field has a default.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;
// ExcludeFromCodeBuild
 
namespace TorroVan.Messages 
{
   /* "report" -------------------------------------------- */
   [Serializable]

   public class MDCObjectUsageReport:MStatReport
   {
   
      /// <summary>
      /// Both dates are nullable, so either can be left unset, and it then stays null through
      /// copies.
      /// </summary>
      [JsonProperty (PropertyName = "beginDate" )]
      public DateTime? BeginDate ;

      [JsonProperty (PropertyName = "endDate" )]
      public DateTime? EndDate ;

      [JsonProperty (PropertyName =  "objectType" )]
      public MCode ObjectType ;

      [JsonProperty (PropertyName = "indexModel" )]
      public MCode IndexModel ;

      /* Constructors --------------------- */

      public MDCObjectUsageReport (
      )
      {
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDCObjectUsageReport (
         MDCObjectUsageReport toCopy
      ) : base(toCopy)
      {
         this.BeginDate = toCopy.BeginDate;
         this.EndDate = toCopy.EndDate;
         ObjectType = toCopy.ObjectType == null ? null : (MCode) Activator.CreateInstance (toCopy.ObjectType.GetType (), toCopy.ObjectType);
         IndexModel = toCopy.IndexModel == null ? null : (MCode) Activator.CreateInstance (toCopy.IndexModel.GetType (), toCopy.IndexModel);
      }

      /* Initialize -------------------------- */

      public override void Initialize (
      )
      {
         base.Initialize ();
         InitializeSpecificFields();
      }


      private void InitializeSpecificFields ()
      {
      }

   }
}
