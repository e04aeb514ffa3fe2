namespace TorroVan.JsonConverters
{
   using TorroVan.Messages;

   /// <summary>
   /// Reads and writes <see cref="MString"/> as {"value":...}; see <see cref="MessageValueConverter{TMessage, TValue}"/>.
   /// </summary>
   public class MStringConverter : MessageValueConverter<MString, string>
   {
      public MStringConverter() : base("value")
      {
      }

      protected override string GetValue(MString message)
      {
         return message.Value;
      }

      protected override MString Create(string value)
      {
         return new MString() { Value = value };
      }
   }
}
