/*
 * Basic facts about binary content: a file name, a MIME type and an optional size, mapped to
 * camelCase JSON keys. The fields are strings and a nullable long, so the copy constructor assigns
 * them directly and the copy holds no mutable object of the source.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MBinaryContentBaseInfo : IMessage
   {
      #region Fields
      [JsonProperty(PropertyName = "originalFileName")]
      public string OriginalFileName;

      [JsonProperty(PropertyName = "mimeType")]
      public string MimeType;

      /// <summary>
      /// Nullable, so a size can be left as null, which is distinct from a size of 0.
      /// </summary>
      [JsonProperty(PropertyName = "fileSize")]
      public Nullable<long> FileSize;
      #endregion

      #region Constructors
      public MBinaryContentBaseInfo()
      {
         InitializeSpecificFields();
      }

      public MBinaryContentBaseInfo(MBinaryContentBaseInfo toCopy)
      {
         OriginalFileName = toCopy.OriginalFileName;
         MimeType = toCopy.MimeType;
         FileSize = toCopy.FileSize;
      }
      #endregion

      #region Methods
      public virtual void Initialize()
      {
         InitializeSpecificFields();
      }

      private void InitializeSpecificFields() { }
      #endregion
   }
}
