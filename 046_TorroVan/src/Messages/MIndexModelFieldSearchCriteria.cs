/*
 * Holds search criteria for index model fields: an optional IndexModel code, CodeContaining,
 * LabelContaining and DescriptionContaining strings, a ModelCategory code and a three-state
 * FilterMultiple flag, added to the inherited MSearchCriteria settings.
 */
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexModelFieldSearchCriteria : MSearchCriteria
    {

        /// <summary>
        /// The MODELCATEGORY codes are the same strings as the CATEGORY codes of MIndexModelData,
        /// so a ModelCategory value can be compared directly with a model's Category.
        /// </summary>
        public static readonly string MODELCATEGORY_USER = "USR";

        public static readonly string MODELCATEGORY_OBJECT = "OBJ";

        public static readonly string MODELCATEGORY_OBJECT_TYPE = "OTY";

        public static readonly string MODELCATEGORY_FORM = "FOR";

        /// <summary>
        /// This array must stay after the four constants, since static fields initialize in textual
        /// order.
        /// </summary>
        public static readonly string[] ALL_MODELCATEGORY = new[] {
            MODELCATEGORY_USER,
            MODELCATEGORY_OBJECT,
            MODELCATEGORY_OBJECT_TYPE,
            MODELCATEGORY_FORM
        };

        [JsonProperty(PropertyName = "indexModel")]
        public MCode IndexModel;

        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining;

        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining;

        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining;

        [JsonProperty(PropertyName = "modelCategory")]
        public string ModelCategory;

        /// <summary>
        /// The flag is nullable, so null is distinct from false, and a new instance starts with
        /// null.
        /// </summary>
        [JsonProperty(PropertyName = "filterMultiple")]
        public bool? FilterMultiple;

        public MIndexModelFieldSearchCriteria()
        {
            InitializeSpecificFields();
        }

        public MIndexModelFieldSearchCriteria(MIndexModelFieldSearchCriteria toCopy)
            : base(toCopy)
        {
            // base(toCopy) copies the inherited criteria first. IndexModel is rebuilt through
            // Activator on its runtime type, and FilterMultiple is a value type, so its null state
            // is copied as it is.
            IndexModel = (toCopy.IndexModel != null ? (MCode)Activator.CreateInstance(toCopy.IndexModel.GetType(), toCopy.IndexModel) : null);
            CodeContaining = toCopy.CodeContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
            ModelCategory = toCopy.ModelCategory;
            FilterMultiple = toCopy.FilterMultiple;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }
    } // class MIndexModelFieldSearchCriteria
} // namespace TorroVan.Messages
