/*
 * Records where binary content is kept: a one-letter storage code, a chunk code and a path, mapped
 * to camelCase JSON keys. The storage codes are the same as in MBinaryContentCreateData. The copy
 * constructor assigns the strings and builds Chunk anew as an object of its runtime type, or
 * leaves it null.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MBinaryContentStorageInfo : IMessage
   {
      #region Constants
      public static readonly string STORAGE_INTERNAL = "I";
      public static readonly string STORAGE_EXTERNAL = "E";
      public static readonly string STORAGE_HYPERLINK = "H";
      /// <summary>
      /// Lists I, E and H in that order. Nothing in this class checks Storage against it.
      /// </summary>
      public static readonly string[] ALL_STORAGE = new string[] { STORAGE_INTERNAL, STORAGE_EXTERNAL, STORAGE_HYPERLINK };
      #endregion

      #region Fields
      [JsonProperty(PropertyName = "storage")]
      public string Storage;

      [JsonProperty(PropertyName = "chunk")]
      public MCode Chunk;

      [JsonProperty(PropertyName = "path")]
      public string Path;
      #endregion

      #region Constructors
      public MBinaryContentStorageInfo()
      {
         InitializeSpecificFields();
      }

      public MBinaryContentStorageInfo(MBinaryContentStorageInfo toCopy)
      {
         Storage = toCopy.Storage;
         Chunk = (toCopy.Chunk == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.Chunk.GetType(), toCopy.Chunk);
         Path = toCopy.Path;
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
