using Newtonsoft.Json;
using System;
using System.Collections.Generic;

using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectInfo message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectInfo : MDCObjectIndexCardInfo
    {
        /// <summary>
        /// Gets or sets the Notes.
        /// </summary>
        [JsonProperty(PropertyName = "notes")]
        public IList<MDCObjectNoteInfo> Notes { get; set; } = new List<MDCObjectNoteInfo>();

        /// <summary>
        /// Gets or sets the Renditions.
        /// </summary>
        [JsonProperty(PropertyName = "renditions")]
        public IList<MDCObjectRenditionInfo> Renditions { get; set; } = new List<MDCObjectRenditionInfo>();

        /// <summary>
        /// Gets or sets the Links.
        /// </summary>
        [JsonProperty(PropertyName = "links")]
        public IList<MDCObjectLinkInfo> Links { get; set; } = new List<MDCObjectLinkInfo>();

        /// <summary>
        /// Create a <see cref="MDCObjectInfo"/> instance.
        /// </summary>
        public MDCObjectInfo()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectInfo"/>. May not be <c>null</c>.</param>
        public MDCObjectInfo(MDCObjectInfo toCopy)
            : base(toCopy) // Copy inherited properties
        {
            // Activator.CreateInstance is given the runtime type of the source, so a subclass
            // instance is copied as that subclass; this needs each such type to have a public
            // constructor taking an instance of itself.
            SavedQueryData = toCopy.SavedQueryData == null ? null : (MDCObjectUnifiedSearchCriteria)Activator.CreateInstance(toCopy.SavedQueryData.GetType(), toCopy.SavedQueryData);
            ShortcutData = toCopy.ShortcutData == null ? null : (MCode)Activator.CreateInstance(toCopy.ShortcutData.GetType(), toCopy.ShortcutData);
            // Only the list is new; both lists share the same note objects, so editing a note
            // through the copy also changes the original.
            Notes = new List<MDCObjectNoteInfo>(toCopy.Notes);
            // The root version is cloned through its own copy constructor, so how deep the version
            // tree is copied depends on that type, not on this one.
            RootVersion = toCopy.RootVersion == null ? null : (MDCObjectVersionInfo)Activator.CreateInstance(toCopy.RootVersion.GetType(), toCopy.RootVersion);
            // The rendition and link lists below are new lists that share their element objects
            // with the source.
            Renditions = new List<MDCObjectRenditionInfo>(toCopy.Renditions);
            Links = new List<MDCObjectLinkInfo>(toCopy.Links);
        }

        /// <summary>
        /// Gets or sets the SavedQueryData.
        /// </summary>
        [JsonProperty(PropertyName = "savedQueryData")]
        public MDCObjectUnifiedSearchCriteria SavedQueryData { get; set; }

        /// <summary>
        /// Gets or sets the ShortcutData.
        /// </summary>
        [JsonProperty(PropertyName = "shortcutData")]
        public MCode ShortcutData { get; set; }

        /// <summary>
        /// Gets or sets the RootVersion.
        /// </summary>
        [JsonProperty(PropertyName = "rootVersion")]
        public MDCObjectVersionInfo RootVersion { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public override void Initialize()
        {
            // The base fields are reset first, then the fields declared here.
            base.Initialize();
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Get the last version info in the object version tree.
        /// </summary>
        public MDCObjectVersionInfo GetLastVersionInfo()
        {
            // Get last major stream of root version or root version if there is none
            MDCObjectVersionInfo last = RootVersion;
            // With no root version there is no tree to walk, so the result is null rather than an
            // exception.
            if (last == null)
            {
                return null;
            }
            // Each pass moves down to the first child that is Major or Minor. The loop stops at a
            // version with no such child, which is then the last one. Example: root -> A(Major) ->
            // B(Minor), where B has only children of other types, gives B.
            bool found; do
            {
                found = false;
                foreach (MDCObjectVersionInfo version in last.Versions)
                {
                    // Other version types are skipped, so a branch of such types is never
                    // followed.
                    if (version.VersionType == EDCObjectVersionType.Major ||
                       version.VersionType == EDCObjectVersionType.Minor)
                    {
                        found = true;
                        // The break keeps only the first matching child at each level; later
                        // siblings are never looked at.
                        last = version; break;
                    }
                }
            }
            while (found);

            return last;
        }
        /// <summary>
        /// Get the version info for a specific version code.
        /// </summary>
        /// <param name="versionCode">The version code to search for.</param>
        /// <returns>The corresponding version info. May not be <c>null</c>.</returns>
        public MDCObjectVersionInfo GetVersionInfo(MCode versionCode)
        {
            // Checked here because the recursive search reads versionCode.Code with no null check.
            if (versionCode == null)
            {
                throw new ArgumentNullException("Version can not be null");
            }

            // Root version is the only version for non-existing objects
            if (this.RootVersion == null)
            {
                // With no root version nothing can match, so this throws the same error as a
                // failed search.
                throw new ArgumentException("Unknown version");
            }
            // Depth-first search starting at the root; the first version in tree order with an
            // equal code wins.
            MDCObjectVersionInfo result = GetVersionInfoAux(
              this.RootVersion,
              versionCode
              );
            // Unlike GetLastVersionInfo, a missing version throws instead of returning null.
            if (result == null)
            {
                throw new ArgumentException("Unknown version");
            }
            return result;
        }
        /// <summary>
        /// Get the rendition info for a specific rendition code.
        /// </summary>
        /// <param name="renditionCode">The rendition code to search for.</param>
        /// <returns>The corresponding rendition info. May not be <c>null</c>.</returns>
        public MDCObjectRenditionInfo GetRenditionInfo(MCode renditionCode)
        {
            // Search in the list of renditions at object root
            foreach (MDCObjectRenditionInfo renditionInfo in this.Renditions)
            {
                // There is no null check, so a null renditionCode, or a rendition whose Code is
                // null, throws NullReferenceException. Codes are compared by their Code value, not
                // by reference.
                if (renditionCode.Code == renditionInfo.Code.Code)
                {
                    // Renditions held directly on the object come before any version rendition, so
                    // they win when codes are the same.
                    return renditionInfo;
                }
            }

            // Search renditions of root version recursively
            MDCObjectRenditionInfo result = this.RootVersion == null ? null : GetRenditionInfoAux(
              this.RootVersion,
              renditionCode
              );
            // Both a missing root version and a failed search end here with the same exception.
            if (result == null)
            {
                throw new ArgumentException("Unknown rendition");
            }
            return result;
        }
        /// <summary>
        /// Reccursive exploration of the version tree to find a specific version by its code
        /// </summary>
        private MDCObjectVersionInfo GetVersionInfoAux(
          MDCObjectVersionInfo versionInfo,
          MCode versionCode
          )
        {
            // Check version itself
            if (versionInfo.Code.Code == versionCode.Code)
            {
                // A version is tested before its subversions, so parents win over descendants.
                return versionInfo;
            }

            // Check subversions
            foreach (MDCObjectVersionInfo subversionInfo in versionInfo.Versions)
            {
                // Siblings are searched in list order. Recursion depth grows with the height of
                // the tree.
                MDCObjectVersionInfo result = GetVersionInfoAux(
                  subversionInfo,
                  versionCode
                  );
                if (result != null)
                {
                    return result;
                }
            }

            // Not found at this tree level
            return null;
        }
        /// <summary>
        /// Reccursive exploration of the version tree to find a specific rendition by its code
        /// </summary>
        private MDCObjectRenditionInfo GetRenditionInfoAux(MDCObjectVersionInfo versionInfo, MCode renditionCode)
        {
            // Check version renditions
            foreach (MDCObjectRenditionInfo rendInfo in versionInfo.Renditions)
            {
                // Renditions of a version are checked before those of its subversions.
                if (renditionCode.Code == rendInfo.Code.Code)
                {
                    return rendInfo;
                }
            }

            // Check subversions
            foreach (MDCObjectVersionInfo subversionInfo in versionInfo.Versions)
            {
                MDCObjectRenditionInfo result = this.GetRenditionInfoAux(
                  subversionInfo,
                  renditionCode
                  );
                if (result != null)
                {
                    return result;
                }
            }

            // Not found at this tree level
            return null;
        }

        /// <summary>
        /// Called from both the constructor and Initialize, so it must only set defaults and never
        /// depend on other state.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
