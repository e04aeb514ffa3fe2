namespace TorroVan.JsonConverters
{
   using TorroVan.Messages;

   /// <summary>
   /// Reads and writes <see cref="MPath"/> as {"path":...}; see <see cref="MessageValueConverter{TMessage, TValue}"/>.
   /// </summary>
   public class MPathConverter : MessageValueConverter<MPath, string>
   {
      public MPathConverter() : base("path")
      {
      }

      protected override string GetValue(MPath message)
      {
         return message.Path;
      }

      protected override MPath Create(string value)
      {
         return new MPath() { Path = value };
      }
   }
}
