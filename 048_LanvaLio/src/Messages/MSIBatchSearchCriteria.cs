/*
 * Adds a job code and a source string to the shared search criteria for batches, and names two
 * sort column values. Construction and Initialize both run the private InitializeSpecificFields,
 * which sets nothing here.
 */
using System;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Search criteria for batch </summary>
    [Serializable]
    public class MSIBatchSearchCriteria : MSearchCriteria
    {
        #region Class Constants

        /// <summary> Sorting Columns </summary>
        public static class SortingSortColumn
        {
            /// <summary>
            /// These are const fields, so their values are compiled into every referencing
            /// assembly, and changing one means rebuilding those callers too.
            /// </summary>
            public const String Id = "ID";
            public const String CreationDate = "CREATION_DATE";
        };

        #endregion

        #region Constructors

        /// <summary> Default constructor </summary>
        public MSIBatchSearchCriteria()
        {
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSIBatchSearchCriteria(MSIBatchSearchCriteria toCopy)
            : base(toCopy)
        {
            // Job is rebuilt through the constructor of its runtime type that accepts the source
            // instance, so a subclass of MCode stays a subclass. A null job stays null.
            if (toCopy.Job != null)
                Job = (MCode) Activator.CreateInstance(toCopy.Job.GetType(), toCopy.Job);
            Source = toCopy.Source;
        }

        #endregion
        
        #region Public Properties

        /// <summary> The job </summary>
        [JsonProperty(PropertyName = "job")]
        public MCode Job { get; set; }

        /// <summary> Source </summary>
        [JsonProperty(PropertyName = "source")]
        public String Source { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();

        }

        #endregion

        #region Private Functions

        private void InitializeSpecificFields()
        {

        }

        #endregion
    }
}
