/*
 * Defines an index card field type that adds no data of its own to MFormField. Both constructors
 * chain to the base class, the copy constructor through base(toCopy), and Initialize runs the base
 * defaults and then an empty step of its own.
 */
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexField : MFormField
    {

        public MIndexField()
        {
            InitializeSpecificFields();
        }

        public MIndexField(MIndexField toCopy)
            : base(toCopy)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }
    } // class MIndexField
} // namespace TorroVan.Messages
