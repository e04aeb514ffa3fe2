/*
 * Describes one barcode: its id, state, text, creation date and user, and the object and version
 * codes it refers to, mapped to camelCase JSON keys. The copy constructor gives each MCode and the
 * MState a new object of the same runtime type, while the text and the date are assigned directly.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MBarcodeInfo : IMessage
   {
      #region Fields
      [JsonProperty(PropertyName = "id")]
      public MCode Id;

      [JsonProperty(PropertyName = "state")]
      public MState State;

      [JsonProperty(PropertyName = "text")]
      public string Text;

      /// <summary>
      /// Non-nullable, so a new instance holds default(DateTime), 0001-01-01 00:00, until it is
      /// set.
      /// </summary>
      [JsonProperty(PropertyName = "createDate")]
      public DateTime CreateDate;

      [JsonProperty(PropertyName = "createUser")]
      public MCode CreateUser;

      [JsonProperty(PropertyName = "objectId")]
      public MCode ObjectId;

      [JsonProperty(PropertyName = "versionId")]
      public MCode VersionId;
      #endregion

      #region Constructors
      public MBarcodeInfo()
      {
         InitializeSpecificFields();
      }

      /// <summary>
      /// A null toCopy throws NullReferenceException on the first field read. A runtime type with
      /// no constructor taking its own type makes Activator throw MissingMethodException.
      /// InitializeSpecificFields is not called on this path.
      /// </summary>
      public MBarcodeInfo(MBarcodeInfo toCopy)
      {
         Id = (toCopy.Id == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id);
         State = (toCopy.State == null) ? null :
             (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
         Text = toCopy.Text;
         CreateDate = toCopy.CreateDate;
         CreateUser = (toCopy.CreateUser == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.CreateUser.GetType(), toCopy.CreateUser);
         ObjectId = (toCopy.ObjectId == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId);
         VersionId = (toCopy.VersionId == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.VersionId.GetType(), toCopy.VersionId);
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
