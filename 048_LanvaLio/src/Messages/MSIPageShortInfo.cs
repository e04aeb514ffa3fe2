using System;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Base information of a page </summary>
    [Serializable]
    public class MSIPageShortInfo : MSIPageUpdateData
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSIPageShortInfo()
        {
            // Base page data is initialized before this line.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSIPageShortInfo(MSIPageShortInfo toCopy)
            : base(toCopy)
        {
            // Keeps the runtime type of Id. A null Id stays null.
            if (toCopy.Id != null)
                Id = (MCode) Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id);
        }

        #endregion
        
        #region Public Properties

        /// <summary> Page identifier </summary>
        [JsonProperty(PropertyName = "id")]
        public MCode Id { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            // The Id is not cleared by Initialize.
            base.Initialize();
            InitializeSpecificFields();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Nothing to set at this level.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
        #endregion
    }
}
