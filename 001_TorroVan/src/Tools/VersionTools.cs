/*
 * Static helpers over a version tree of MDCObjectVersionInfo nodes, each holding its child
 * versions in Versions, starting from an object's RootVersion. Settings in the type's
 * MDCObjectTypeVersionOptions decide whether a collection is built at all. Private recursive
 * walkers then gather the matching nodes of a given subtree, and each Are… method only tests
 * whether its Get… twin returns a non-empty list. Other helpers find the root-to-target path of a
 * version by backtracking, and rewrite the storage path of a version's or rendition's binary. The
 * class holds no state; the Set… helpers mutate the passed objects in place.
 */
using System.Collections.Generic;

using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Tools;

public static class VersionTools
{
  /// <summary>
  /// True when NumberEvolution is anything other than NONE or LanguageMode is MULTIPLE; a type with
  /// no VersionOptions counts as having no versions.
  /// </summary>
  public static bool HasVersionOfAnyKind(MDCObjectTypeInfo typeInfo)
  {
    MDCObjectTypeVersionOptions versionOptions = typeInfo.VersionOptions;

    if (versionOptions is null)
      return false;

    if (versionOptions.NumberEvolution != MDCObjectTypeVersionOptions.NUMBEREVOLUTION_NONE)
      return true;

    if (versionOptions.LanguageMode == MDCObjectTypeVersionOptions.LANGUAGEMODE_MULTIPLE)
      return true;

    return false;
  }

  /// <summary>
  /// True as soon as one entry has VersionType TRANSLATION; an empty list yields false.
  /// </summary>
  public static bool IsTranslationPath(IList<MDCObjectVersionInfo> versionInfos)
  {
    foreach (MDCObjectVersionInfo versionInfo in versionInfos)
    {
      if (versionInfo.VersionType == MDCObjectVersionData.VERSIONTYPE_TRANSLATION)
        return true;
    }

    return false;
  }

  /// <summary>
  /// Returns the chain from RootVersion down to the version whose Code.Code equals version.Code,
  /// root first and target last. A null version gives an empty list, and a code absent from the
  /// tree throws BadAPIUsageServiceException. Example: root A has children B and C, and C has child
  /// D; asking for D yields [A, C, D].
  /// </summary>
  public static IList<MDCObjectVersionInfo> GetVersionPath(MDCObjectInfo objectInfo, MCode version)
  {
    List<MDCObjectVersionInfo> stack = new List<MDCObjectVersionInfo>();

    if (version is not null)
    {
      if (!GetVersionPathAux(stack, objectInfo.RootVersion, version))
        throw new BadAPIUsageServiceException("");
    }

    return stack;
  }

  /// <summary>
  /// Pre-order listing: each version appears before its descendants, with children in Versions
  /// order; a null root gives an empty list.
  /// </summary>
  public static IList<MDCObjectVersionInfo> GetFlatListOfVersion(MDCObjectVersionInfo rootVersion)
  {
    List<MDCObjectVersionInfo> list = new();
    AddVersions(list, rootVersion);
    return list;
  }

  public static bool AreReplacableVersion(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
  {
    return GetReplacableVersion(vo, vi).Count > 0;
  }

  /// <summary>
  /// REPLACEMENT_ALL returns every version in the subtree under vi, and REPLACEMENT_WORKING only
  /// those whose WorkInProgress is true; any other Replacement value returns an empty list.
  /// </summary>
  public static IList<MDCObjectVersionInfo> GetReplacableVersion(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
  {
    IList<MDCObjectVersionInfo> list = new List<MDCObjectVersionInfo>();

    if (vo.Replacement == MDCObjectTypeVersionOptions.REPLACEMENT_ALL)
      AddVersions(list, vi);
    else if (vo.Replacement == MDCObjectTypeVersionOptions.REPLACEMENT_WORKING)
      AddWorkingVersions(list, vi);

    return list;
  }

  public static bool AreTranslatableVersions(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
  {
    return GetTranslatableVersion(vo, vi).Count > 0;
  }

  /// <summary>
  /// Only MULTIPLE language mode yields anything: every version under vi that is not a translation.
  /// Descent stops at translation nodes, so nothing below a translation is included.
  /// </summary>
  public static IList<MDCObjectVersionInfo> GetTranslatableVersion(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
  {
    IList<MDCObjectVersionInfo> list = new List<MDCObjectVersionInfo>();

    if (vo.LanguageMode == MDCObjectTypeVersionOptions.LANGUAGEMODE_MULTIPLE)
      AddTranslatableVersions(list, vi);

    return list;
  }

  public static bool AreBranchableVersion(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
  {
    return GetBranchableVersions(vo, vi).Count > 0;
  }

  /// <summary>
  /// Under NUMBEREVOLUTION_TREE this uses the same walk as GetTranslatableVersion, so the result is
  /// the non-translation versions reachable from vi without crossing a translation; other modes
  /// give an empty list.
  /// </summary>
  public static IList<MDCObjectVersionInfo> GetBranchableVersions(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
  {
    IList<MDCObjectVersionInfo> list = new List<MDCObjectVersionInfo>();

    if (vo.NumberEvolution == MDCObjectTypeVersionOptions.NUMBEREVOLUTION_TREE)
      AddTranslatableVersions(list, vi);

    return list;
  }

  public static bool AreUpdatableVersions(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
  {
    return GetUpdatableVersions(vo, vi).Count > 0;
  }

  /// <summary>
  /// Any NumberEvolution except NONE collects, through AddUpdatableVersions, the versions that have
  /// no MAJOR or MINOR child; translations and everything below them are left out.
  /// </summary>
  public static IList<MDCObjectVersionInfo> GetUpdatableVersions(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
  {
    IList<MDCObjectVersionInfo> list = new List<MDCObjectVersionInfo>();

    if (vo.NumberEvolution != MDCObjectTypeVersionOptions.NUMBEREVOLUTION_NONE)
      AddUpdatableVersions(list, vi);

    return list;
  }

  public static bool AreUpdatableTranslations(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
  {
    return GetUpdatableTranslations(vo, vi).Count > 0;
  }

  /// <summary>
  /// Requires both MULTIPLE language mode and TRANSLATIONEVOLUTION_LINE. The walk starts with
  /// inTranslationBranch false, so only nodes at or below a translation version can be returned.
  /// </summary>
  public static IList<MDCObjectVersionInfo> GetUpdatableTranslations(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
  {
    IList<MDCObjectVersionInfo> list = new List<MDCObjectVersionInfo>();

    if (vo.LanguageMode == MDCObjectTypeVersionOptions.LANGUAGEMODE_MULTIPLE
      && vo.TranslationEvolution == MDCObjectTypeVersionOptions.TRANSLATIONEVOLUTION_LINE)
    {
      AddUpdatableTranslations(list, vi, false);
    }

    return list;
  }

  /// <summary>
  /// Compares each entry's Code.Code with toFind's Code.Code; an empty list yields false.
  /// </summary>
  public static bool IsVersionInList(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo toFind)
  {
    foreach (MDCObjectVersionInfo version in versions)
    {
      if (version.Code.Code == toFind.Code.Code)
        return true;
    }

    return false;
  }

  /// <summary>
  /// Backtracking depth-first search: each visited node is pushed, and popped again only when
  /// neither it nor any descendant matches. On success the stack therefore holds exactly the path
  /// from the starting node to the target.
  /// </summary>
  private static bool GetVersionPathAux(List<MDCObjectVersionInfo> stack, MDCObjectVersionInfo toExplore, MCode version)
  {
    stack.Add(toExplore);

    if (toExplore.Code.Code == version.Code)
      return true;

    foreach (MDCObjectVersionInfo i in toExplore.Versions)
    {
      if (GetVersionPathAux(stack, i, version))
        return true;
    }

    // Removing this node on failure keeps dead branches out of the path; without it, a searched
    // sibling branch would stay between the parent and the target.
    stack.RemoveAt(stack.Count - 1);

    return false;
  }

  private static void AddVersions(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent)
  {
    if (parent is not null)
    {
      versions.Add(parent);

      foreach (MDCObjectVersionInfo child in parent.Versions)
        AddVersions(versions, child);
    }
  }

  private static void AddWorkingVersions(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent)
  {
    if (parent != null)
    {
      // A non-working version is not added, but its children are still visited, so working
      // versions below it are found.
      if (parent.WorkInProgress.Value)
        versions.Add(parent);

      foreach (MDCObjectVersionInfo child in parent.Versions)
      {
        AddWorkingVersions(versions, child);
      }
    }
  }

  private static void AddTranslatableVersions(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent)
  {
    // A translation node is neither added nor descended into, which prunes its whole subtree.
    if (parent is not null && parent.VersionType != MDCObjectVersionData.VERSIONTYPE_TRANSLATION)
    {
      versions.Add(parent);

      foreach (MDCObjectVersionInfo child in parent.Versions)
      {
        AddTranslatableVersions(versions, child);
      }
    }
  }

  /// <summary>
  /// Children are walked before the parent is added, so descendants precede their ancestor in the
  /// list. Example: R (major) has child M (minor), and M has translation child T. T returns without
  /// being added. M keeps add true because T is neither major nor minor, so M is added. R then sees
  /// its MINOR child M and is skipped, giving [M].
  /// </summary>
  private static bool AddUpdatableVersions(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent)
  {
    if (parent is null)
      return false;

    if (parent.VersionType == MDCObjectVersionData.VERSIONTYPE_TRANSLATION)
      return false;

    bool add = true;

    // for each child version
    foreach (MDCObjectVersionInfo child in parent.Versions)
    {
      // explore its childs
      AddUpdatableVersions(versions, child);

      // if a child is of type major or minor, then the current parent must not be added
      if (child.VersionType == MDCObjectVersionData.VERSIONTYPE_MAJOR
        || child.VersionType == MDCObjectVersionData.VERSIONTYPE_MINOR)
      {
        add = false;
      }
    }

    if (add)
      versions.Add(parent);

    return true;
  }

  /// <summary>
  /// Example: R has translation child T, which has child U. U is a leaf inside T's branch and is
  /// added. T is skipped because U returned true, and R lies outside any branch, so the result is
  /// [U].
  /// </summary>
  private static bool AddUpdatableTranslations(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent, bool inTranslationBranch)
  {
    if (parent is null)
      return false;

    // inTranslationBranch is a value parameter, so setting it here marks only this node's own
    // subtree, not its siblings.
    if (parent.VersionType == MDCObjectVersionData.VERSIONTYPE_TRANSLATION)
      inTranslationBranch = true;

    // A parent is added only when no child returned true. Since every non-null child returns true,
    // only leaf versions end up in the list, and only those inside a translation branch.
    bool add = false;

    foreach (MDCObjectVersionInfo child in parent.Versions)
    {
      if (AddUpdatableTranslations(versions, child, inTranslationBranch))
      {
        add = true;
      }
    }

    if (!add && inTranslationBranch)
      versions.Add(parent);

    return true;
  }

  /// <summary>
  /// Writes the new path into the root's binary storage when versionInfo's Code matches the root's;
  /// otherwise the search moves on to the root's descendants.
  /// </summary>
  public static void SetBinaryPath(MDCObjectInfo objectInfo, MDCObjectVersionInfo versionInfo, string path)
  {
    if (versionInfo.Code == objectInfo.RootVersion.Code)
    {
      objectInfo.RootVersion.BinaryInfo.StorageInfo.Path = path;
      objectInfo.RootVersion.BinaryInfo.StorageInfo.Chunk = null;
    }
    else
      SetBinaryPath(objectInfo.RootVersion.Versions, versionInfo, path);
  }

  /// <summary>
  /// Depth-first over each version and its children. The return exits only the loop at the level
  /// where the match was found, so enclosing levels go on to their later siblings.
  /// </summary>
  public static void SetBinaryPath(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo versionInfo, string path)
  {
    foreach (MDCObjectVersionInfo version in versions)
    {
      if (version.Code == versionInfo.Code)
      {
        version.BinaryInfo.StorageInfo.Path = path;
        version.BinaryInfo.StorageInfo.Chunk = null;
        return;
      }
      else
        SetBinaryPath(version.Versions, versionInfo, path);
    }
  }

  /// <summary>
  /// When versionInfo is the root, its renditions are searched first. If none matches, or
  /// versionInfo is not the root, the search continues through all descendant versions.
  /// </summary>
  public static void SetRenditionBinaryPath(MDCObjectInfo objectInfo, MDCObjectVersionInfo versionInfo, MDCObjectRenditionInfo renditionInfo, string path)
  {
    if (versionInfo.Code == objectInfo.RootVersion.Code)
    {
      foreach (MDCObjectRenditionInfo rendition in objectInfo.RootVersion.Renditions)
      {
        if (rendition.Code == renditionInfo.Code)
        {
          rendition.BinaryInfo.StorageInfo.Path = path;
          rendition.BinaryInfo.StorageInfo.Chunk = null;
          return;
        }
      }
    }

    SetRenditionBinaryPath(objectInfo.RootVersion.Versions, versionInfo, renditionInfo, path);
  }

  /// <summary>
  /// A version's renditions are checked only when its Code matches, and its children are searched
  /// either way. A return after a found rendition likewise ends only the current level's loop.
  /// </summary>
  private static void SetRenditionBinaryPath(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo versionInfo, MDCObjectRenditionInfo renditionInfo, string path)
  {
    foreach (MDCObjectVersionInfo version in versions)
    {
      if (version.Code == versionInfo.Code)
      {
        foreach (MDCObjectRenditionInfo rendition in version.Renditions)
        {
          if (rendition.Code == renditionInfo.Code)
          {
            rendition.BinaryInfo.StorageInfo.Path = path;
            rendition.BinaryInfo.StorageInfo.Chunk = null;
            return;
          }
        }
      }

      SetRenditionBinaryPath(version.Versions, versionInfo, renditionInfo, path);
    }
  }
}
