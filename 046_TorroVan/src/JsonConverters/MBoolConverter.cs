namespace TorroVan.JsonConverters
{
   using TorroVan.Messages;

   /// <summary>
   /// Reads and writes <see cref="MBool"/> as {"value":...}; see <see cref="MessageValueConverter{TMessage, TValue}"/>.
   /// </summary>
   public class MBoolConverter : MessageValueConverter<MBool, bool>
   {
      public MBoolConverter() : base("value")
      {
      }

      protected override bool GetValue(MBool message)
      {
         return message.Value;
      }

      protected override MBool Create(bool value)
      {
         return new MBool() { Value = value };
      }
   }
}
