using System;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Search criteria passed to <see cref="ISignatureFactory.Search(Messages.MSignatureSearchCriteria)"></see> </summary>
    [Serializable]
    public class MSignatureSearchCriteria : MSearchCriteria
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSignatureSearchCriteria()
        {

            // Base criteria are set up by the base constructor before this line.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSignatureSearchCriteria(MSignatureSearchCriteria toCopy)
            : base(toCopy)
        {
            // Each filter is rebuilt through its runtime type's copy constructor. A null filter
            // stays null and does not narrow the search.
            if (toCopy.Object != null)
                Object = (MCode) Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object);
            if (toCopy.Version != null)
                Version = (MCode) Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version);
            if (toCopy.Rendition != null)
                Rendition = (MCode) Activator.CreateInstance(toCopy.Rendition.GetType(), toCopy.Rendition);
            if (toCopy.Author != null)
                Author = (MCode) Activator.CreateInstance(toCopy.Author.GetType(), toCopy.Author);
            // A nullable DateTime, so null means no lower bound on validation date.
            ValidationDateMin = toCopy.ValidationDateMin;
        }

        #endregion
        
        #region Public Properties

        /// <summary> Object whose signatures must be searched </summary>
        [JsonProperty(PropertyName = "object")]
        public MCode Object { get; set; }

        /// <summary> Version, if only the signatures on one version must be searched </summary>
        [JsonProperty(PropertyName = "version")]
        public MCode Version { get; set; }

        /// <summary> Rendition, if only the signatures on one rendition must be searched. In this context, any signature on the object version is considered a rendition signature. </summary>
        [JsonProperty(PropertyName = "rendition")]
        public MCode Rendition { get; set; }

        /// <summary> Author </summary>
        [JsonProperty(PropertyName = "author")]
        public MCode Author { get; set; }

        /// <summary> Minimum validation date </summary>
        [JsonProperty(PropertyName = "validationDateMin")]
        public DateTime? ValidationDateMin { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            // Base criteria are reset first.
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
