namespace TorroVan.JsonConverters
{
   using TorroVan.Messages;

   /// <summary>
   /// Reads and writes <see cref="MLong"/> as {"value":...}; see <see cref="MessageValueConverter{TMessage, TValue}"/>.
   /// </summary>
   public class MLongConverter : MessageValueConverter<MLong, long>
   {
      public MLongConverter() : base("value")
      {
      }

      protected override long GetValue(MLong message)
      {
         return message.Value;
      }

      protected override MLong Create(long value)
      {
         return new MLong() { Value = value };
      }
   }
}
