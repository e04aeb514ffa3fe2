namespace TorroVan.JsonConverters
{
   using Newtonsoft.Json.Converters;

   /// <summary>
   /// Specialized Date Time converter to keep only date in ISO format yyyy-MM-dd.
   /// </summary>
   /// <seealso cref="Newtonsoft.Json.Converters.IsoDateTimeConverter" />
   public class IsoDateConverter : IsoDateTimeConverter
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="IsoDateConverter"/> class.
      /// </summary>
      public IsoDateConverter()
      {
         // The time of day is dropped on write, and reading with this format expects a date only.
         this.DateTimeFormat = "yyyy-MM-dd";
      }
   }
}
