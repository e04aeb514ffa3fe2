/*
 * Payload for creating binary content: base file info, a list of check data, a one-letter storage
 * code, an optional encryption flag, and the data both as a BinaryData object and as a path
 * string, mapped to camelCase JSON keys. Default construction leaves the list empty and gives the
 * instance its own BinaryData.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Types;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MBinaryContentCreateData : IMessage
   {
      #region Constants
      public static readonly string STORAGE_INTERNAL = "I";
      public static readonly string STORAGE_EXTERNAL = "E";
      public static readonly string STORAGE_HYPERLINK = "H";
      /// <summary>
      /// ALL_STORAGE lists I, E and H in that order; MBinaryContentStorageInfo declares the same
      /// three codes. Storage is a plain string, and nothing here checks it against the list.
      /// </summary>
      public static readonly string[] ALL_STORAGE = new string[] { STORAGE_INTERNAL, STORAGE_EXTERNAL, STORAGE_HYPERLINK };
      #endregion

      #region Fields
      [JsonProperty(PropertyName = "baseInfo")]
      public MBinaryContentBaseInfo BaseInfo;

      [JsonProperty(PropertyName = "checkDatas")]
      public IList<MBinaryContentCheckData> CheckDatas = new List<MBinaryContentCheckData>();

      [JsonProperty(PropertyName = "storage")]
      public string Storage;

      /// <summary>
      /// Starts as a new object, so each default-constructed instance has its own BinaryData; the
      /// copy constructor replaces it with the source's.
      /// </summary>
      [JsonProperty(PropertyName = "dataAsRawBinary")]
      public BinaryData DataAsRawBinary = new BinaryData();

      /// <summary>
      /// Nullable, so the flag can be null as well as true or false.
      /// </summary>
      [JsonProperty(PropertyName = "encryption")]
      public Nullable<bool> Encryption;

      [JsonProperty(PropertyName = "dataAsPath")]
      public string DataAsPath;
      #endregion

      #region Constructors
      public MBinaryContentCreateData()
      {
         InitializeSpecificFields();
      }

      /// <summary>
      /// CheckDatas gets a new list that holds the same item objects, so changing an item affects
      /// both copies. A null source list throws. DataAsRawBinary refers to the same BinaryData object
      /// as the source.
      /// </summary>
      public MBinaryContentCreateData(MBinaryContentCreateData toCopy)
      {
         // Unlike the list and the binary data, BaseInfo becomes a separate object of its runtime
         // type.
         BaseInfo = (toCopy.BaseInfo == null) ? null :
             (MBinaryContentBaseInfo)Activator.CreateInstance(toCopy.BaseInfo.GetType(), toCopy.BaseInfo);
         CheckDatas = new List<MBinaryContentCheckData>(toCopy.CheckDatas);
         Storage = toCopy.Storage;
         DataAsRawBinary = toCopy.DataAsRawBinary;
         Encryption = toCopy.Encryption;
         DataAsPath = toCopy.DataAsPath;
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
