/*
 * Search criteria for barcodes that add filters by object, version, text, creating user and two
 * date ranges to what MSearchCriteria holds, with sort column codes offered as constants. The copy
 * constructor runs the base copy, builds each MCode anew as an object of its runtime type, and
 * assigns the text and the dates directly.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MBarcodeSearchCriteria : MSearchCriteria
   {
      #region Constants
      public static readonly string SORTING_SORTCOLUMN_CREATION_USER = "CRUSER";
      public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";
      /// <summary>
      /// Holds the two sort column codes, CRUSER first and then CRDATE. Nothing in this class reads
      /// the list or checks a value against it.
      /// </summary>
      public static readonly string[] ALL_SORTING_SORTCOLUMN = new string[] { SORTING_SORTCOLUMN_CREATION_USER, SORTING_SORTCOLUMN_CREATION_DATE };
      #endregion

      #region Fields
      [JsonProperty(PropertyName = "objectId")]
      public MCode ObjectId;

      [JsonProperty(PropertyName = "versionId")]
      public MCode VersionId;

      [JsonProperty(PropertyName = "text")]
      public string Text;

      [JsonProperty(PropertyName = "createUser")]
      public MCode CreateUser;

      /// <summary>
      /// Each bound is nullable, so it can hold no value at all; a plain DateTime would instead
      /// default to 0001-01-01. The four bounds are independent, so MinCreationDate can be set
      /// while MaxCreationDate stays null.
      /// </summary>
      [JsonProperty(PropertyName = "minCreationDate")]
      public Nullable<DateTime> MinCreationDate;

      [JsonProperty(PropertyName = "maxCreationDate")]
      public Nullable<DateTime> MaxCreationDate;

      [JsonProperty(PropertyName = "minReconciliationDate")]
      public Nullable<DateTime> MinReconciliationDate;

      [JsonProperty(PropertyName = "maxReconciliationDate")]
      public Nullable<DateTime> MaxReconciliationDate;
      #endregion

      #region Constructors
      public MBarcodeSearchCriteria() : base()
      {
         InitializeSpecificFields();
      }

      public MBarcodeSearchCriteria(MBarcodeSearchCriteria toCopy) : base(toCopy)
      {
         ObjectId = (toCopy.ObjectId == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId);
         VersionId = (toCopy.VersionId == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.VersionId.GetType(), toCopy.VersionId);
         Text = toCopy.Text;
         CreateUser = (toCopy.CreateUser == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.CreateUser.GetType(), toCopy.CreateUser);
         // Nullable<DateTime> is a value type, so these assignments copy the values, and later
         // changes to the source do not reach the copy.
         MinCreationDate = toCopy.MinCreationDate;
         MaxCreationDate = toCopy.MaxCreationDate;
         MinReconciliationDate = toCopy.MinReconciliationDate;
         MaxReconciliationDate = toCopy.MaxReconciliationDate;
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
