/*
 * Search criteria for compiled files that adds a path string to MSearchCriteria and defines one
 * sort column constant. The constructors and Initialize handle MSearchCriteria's part first, then
 * Path.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSACompiledFileSearchCriteria
    /// </summary>
    [Serializable]
    public class MXSACompiledFileSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// SortingSortColumn values
        /// </summary>
        public static class SortingSortColumn
        {
            /// <summary>
            /// The name and the text differ: UpdateDate holds "DATE". It is the same text
            /// UpdateDate holds in the configuration and master data table criteria.
            /// </summary>
            public const string UpdateDate = "DATE";
        }


        #region members

        /// <summary>
        /// path
        /// </summary>
        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSACompiledFileSearchCriteria() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSACompiledFileSearchCriteria(MXSACompiledFileSearchCriteria toCopy) : base(toCopy)
        {
            // Path is assigned as the same string; the base fields were already copied by
            // MSearchCriteria's copy constructor before this body runs.
            this.Path = toCopy.Path;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
