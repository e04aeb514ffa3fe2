namespace TorroVan.JsonConverters
{
   using TorroVan.Messages;

   /// <summary>
   /// Reads and writes <see cref="MInteger"/> as {"value":...}; see <see cref="MessageValueConverter{TMessage, TValue}"/>.
   /// </summary>
   public class MIntegerConverter : MessageValueConverter<MInteger, int>
   {
      public MIntegerConverter() : base("value")
      {
      }

      protected override int GetValue(MInteger message)
      {
         return message.Value;
      }

      protected override MInteger Create(int value)
      {
         return new MInteger() { Value = value };
      }
   }
}
