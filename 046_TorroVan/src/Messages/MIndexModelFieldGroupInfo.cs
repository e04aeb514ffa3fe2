/*
 * Defines a field group of an index model: a Hidden flag that defaults to false and an ordered
 * list of field definitions searched by GetFieldDefinition.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexModelFieldGroupInfo : MFormFieldGroupInfo
    {

        [JsonProperty(PropertyName = "hidden")]
        public bool Hidden;

        [JsonProperty(PropertyName = "fields")]
        public IList<MIndexModelFieldInfo> Fields = new List<MIndexModelFieldInfo>();

        public MIndexModelFieldGroupInfo()
        {
            InitializeSpecificFields();
        }

        public MIndexModelFieldGroupInfo(MIndexModelFieldGroupInfo toCopy)
            : base(toCopy)
        {
            // The new list shares its MIndexModelFieldInfo entries with toCopy.
            Fields = new List<MIndexModelFieldInfo>(toCopy.Fields);
            Hidden = toCopy.Hidden;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
            // Initialize calls this again after base.Initialize, so Hidden is reset to false even
            // if it was set to true earlier.
            Hidden = false;
        }

        public MIndexModelFieldInfo GetFieldDefinition(MCode fieldName)
        {
            foreach (MIndexModelFieldInfo fld in Fields)
            {
                // String == compares values. The first field whose code matches is returned, and
                // no match throws BadAPIUsageServiceException.
                if (fieldName.Code == fld.Code.Code)
                    return fld;
            }
            throw new BadAPIUsageServiceException("Unknown field");
        }
    } // class MIndexModelFieldGroupInfo
} // namespace TorroVan.Messages
