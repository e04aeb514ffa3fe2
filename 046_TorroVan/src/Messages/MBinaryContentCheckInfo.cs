/*
 * Check data plus bookkeeping: a code, creation and last check times, and a bool status for the
 * last check. Copying runs the base copy for Algorithm and CheckKey, then builds Code anew as an
 * object of its runtime type and assigns the value fields directly.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MBinaryContentCheckInfo : MBinaryContentCheckData
   {
      #region Fields
      [JsonProperty(PropertyName = "code")]
      public MCode Code;

      /// <summary>
      /// Creation and LastCheck are non-nullable, so an instance that was never filled in holds
      /// 0001-01-01 00:00 for both, and LastCheckStatus holds false.
      /// </summary>
      [JsonProperty(PropertyName = "creation")]
      public DateTime Creation;

      [JsonProperty(PropertyName = "lastCheck")]
      public DateTime LastCheck;

      [JsonProperty(PropertyName = "lastCheckStatus")]
      public bool LastCheckStatus;
      #endregion

      #region Constructors
      public MBinaryContentCheckInfo() : base()
      {
         InitializeSpecificFields();
      }

      public MBinaryContentCheckInfo(MBinaryContentCheckInfo toCopy) : base(toCopy)
      {
         Code = (toCopy.Code == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
         Creation = toCopy.Creation;
         LastCheck = toCopy.LastCheck;
         LastCheckStatus = toCopy.LastCheckStatus;
      }
      #endregion

      #region Methods
      public override void Initialize()
      {
         base.Initialize();
         InitializeSpecificFields();
      }

      private void InitializeSpecificFields() { }
      #endregion
   }
}
