/*
 * Wraps a single bool so it can travel as a message under the JSON key "value". A new instance
 * holds false, and Initialize leaves Value unchanged because the private setup is empty.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MBool : IMessage
   {
      #region Fields
      [JsonProperty(PropertyName = "value")]
      public bool Value;
      #endregion

      #region Constructors
      public MBool()
      {
         InitializeSpecificFields();
      }

      public MBool(MBool toCopy)
      {
         Value = toCopy.Value;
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
