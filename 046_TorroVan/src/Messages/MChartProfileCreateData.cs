/*
 * Data for creating a chart profile: the label and items of MChartProfileUpdateData plus a user
 * code and a profile type. The six type codes are the same strings as in
 * MChartProfileSearchCriteria. The copy constructor copies the label and items in the base, then
 * builds User anew and assigns Type.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MChartProfileCreateData : MChartProfileUpdateData
   {
      #region Constants
      public static readonly string TYPE_WORKFLOW_TO_DO = "WF_TO_DO";
      public static readonly string TYPE_WORKFLOW_TO_SUPERVISE = "WF_TO_SUPERVISE";
      public static readonly string TYPE_WORKFLOW_TO_MONITOR = "WF_TO_MONITOR";
      public static readonly string TYPE_BASKET_TO_DO = "BT_TO_DO";
      public static readonly string TYPE_BASKET_TO_SUPERVISE = "BT_TO_SUPERVISE";
      public static readonly string TYPE_BASKET_TO_MONITOR = "BT_TO_MONITOR";
      /// <summary>
      /// ALL_TYPE holds the three workflow codes, then the three basket codes. Type is a plain
      /// string, and nothing here checks it against this list.
      /// </summary>
      public static readonly string[] ALL_TYPE = new string[] { TYPE_WORKFLOW_TO_DO, TYPE_WORKFLOW_TO_SUPERVISE, TYPE_WORKFLOW_TO_MONITOR, TYPE_BASKET_TO_DO, TYPE_BASKET_TO_SUPERVISE, TYPE_BASKET_TO_MONITOR };
      #endregion

      #region Fields
      [JsonProperty(PropertyName = "user")]
      public MCode User;

      [JsonProperty(PropertyName = "type")]
      public string Type;
      #endregion

      #region Constructors
      public MChartProfileCreateData() : base()
      {
         InitializeSpecificFields();
      }

      /// <summary>
      /// The base copy gives Items a new list holding the same MChartProfileItem objects, so edits
      /// to an item show in both copies.
      /// </summary>
      public MChartProfileCreateData(MChartProfileCreateData toCopy) : base(toCopy)
      {
         User = (toCopy.User == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User);
         Type = toCopy.Type;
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
