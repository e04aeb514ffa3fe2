/*
 * Describes one delegation from an operator to a substitute between a start date and an end date.
 * The copy constructor rebuilds both MCode fields through their runtime types' copy constructors
 * and copies the dates by value, and nothing has a default.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;
// ExcludeFromCodeBuild

namespace TorroVan.Messages
{
   /* "data" -------------------------------------------- */
   [Serializable]
   public class MDelegationData : IMessage
   {

      [JsonProperty (PropertyName = "operator" )]
      public MCode Operator ;

      [JsonProperty (PropertyName =  "substitute" )]
      public MCode Substitute ;

      /// <summary>
      /// Both dates are plain DateTime, so an unset date is default(DateTime), which is
      /// DateTime.MinValue, not null, and nothing here checks that StartDate comes before EndDate.
      /// </summary>
      [JsonProperty (PropertyName =  "startDate" )]
      public DateTime StartDate ;

      [JsonProperty (PropertyName =  "endDate" )]
      public DateTime EndDate ;

      /* Constructors --------------------- */

      public MDelegationData (
      )
      {
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDelegationData (
         MDelegationData toCopy
      )
      {
         Operator = toCopy.Operator == null ? null : (MCode) Activator.CreateInstance (toCopy.Operator.GetType (), toCopy.Operator);
         Substitute = toCopy.Substitute == null ? null : (MCode) Activator.CreateInstance (toCopy.Substitute.GetType (), toCopy.Substitute);
         this.StartDate = toCopy.StartDate;
         this.EndDate = toCopy.EndDate;
      }

      /* Initialize -------------------------- */

      public virtual void Initialize (
      )
      {
         InitializeSpecificFields();
      }


      private void InitializeSpecificFields ()
      {
      }

   }
}
