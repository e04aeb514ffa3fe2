/*
 * Holds search criteria for index models: CodeContaining, LabelContaining and
 * DescriptionContaining strings, optional DefiningGroup and DefiningField codes, and an OfCategory
 * code, added to the MSearchCriteria settings. The class also declares category codes and sort
 * column codes, each with an ALL_ array.
 */
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexModelSearchCriteria : MSearchCriteria
    {

        /// <summary>
        /// These are the same strings as the CATEGORY codes of MIndexModelData, so OfCategory can
        /// be compared directly with a model's Category.
        /// </summary>
        public static readonly string OFCATEGORY_USER = "USR";

        public static readonly string OFCATEGORY_OBJECT = "OBJ";

        public static readonly string OFCATEGORY_OBJECT_TYPE = "OTY";

        public static readonly string OFCATEGORY_FORM = "FOR";

        public static readonly string[] ALL_OFCATEGORY = new[] {
            OFCATEGORY_USER,
            OFCATEGORY_OBJECT,
            OFCATEGORY_OBJECT_TYPE,
            OFCATEGORY_FORM
        };

        public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";

        public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";

        public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";

        public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";

        /// <summary>
        /// Like ALL_OFCATEGORY, this array must stay after the constants it lists, because static
        /// readonly fields initialize in textual order and an earlier placement would store nulls.
        /// </summary>
        public static readonly string[] ALL_SORTING_SORTCOLUMN = new[] {
            SORTING_SORTCOLUMN_CODE,
            SORTING_SORTCOLUMN_LABEL,
            SORTING_SORTCOLUMN_DESCRIPTION,
            SORTING_SORTCOLUMN_CREATION_DATE
        };

        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining;

        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining;

        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining;

        [JsonProperty(PropertyName = "definingGroup")]
        public MCode DefiningGroup;

        [JsonProperty(PropertyName = "definingField")]
        public MCode DefiningField;

        /// <summary>
        /// This is a free string; nothing in this class checks it against ALL_OFCATEGORY.
        /// </summary>
        [JsonProperty(PropertyName = "ofCategory")]
        public string OfCategory;

        public MIndexModelSearchCriteria()
        {
            InitializeSpecificFields();
        }

        public MIndexModelSearchCriteria(MIndexModelSearchCriteria toCopy)
            : base(toCopy)
        {
            CodeContaining = toCopy.CodeContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
            // DefiningGroup and DefiningField are rebuilt through Activator on their runtime
            // types, and each null stays null. The string criteria are assigned directly, after
            // base(toCopy) has copied the inherited ones.
            DefiningGroup = (toCopy.DefiningGroup != null ? (MCode)Activator.CreateInstance(toCopy.DefiningGroup.GetType(), toCopy.DefiningGroup) : null);
            DefiningField = (toCopy.DefiningField != null ? (MCode)Activator.CreateInstance(toCopy.DefiningField.GetType(), toCopy.DefiningField) : null);
            OfCategory = toCopy.OfCategory;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }
    } // class MIndexModelSearchCriteria
} // namespace TorroVan.Messages
