namespace TorroVan.JsonConverters
{
   using TorroVan.Messages;

   /// <summary>
   /// Reads and writes <see cref="MCode"/> as {"code":...}; see <see cref="MessageValueConverter{TMessage, TValue}"/>.
   /// </summary>
   public class MCodeConverter : MessageValueConverter<MCode, string>
   {
      public MCodeConverter() : base("code")
      {
      }

      protected override string GetValue(MCode message)
      {
         return message.Code;
      }

      protected override MCode Create(string value)
      {
         return new MCode() { Code = value };
      }
   }
}
