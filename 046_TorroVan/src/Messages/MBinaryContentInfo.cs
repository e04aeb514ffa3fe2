/*
 * Describes stored binary content: its code, base file info, check records and storage info,
 * mapped to camelCase JSON keys. The copy constructor builds Code, BaseInfo and StorageInfo anew
 * as objects of their runtime types. Only the CheckInfos list itself is new; its items are shared
 * with the source.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MBinaryContentInfo : IMessage
   {
      #region Fields
      [JsonProperty(PropertyName = "code")]
      public MCode Code;

      [JsonProperty(PropertyName = "baseInfo")]
      public MBinaryContentBaseInfo BaseInfo;

      [JsonProperty(PropertyName = "checkInfos")]
      public IList<MBinaryContentCheckInfo> CheckInfos = new List<MBinaryContentCheckInfo>();

      [JsonProperty(PropertyName = "storageInfo")]
      public MBinaryContentStorageInfo StorageInfo;
      #endregion

      #region Constructors
      public MBinaryContentInfo()
      {
         InitializeSpecificFields();
      }

      public MBinaryContentInfo(MBinaryContentInfo toCopy)
      {
         Code = (toCopy.Code == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
         BaseInfo = (toCopy.BaseInfo == null) ? null :
             (MBinaryContentBaseInfo)Activator.CreateInstance(toCopy.BaseInfo.GetType(), toCopy.BaseInfo);
         // The new List holds the same MBinaryContentCheckInfo objects, so editing one item shows
         // in both copies. A null CheckInfos on the source makes the List constructor throw
         // ArgumentNullException.
         CheckInfos = new List<MBinaryContentCheckInfo>(toCopy.CheckInfos);
         StorageInfo = (toCopy.StorageInfo == null) ? null :
             (MBinaryContentStorageInfo)Activator.CreateInstance(toCopy.StorageInfo.GetType(), toCopy.StorageInfo);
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
