/*
 * Search criteria for chart profiles that add two label strings, a user code and a profile type to
 * MSearchCriteria. The type constants repeat those of MChartProfileCreateData. Copying runs the
 * base copy, assigns the strings, and builds User anew as an object of its runtime type.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MChartProfileSearchCriteria : MSearchCriteria
   {
      #region Constants
      public static readonly string TYPE_WORKFLOW_TO_DO = "WF_TO_DO";
      public static readonly string TYPE_WORKFLOW_TO_SUPERVISE = "WF_TO_SUPERVISE";
      public static readonly string TYPE_WORKFLOW_TO_MONITOR = "WF_TO_MONITOR";
      public static readonly string TYPE_BASKET_TO_DO = "BT_TO_DO";
      public static readonly string TYPE_BASKET_TO_SUPERVISE = "BT_TO_SUPERVISE";
      public static readonly string TYPE_BASKET_TO_MONITOR = "BT_TO_MONITOR";
      /// <summary>
      /// Same order as in MChartProfileCreateData: three workflow codes, then three basket codes.
      /// </summary>
      public static readonly string[] ALL_TYPE = new string[] { TYPE_WORKFLOW_TO_DO, TYPE_WORKFLOW_TO_SUPERVISE, TYPE_WORKFLOW_TO_MONITOR, TYPE_BASKET_TO_DO, TYPE_BASKET_TO_SUPERVISE, TYPE_BASKET_TO_MONITOR };
      #endregion

      #region Fields
      [JsonProperty(PropertyName = "labelContaining")]
      public string LabelContaining;

      /// <summary>
      /// Label here is a string, while MChartProfileUpdateData.Label is an MCode, so the two cannot
      /// be assigned to each other directly.
      /// </summary>
      [JsonProperty(PropertyName = "label")]
      public string Label;

      [JsonProperty(PropertyName = "user")]
      public MCode User;

      /// <summary>
      /// A plain string; nothing in this class checks it against ALL_TYPE.
      /// </summary>
      [JsonProperty(PropertyName = "type")]
      public string Type;
      #endregion

      #region Constructors
      public MChartProfileSearchCriteria() : base()
      {
         InitializeSpecificFields();
      }

      public MChartProfileSearchCriteria(MChartProfileSearchCriteria toCopy) : base(toCopy)
      {
         LabelContaining = toCopy.LabelContaining;
         Label = toCopy.Label;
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
