/*
 * Describes one chart view entry: a row id code, a subcategory code and a view string, mapped to
 * camelCase JSON keys. The copy constructor builds both codes anew as objects of their runtime
 * types, keeps null as null, and assigns the view string directly. Initialize and the default
 * constructor change nothing, because the private setup is empty.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MChartViewInfo : IMessage
   {
      #region Fields
      [JsonProperty(PropertyName = "rowId")]
      public MCode RowId;

      [JsonProperty(PropertyName = "subCategoryCode")]
      public MCode SubCategoryCode;

      [JsonProperty(PropertyName = "view")]
      public string View;
      #endregion

      #region Constructors
      public MChartViewInfo()
      {
         InitializeSpecificFields();
      }

      public MChartViewInfo(MChartViewInfo toCopy)
      {
         RowId = (toCopy.RowId == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.RowId.GetType(), toCopy.RowId);
         SubCategoryCode = (toCopy.SubCategoryCode == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.SubCategoryCode.GetType(), toCopy.SubCategoryCode);
         View = toCopy.View;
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
