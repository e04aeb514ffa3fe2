/*
 * Holds the filters for a user search on top of the shared criteria in MSearchCriteria, with each
 * property mapped to a camel-case JSON key through Newtonsoft.Json. The copy constructor lets the
 * base copy its own part first. It then copies strings, nullable enums and the enum list by value,
 * and rebuilds each MCode and the filter group through Activator.CreateInstance so the copy keeps
 * the source's runtime subtype. Initialize resets the base and then this class's own part, which
 * sets nothing. SortingSortColumn gathers string constants for the sort columns.
 */
namespace LanvaLio.Messages
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;

    using LanvaLio.Enums;

    [Serializable]
    public class MUserSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MUserSearchCriteria() :
            base()
        {
            // Runs after the base constructor has finished, but the method body is empty, so a new
            // instance keeps each property at its default or initializer value.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MUserSearchCriteria(MUserSearchCriteria toCopy) :
            base(toCopy)
        {
            // The copy constructor does not call InitializeSpecificFields, because every field
            // comes from toCopy. A null toCopy makes this line throw NullReferenceException unless
            // base(toCopy) has already failed.
            CodeContaining = toCopy.CodeContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
            // Activator.CreateInstance calls the constructor of the runtime type that accepts the
            // source object, so a subclass of MCode is copied as that subclass. If that type has
            // no matching constructor it throws MissingMethodException. A null source gives a null
            // copy.
            AuthenticationMethod = toCopy.AuthenticationMethod != null ? (Messages.MCode)Activator.CreateInstance(toCopy.AuthenticationMethod.GetType(), toCopy.AuthenticationMethod) : null;
            Email = toCopy.Email;
            Phone = toCopy.Phone;
            Mobile = toCopy.Mobile;
            Gender = toCopy.Gender;
            Language = toCopy.Language;
            // The filter group is rebuilt the same way as the MCode values, so its runtime type is
            // kept too.
            FilterOnIndexCard = toCopy.FilterOnIndexCard != null ? (Messages.MDCObjectSearchFilterGroup)Activator.CreateInstance(toCopy.FilterOnIndexCard.GetType(), toCopy.FilterOnIndexCard) : null;
            // Each basket code, in its allowed, supervised and creatable forms and their direct
            // and indirect variants, is rebuilt on its own, so nine separate objects may be
            // created and any null stays null.
            BasketAllowed = toCopy.BasketAllowed != null ? (Messages.MCode)Activator.CreateInstance(toCopy.BasketAllowed.GetType(), toCopy.BasketAllowed) : null;
            BasketAllowedDirectly = toCopy.BasketAllowedDirectly != null ? (Messages.MCode)Activator.CreateInstance(toCopy.BasketAllowedDirectly.GetType(), toCopy.BasketAllowedDirectly) : null;
            BasketAllowedIndirectly = toCopy.BasketAllowedIndirectly != null ? (Messages.MCode)Activator.CreateInstance(toCopy.BasketAllowedIndirectly.GetType(), toCopy.BasketAllowedIndirectly) : null;
            BasketSupervised = toCopy.BasketSupervised != null ? (Messages.MCode)Activator.CreateInstance(toCopy.BasketSupervised.GetType(), toCopy.BasketSupervised) : null;
            BasketSupervisedDirectly = toCopy.BasketSupervisedDirectly != null ? (Messages.MCode)Activator.CreateInstance(toCopy.BasketSupervisedDirectly.GetType(), toCopy.BasketSupervisedDirectly) : null;
            BasketSupervisedIndirectly = toCopy.BasketSupervisedIndirectly != null ? (Messages.MCode)Activator.CreateInstance(toCopy.BasketSupervisedIndirectly.GetType(), toCopy.BasketSupervisedIndirectly) : null;
            BasketCreatable = toCopy.BasketCreatable != null ? (Messages.MCode)Activator.CreateInstance(toCopy.BasketCreatable.GetType(), toCopy.BasketCreatable) : null;
            BasketCreatableDirectly = toCopy.BasketCreatableDirectly != null ? (Messages.MCode)Activator.CreateInstance(toCopy.BasketCreatableDirectly.GetType(), toCopy.BasketCreatableDirectly) : null;
            BasketCreatableIndirectly = toCopy.BasketCreatableIndirectly != null ? (Messages.MCode)Activator.CreateInstance(toCopy.BasketCreatableIndirectly.GetType(), toCopy.BasketCreatableIndirectly) : null;
            InGroup = toCopy.InGroup != null ? (Messages.MCode)Activator.CreateInstance(toCopy.InGroup.GetType(), toCopy.InGroup) : null;
            LicenseType = toCopy.LicenseType;
            // A new list is made, so adding to or removing from one object's list leaves the
            // other's alone. A null source list throws ArgumentNullException. The items are enum
            // values, so nothing inside the list is shared.
            LicenseTypes = new List<EUserLicenseType>(toCopy.LicenseTypes);
        }

        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining { get; set; }

        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining { get; set; }

        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining { get; set; }

        [JsonProperty(PropertyName = "authenticationMethod")]
        public Messages.MCode AuthenticationMethod { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new instance can be added to without a null check.
        /// </summary>
        [JsonProperty(PropertyName = "licenseTypes")]
        public IList<EUserLicenseType> LicenseTypes { get; set; } = new List<EUserLicenseType>();

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "phone")]
        public string Phone { get; set; }

        [JsonProperty(PropertyName = "mobile")]
        public string Mobile { get; set; }

        [JsonProperty(PropertyName = "gender")]
        public string Gender { get; set; }

        /// <summary>
        /// Nullable, so an unset language stays null instead of taking the enum's zero value.
        /// </summary>
        [JsonProperty(PropertyName = "language")]
        public Nullable<ELanguage> Language { get; set; }

        [JsonProperty(PropertyName = "filterOnIndexCard")]
        public Messages.MDCObjectSearchFilterGroup FilterOnIndexCard { get; set; }

        [JsonProperty(PropertyName = "basketAllowed")]
        public Messages.MCode BasketAllowed { get; set; }

        [JsonProperty(PropertyName = "basketAllowedDirectly")]
        public Messages.MCode BasketAllowedDirectly { get; set; }

        [JsonProperty(PropertyName = "basketAllowedIndirectly")]
        public Messages.MCode BasketAllowedIndirectly { get; set; }

        [JsonProperty(PropertyName = "basketSupervised")]
        public Messages.MCode BasketSupervised { get; set; }

        [JsonProperty(PropertyName = "basketSupervisedDirectly")]
        public Messages.MCode BasketSupervisedDirectly { get; set; }

        [JsonProperty(PropertyName = "basketSupervisedIndirectly")]
        public Messages.MCode BasketSupervisedIndirectly { get; set; }

        [JsonProperty(PropertyName = "basketCreatable")]
        public Messages.MCode BasketCreatable { get; set; }

        [JsonProperty(PropertyName = "basketCreatableDirectly")]
        public Messages.MCode BasketCreatableDirectly { get; set; }

        [JsonProperty(PropertyName = "basketCreatableIndirectly")]
        public Messages.MCode BasketCreatableIndirectly { get; set; }

        [JsonProperty(PropertyName = "inGroup")]
        public Messages.MCode InGroup { get; set; }

        /// <summary>
        /// Kept apart from the LicenseTypes list, and copied directly because it is a nullable
        /// value.
        /// </summary>
        [JsonProperty(PropertyName = "licenseType")]
        public Nullable<EUserLicenseType> LicenseType { get; set; }

        #region Initialize

        /// <summary>
        /// Resets the base first and then this class's own part. That part sets nothing, so
        /// CodeContaining, the basket codes and the other properties here keep whatever values they
        /// held.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion

        /// <summary>
        /// Gives callers one spelling for each sort column name. The values are plain strings, so
        /// any other string still compiles where one is expected.
        /// </summary>
        public static class SortingSortColumn
        {
            public const string Code = "CODE";

            public const string Label = "LABEL";

            public const string Description = "DESCRIPTION";

            /// <summary>
            /// The creation-date column uses the short key CRDATE rather than a name matching the
            /// property.
            /// </summary>
            public const string CreationDate = "CRDATE";
        }
    }
}
