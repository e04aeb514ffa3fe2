namespace TorroVan.JsonConverters
{
   using System.Collections.Generic;
   using System.Linq;
   using System.Text;

   using TorroVan.LowLevel;
   using TorroVan.MimeMapping;
   using TorroVan.Types;

   using Newtonsoft.Json;

   /// <summary>
   /// Binary data to serialized to JSon converter.
   /// </summary>
   public class BinaryDataConverter : JsonConverter
   {
      /// <summary>
      /// Collection of parts to send using a POST mutiparts request.
      /// </summary>
      private readonly List<PostMultiPartItem> parts = new List<PostMultiPartItem>();

      /// <summary>
      /// Initializes a new instance of the <see cref="BinaryDataConverter"/> class.
      /// </summary>
      public BinaryDataConverter()
      {
         this.EncodingToUse = Encoding.UTF8;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="BinaryDataConverter"/> class.
      /// </summary>
      /// <param name="selectedEncoding">Selected Encoding.</param>
      public BinaryDataConverter(Encoding selectedEncoding)
         : this()
      {
         this.EncodingToUse = selectedEncoding;
      }

      /// <summary>
      /// Gets or sets encoding in use by converter for converting string to bytes for some parts.
      /// </summary>
      public Encoding EncodingToUse { get; set; }

      /// <summary>
      /// Gets collection of mutli-parts item for POST request.
      /// </summary>
      public PostMultiPartItem[] Parts
      {
         // Returns a copy, so parts added later do not appear in an array already taken.
         get { return this.parts.ToArray(); }
      }

      /// <summary>
      /// Clear internal parts collection for new serialization usage. E.g.: new request to send.
      /// </summary>
      public void ClearPartsCollection()
      {
         // Call this between requests. Otherwise parts from earlier serializations stay, and new
         // names keep counting past them.
         this.parts.Clear();
      }

      /// <inheritdoc />
      public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
      {
         PostMultiPartItem part = new PostMultiPartItem();

         BinaryData binaryData = value as BinaryData;

         // Values that are not BinaryData add no part.
         if (binaryData == null)
         {
            return;
         }

         part.Content = binaryData.GetReadingStream();
         part.FileName = binaryData.OriginalFileName;

         // An explicit content type wins, and failing that it is mapped from the file name. With
         // neither, ContentType keeps the part's own default.
         if (!string.IsNullOrEmpty(binaryData.ContentType))
         {
            part.ContentType = binaryData.ContentType!;
         }
         else if (!string.IsNullOrEmpty(part.FileName))
         {
            part.ContentType = MimeUtility.GetMimeMapping(part.FileName);
         }

         int suffix = 1;

         string partName = "file";

         // Picks the lowest free number, compared case-insensitively. With file1 and FILE3 taken,
         // the next part is file2.
         while (this.parts.Any(p => string.Equals(p.Name, partName + suffix, System.StringComparison.OrdinalIgnoreCase)))
         {
            suffix++;
         }

         part.Name = partName + suffix;

         parts.Add(part);

         // The JSON carries only the part name; the content travels as the multipart part with
         // that name.
         writer.WriteValue(part.Name);
      }

      /// <inheritdoc />
      public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
      {
         // Write-only converter: reading BinaryData back from JSON is not supported.
         throw new System.NotSupportedException();
      }

      /// <inheritdoc />
      public override bool CanConvert(System.Type objectType)
      {
         //true for Binary For Send
         return objectType == typeof(BinaryData);
      }
   }
}
