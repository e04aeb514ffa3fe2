namespace TorroVan.JsonConverters
{
   using System;

   using TorroVan.Types;

   using Newtonsoft.Json;

   /// <summary>
   /// Binary data converter for the large file upload protocol: each BinaryData met during
   /// serialization is uploaded first through the given function, and the JSON carries the file id
   /// it returns.
   /// </summary>
   public class BinaryDataConverterLargeFileProtocol : JsonConverter
   {
      private readonly Func<BinaryData, string> uploadFile;

      /// <summary>
      /// Initializes a new instance of the <see cref="BinaryDataConverterLargeFileProtocol"/> class.
      /// </summary>
      /// <param name="uploadFile">Uploads one file and returns the id the server gave it.</param>
      public BinaryDataConverterLargeFileProtocol(Func<BinaryData, string> uploadFile)
      {
         this.uploadFile = uploadFile;
      }

      /// <inheritdoc />
      public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
      {
         writer.WriteValue(this.uploadFile((BinaryData)value));
      }

      /// <inheritdoc />
      public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
      {
         // Write-only converter, as BinaryDataConverter.
         throw new NotSupportedException();
      }

      /// <inheritdoc />
      public override bool CanConvert(Type objectType)
      {
         return objectType == typeof(BinaryData);
      }
   }
}
