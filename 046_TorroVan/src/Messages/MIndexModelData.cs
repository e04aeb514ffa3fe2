/*
 * Describes an index model: a Category code, UnivaluedTable and MultivaluedTable strings, a
 * relative script path, a Managed flag, and field groups that each hold field definitions. The
 * three lookup methods walk Groups in list order and then each group's Fields in order, comparing
 * MCode.Code strings. They return the first match, or throw BadAPIUsageServiceException with a
 * message key when nothing matches. Because the search stops at the first match, a field code
 * repeated in two groups resolves to the earlier group.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexModelData : MFormInfo
    {

        /// <summary>
        /// These are the category codes for Category. MIndexModelFieldSearchCriteria and
        /// MIndexModelSearchCriteria declare the same four strings under other names, and nothing
        /// in this class checks Category against them.
        /// </summary>
        public static readonly string CATEGORY_USER = "USR";

        public static readonly string CATEGORY_OBJECT = "OBJ";

        public static readonly string CATEGORY_OBJECT_TYPE = "OTY";

        public static readonly string CATEGORY_FORM = "FOR";

        /// <summary>
        /// Static readonly fields initialize in textual order, so this array must stay below the
        /// four constants. Declared above them, it would hold nulls.
        /// </summary>
        public static readonly string[] ALL_CATEGORY = new[] {
            CATEGORY_USER,
            CATEGORY_OBJECT,
            CATEGORY_OBJECT_TYPE,
            CATEGORY_FORM
        };

        [JsonProperty(PropertyName = "category")]
        public string Category;

        [JsonProperty(PropertyName = "univaluedTable")]
        public string UnivaluedTable;

        [JsonProperty(PropertyName = "multivaluedTable")]
        public string MultivaluedTable;

        [JsonProperty(PropertyName = "relativeScriptPath")]
        public string RelativeScriptPath;

        [JsonProperty(PropertyName = "managed")]
        public bool Managed;

        [JsonProperty(PropertyName = "groups")]
        public IList<MIndexModelFieldGroupInfo> Groups = new List<MIndexModelFieldGroupInfo>();

        public MIndexModelData()
        {
            InitializeSpecificFields();
        }

        public MIndexModelData(MIndexModelData toCopy)
            : base(toCopy)
        {
            Category = toCopy.Category;
            UnivaluedTable = toCopy.UnivaluedTable;
            MultivaluedTable = toCopy.MultivaluedTable;
            // The copied Groups list is new, but it shares its MIndexModelFieldGroupInfo objects,
            // and therefore their Fields lists, with toCopy.
            Groups = new List<MIndexModelFieldGroupInfo>(toCopy.Groups);
            RelativeScriptPath = toCopy.RelativeScriptPath;
            Managed = toCopy.Managed;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }

        /// <summary>
        /// Returns a list containing all fields of the model with Unique = true,
        /// MinimumCardinality = 1, MaximumCardinality = 1.
        /// </summary>
        /// <returns>The list of unique fields.</returns>
        public IList<MIndexModelFieldInfo> listOfUniqueFields()
        {
            IList<MIndexModelFieldInfo> result = new List<MIndexModelFieldInfo>();
            foreach (MIndexModelFieldGroupInfo group in Groups)
            {
                foreach (MIndexModelFieldInfo field in group.Fields)
                {
                    // For example, a field with Unique true but MinimumCardinality 0 and
                    // MaximumCardinality 1 is left out. An empty Groups gives an empty list.
                    if (field.Unique && field.MinimumCardinality == 1 && field.MaximumCardinality == 1)
                    {
                        result.Add(field);
                    }
                }
            }
            return result;
        }

        public MIndexModelFieldGroupInfo getGroupDefinition(MCode groupName)
        {
            foreach (MIndexModelFieldGroupInfo group in Groups)
            {
                // Equals is called on groupName.Code, so a null groupName or a null code throws
                // NullReferenceException instead of reaching the exception below.
                if (groupName.Code.Equals(group.Code.Code))
                {
                    return group;
                }
            }
            throw new BadAPIUsageServiceException("blmsg.dcobject.unknownidxcardgroup");
        }

        public MIndexModelFieldInfo getFieldDefinition(MCode fieldName)
        {
            foreach (MIndexModelFieldGroupInfo group in Groups)
            {
                foreach (MIndexModelFieldInfo field in group.Fields)
                {
                    if (fieldName.Code.Equals(field.Code.Code))
                    {
                        return field;
                    }
                }
            }
            throw new BadAPIUsageServiceException("blmsg.dcobject.unknownidxcardfield");
        }

        public MIndexModelFieldGroupInfo getGroupDefinitionFromField(MCode fieldName)
        {
            foreach (MIndexModelFieldGroupInfo group in Groups)
            {
                foreach (MIndexModelFieldInfo field in group.Fields)
                {
                    // Returns the group holding the first matching field, which is the same field
                    // that getFieldDefinition would return.
                    if (fieldName.Code.Equals(field.Code.Code))
                    {
                        return group;
                    }
                }
            }
            throw new BadAPIUsageServiceException("blmsg.dcobject.unknownidxcardfield");
        }
    } // class MIndexModelData
} // namespace TorroVan.Messages
