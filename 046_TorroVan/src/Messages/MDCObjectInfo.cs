/*
 * Describes a stored object for JSON exchange, adding to the index card data from the base class a
 * saved query, a shortcut, the root of a version tree, and lists of notes, renditions and links.
 * The copy constructor recreates each single nested member through a constructor of that member's
 * runtime type which takes the member itself. It copies the three lists into new lists that still
 * share their elements. The lookup methods walk the version tree from RootVersion: one follows
 * major or minor children down to the newest version, the others search depth first for a code and
 * throw BadAPIUsageServiceException when nothing matches.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectInfo: MDCObjectIndexCardInfo {
    [JsonProperty(PropertyName = "savedQueryData")]
    public MDCObjectUnifiedSearchCriteria SavedQueryData;
    [JsonProperty(PropertyName = "shortcutData")]
    public MCode ShortcutData;
    [JsonProperty(PropertyName = "rootVersion")]
    public MDCObjectVersionInfo RootVersion;
    [JsonProperty(PropertyName = "notes")]
    public IList<MDCObjectNoteInfo> Notes = new List<MDCObjectNoteInfo>();
    [JsonProperty(PropertyName = "renditions")]
    public IList<MDCObjectRenditionInfo> Renditions = new List<MDCObjectRenditionInfo>();
    [JsonProperty(PropertyName = "links")]
    public IList<MDCObjectLinkInfo> Links = new List<MDCObjectLinkInfo>();

    #region Life cycle

    //Constructor
    public MDCObjectInfo() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectInfo(MDCObjectInfo toCopy) : base(toCopy) {
      // Activator.CreateInstance picks the constructor of the runtime type that takes one argument
      // of the copied value's type, so a subclass instance is copied as that subclass; the type
      // must have such a constructor.
      SavedQueryData = toCopy.SavedQueryData != null ? (MDCObjectUnifiedSearchCriteria)Activator.CreateInstance(toCopy.SavedQueryData.GetType(), toCopy.SavedQueryData) : null;
      ShortcutData = toCopy.ShortcutData != null ? (MCode)Activator.CreateInstance(toCopy.ShortcutData.GetType(), toCopy.ShortcutData) : null;

      // Only the list is new: the note objects are the same instances as in toCopy, so changing a
      // note through the copy changes it in the original too.
      Notes = new List<MDCObjectNoteInfo>(toCopy.Notes);

      RootVersion = toCopy.RootVersion != null ? (MDCObjectVersionInfo)Activator.CreateInstance(toCopy.RootVersion.GetType(), toCopy.RootVersion) : null;

      // Renditions and links are copied the same way, with a new list and shared elements.
      Renditions = new List<MDCObjectRenditionInfo>(toCopy.Renditions);
      Links = new List<MDCObjectLinkInfo>(toCopy.Links);
    }

    /// <summary>
    /// Perform lazy initialization.
    /// </summary>
    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields() { /* Nothing */ }
    #endregion

    /// <summary>
    /// Returns null only when there is no root. For example, with root R whose Versions are [X of
    /// another type, A major], and A whose Versions are [B minor], and B with none, the loop moves
    /// R to A to B and returns B. If R has no major or minor child, R itself is returned.
    /// </summary>
    public MDCObjectVersionInfo GetLastVersionInfo() {
      if (RootVersion == null) {
        return null;
      }

      MDCObjectVersionInfo currentVersionInfo = RootVersion;
      var atLeastOneChildIsFound = false;

      do {
        // Reset on each pass so the loop stops at the first level where no child qualifies.
        atLeastOneChildIsFound = false;

        foreach (var childVersionInfo in currentVersionInfo.Versions) {
          if (childVersionInfo.VersionType == MDCObjectVersionData.VERSIONTYPE_MAJOR || childVersionInfo.VersionType == MDCObjectVersionData.VERSIONTYPE_MINOR) {
            atLeastOneChildIsFound = true;
            currentVersionInfo = childVersionInfo;
            // Only the first qualifying child in list order is followed; later siblings at that
            // level are never looked at.
            break;
          }
        }
      } while (atLeastOneChildIsFound);

      return currentVersionInfo;
    }

    /// <summary>
    ///   Get the hierarchy path code of a MDC version by using its version code.
    /// </summary>
    ///
    /// <param name="versionCode">The version code</param>
    public MDCObjectVersionInfo GetVersionInfo(MCode versionCode) {
      // Both a null code and a missing tree are rejected with the same exception type, so callers
      // never receive null from this method.
      if (versionCode == null) {
        throw new TorroVan.LowLevel.BadAPIUsageServiceException("Version can not be null");
      }

      if (RootVersion == null) {
        throw new TorroVan.LowLevel.BadAPIUsageServiceException("Unknown version");
      }

      // Searches the whole tree, so the code may belong to any depth, not only to the line
      // followed by GetLastVersionInfo.
      var versionInfoFound = GetVersionInfoAux(RootVersion, versionCode);

      if (versionInfoFound == null) {
        throw new TorroVan.LowLevel.BadAPIUsageServiceException("Unknown version");
      }

      return versionInfoFound;
    }

    private MDCObjectVersionInfo GetVersionInfoAux(MDCObjectVersionInfo versionInfo, MCode versionCode) {
      // The match compares the Code members of the two MCode values, not the MCode references. A
      // node is tested before its children, so the first match in pre-order wins.
      if (versionInfo.Code.Code == versionCode.Code) {
        return versionInfo;
      } else {
        foreach (var curVersionInfo in versionInfo.Versions) {
          var intermediateRes = GetVersionInfoAux(curVersionInfo, versionCode);

          // A null result from a subtree means "not there", and the search moves on to the next
          // sibling.
          if (intermediateRes != null) {
            return intermediateRes;
          }
        }

        return null;
      }
    }

    /// <summary>
    /// Renditions held directly on the object are checked before any version's renditions, so a
    /// code present at both levels returns the object-level entry.
    /// </summary>
    public MDCObjectRenditionInfo GetRenditionInfo(MCode renditionCode) {
      foreach (var curRenditionInfo in Renditions) {
        if (renditionCode.Code == curRenditionInfo.Code.Code) {
          return curRenditionInfo;
        }
      }

      //The rendition isn't at the object level, then search if it is at the version level.
      var renditionInfoFound = RootVersion != null ? GetRenditionInfoAux(RootVersion, renditionCode) : null;

      if (renditionInfoFound == null) {
        throw new TorroVan.LowLevel.BadAPIUsageServiceException("Unknown rendition");
      }

      return renditionInfoFound;
    }

    /// <summary>
    /// Searches depth first in pre-order: this version's own renditions, then each child subtree in
    /// list order.
    /// </summary>
    private MDCObjectRenditionInfo GetRenditionInfoAux(MDCObjectVersionInfo versionInfo, MCode renditionCode) {
      //Looking at the version
      foreach (var curRenditionInfo in versionInfo.Renditions) {
        if (renditionCode.Code == curRenditionInfo.Code.Code) {
          return curRenditionInfo;
        }
      }

      foreach (var curVersionInfo in versionInfo.Versions) {
        var intermediateRes = GetRenditionInfoAux(curVersionInfo, renditionCode);

        if (intermediateRes != null) {
          return intermediateRes;
        }
      }

      // Returns null when neither this version nor any descendant holds the code, which lets the
      // caller keep searching siblings.
      return null;
    }

  }
}
