namespace TorroVan.JsonConverters
{
   using TorroVan.Messages;

   /// <summary>
   /// Reads and writes <see cref="MState"/> as {"value":...}; see <see cref="MessageValueConverter{TMessage, TValue}"/>.
   /// </summary>
   public class MStateConverter : MessageValueConverter<MState, string>
   {
      public MStateConverter() : base("value")
      {
      }

      protected override string GetValue(MState message)
      {
         return message.Value;
      }

      protected override MState Create(string value)
      {
         return new MState() { Value = value };
      }
   }
}
