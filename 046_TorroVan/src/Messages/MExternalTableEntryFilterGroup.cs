using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// Filter on a group of filters.
    /// </summary>
    [Serializable]
    public class MExternalTableEntryFilterGroup : MExternalTableEntryFilterBase
    {
        #region Fields

        /// <summary>
        /// Group operator.
        /// </summary>
        [JsonProperty("operator")]
        public int Operator;

        /// <summary>
        /// The sub filters of the group.
        /// </summary>
        [JsonProperty("filters")]
        public IList<MExternalTableEntryFilterBase> Filters = new List<MExternalTableEntryFilterBase>();

        #endregion Fields


        #region Operator Constants

        /// <summary>
        /// OR operator
        /// </summary>
        public static readonly int OPERATOR_OR = 0;

        /// <summary>
        /// AND operator
        /// </summary>
        public static readonly int OPERATOR_AND = 1;

        #endregion Constants

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MExternalTableEntryFilterGroup()
        {
            // The base constructor has already run its own defaults before this line runs.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MExternalTableEntryFilterGroup(MExternalTableEntryFilterGroup toCopy)
            : base(toCopy)
        {
            // The copy keeps the numeric operator as it is; OPERATOR_OR is 0, so a group whose
            // operator was never set behaves as OR.
            Operator = toCopy.Operator;
            // This is a new list, so adding or removing filters on the copy leaves the source
            // alone. The filter objects inside are shared with the source, not cloned.
            Filters = new List<MExternalTableEntryFilterBase>(toCopy.Filters);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Initialize fields (with default values)
        /// </summary>
        public override void Initialize()
        {
            // Base defaults are applied first; the group's own defaults come after and may
            // overwrite them.
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize specific fields (with default values)
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion Methods
    }
}
