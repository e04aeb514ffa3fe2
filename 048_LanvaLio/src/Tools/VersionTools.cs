using LanvaLio.Enums;
using LanvaLio.Messages;
using System;
using System.Collections.Generic;

namespace LanvaLio.Tools
{
    public static class VersionTools
    {
        /// <summary>
        /// Missing version options mean no versioning; otherwise versioning exists when numbers
        /// evolve or several languages are kept.
        /// </summary>
        public static bool HasVersionOfAnyKind(MDCObjectTypeInfo typeInfo)
        {
            MDCObjectTypeVersionOptions ov = typeInfo.VersionOptions;
            if (ov == null)
            {
                return false;
            }
            if (ov.NumberEvolution != EDCObjectTypeVersionNumberEvolution.None)
            {
                return true;
            }
            if (ov.LanguageMode == EDCObjectTypeVersionLanguageMode.Multiple)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when any version in the list is a translation, such as a path built by
        /// GetVersionPath.
        /// </summary>
        public static bool IsTranslationPath(IList<MDCObjectVersionInfo> versionInfos)
        {
            foreach (MDCObjectVersionInfo vi in versionInfos)
            {
                if (vi.VersionType == EDCObjectVersionType.Translation)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null version gives an empty list; otherwise the list runs from the root to the
        /// requested version, both included. Example: root A with children B and C, and D under C;
        /// asking for D yields A, C, D. A version absent from the tree throws ArgumentException.
        /// </summary>
        public static IList<MDCObjectVersionInfo> GetVersionPath(MDCObjectInfo objectInfo, MCode version)
        {
            List<MDCObjectVersionInfo> stack = new List<MDCObjectVersionInfo>();
            if (version != null)
            {
                if (!GetVersionPathAux(stack, objectInfo.RootVersion, version))
                {
                    throw new ArgumentException("Version not found");
                }
            }
            return stack;
        }

        /// <summary>
        /// Lists the node and all its descendants in pre-order, each parent before its children; a
        /// null root gives an empty list.
        /// </summary>
        public static IList<MDCObjectVersionInfo> GetFlatListOfVersion(MDCObjectVersionInfo rootVersion)
        {
            List<MDCObjectVersionInfo> versions = new List<MDCObjectVersionInfo>();
            AddVersions(versions, rootVersion);
            return versions;
        }

        public static bool AreReplacableVersion(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
        {
            return GetReplacableVersion(vo, vi).Count > 0;
        }
        /// <summary>
        /// Replacement mode All takes the whole subtree from vi, and Working takes only subtree
        /// nodes whose WorkInProgress flag is set. Any other mode gives an empty list.
        /// </summary>
        public static IList<MDCObjectVersionInfo> GetReplacableVersion(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
        {
            IList<MDCObjectVersionInfo> versions = new List<MDCObjectVersionInfo>();
            if (vo.Replacement == EDCObjectTypeVersionReplacement.All)
            {
                AddVersions(versions, vi);
            }
            else if (vo.Replacement == EDCObjectTypeVersionReplacement.Working)
            {
                AddWorkingVersions(versions, vi);
            }
            return versions;
        }
        public static bool AreTranslatableVersions(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
        {
            return GetTranslatableVersion(vo, vi).Count > 0;
        }
        /// <summary>
        /// With several languages, lists vi and its descendants in pre-order but stops at
        /// translation nodes, so neither a translation nor anything under it is included.
        /// </summary>
        public static IList<MDCObjectVersionInfo> GetTranslatableVersion(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
        {
            IList<MDCObjectVersionInfo> versions = new List<MDCObjectVersionInfo>();
            if (vo.LanguageMode == EDCObjectTypeVersionLanguageMode.Multiple)
            {
                AddTranslatableVersions(versions, vi);
            }
            return versions;
        }
        public static bool AreBranchableVersion(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
        {
            return GetBranchableVersions(vo, vi).Count > 0;
        }
        /// <summary>
        /// Tree number evolution uses the same walk as translatable versions: every non-translation
        /// node from vi down, stopping at translations.
        /// </summary>
        public static IList<MDCObjectVersionInfo> GetBranchableVersions(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
        {
            IList<MDCObjectVersionInfo> versions = new List<MDCObjectVersionInfo>();
            if (vo.NumberEvolution == EDCObjectTypeVersionNumberEvolution.Tree)
            {
                AddTranslatableVersions(versions, vi);
            }
            return versions;
        }
        public static bool AreUpdatableVersions(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
        {
            return GetUpdatableVersions(vo, vi).Count > 0;
        }
        /// <summary>
        /// When numbers evolve, collects versions through AddUpdatableVersions; children appear in
        /// the list before their parents.
        /// </summary>
        public static IList<MDCObjectVersionInfo> GetUpdatableVersions(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
        {
            IList<MDCObjectVersionInfo> versions = new List<MDCObjectVersionInfo>();
            if (vo.NumberEvolution != EDCObjectTypeVersionNumberEvolution.None)
            {
                AddUpdatableVersions(versions, vi);
            }
            return versions;
        }
        public static bool AreUpdatableTranslations(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
        {
            return GetUpdatableTranslations(vo, vi).Count > 0;
        }
        /// <summary>
        /// Runs only for types with several languages whose translations evolve by Line;
        /// AddUpdatableTranslations decides which nodes qualify.
        /// </summary>
        public static IList<MDCObjectVersionInfo> GetUpdatableTranslations(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
        {
            IList<MDCObjectVersionInfo> versions = new List<MDCObjectVersionInfo>();
            if (vo.LanguageMode == EDCObjectTypeVersionLanguageMode.Multiple
                && vo.TranslationEvolution == EDCObjectTypeVersionTranslationEvolution.Line)
            {
                AddUpdatableTranslations(versions, vi, false);
            }
            return versions;
        }

        /// <summary>
        /// The root is matched by code first, and the descendant search runs otherwise. Setting a
        /// path always clears the chunk on the same storage info.
        /// </summary>
        public static void SetBinaryPath(MDCObjectInfo objectInfo, MDCObjectVersionInfo versionInfo, string path)
        {
            if (versionInfo.Code == objectInfo.RootVersion.Code)
            {
                objectInfo.RootVersion.BinaryInfo.StorageInfo.Path = path;
                objectInfo.RootVersion.BinaryInfo.StorageInfo.Chunk = null;
            }
            else
            {
                SetBinaryPath(objectInfo.RootVersion.Versions, versionInfo, path);
            }
        }
        /// <summary>
        /// Depth-first search. The break stops only the loop at the level where the match was
        /// found, so enclosing calls keep scanning their remaining siblings.
        /// </summary>
        public static void SetBinaryPath(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo versionInfo, string path)
        {
            foreach (MDCObjectVersionInfo vi in versions)
            {
                if (vi.Code == versionInfo.Code)
                {
                    vi.BinaryInfo.StorageInfo.Path = path;
                    vi.BinaryInfo.StorageInfo.Chunk = null;
                    break;
                }
                else
                {
                    SetBinaryPath(vi.Versions, versionInfo, path);
                }
            }
        }

        /// <summary>
        /// If the root matches but has no rendition with the given code, the search still goes on
        /// into the descendants; it also runs whenever the root does not match.
        /// </summary>
        public static void SetRenditionBinaryPath(MDCObjectInfo objectInfo, MDCObjectVersionInfo versionInfo, MDCObjectRenditionInfo renditionInfo, string path)
        {
            if (versionInfo.Code == objectInfo.RootVersion.Code)
            {
                foreach (MDCObjectRenditionInfo ri in objectInfo.RootVersion.Renditions)
                {
                    if (ri.Code == renditionInfo.Code)
                    {
                        ri.BinaryInfo.StorageInfo.Path = path;
                        ri.BinaryInfo.StorageInfo.Chunk = null;
                        return;
                    }
                }
            }
            SetRenditionBinaryPath(objectInfo.RootVersion.Versions, versionInfo, renditionInfo, path);
        }

        // PRIVATE
        private static bool GetVersionPathAux(List<MDCObjectVersionInfo> stack, MDCObjectVersionInfo toExplore, MCode version)
        {
            // Backtracking on a shared list: each node is pushed on entry and popped only when
            // neither it nor any descendant matches. When true comes back, the list therefore
            // holds exactly the root-to-target path.
            stack.Add(toExplore);
            if (toExplore.Code.Code == version.Code)
            {
                return true;
            }
            foreach (MDCObjectVersionInfo vi in toExplore.Versions)
            {
                if (GetVersionPathAux(stack, vi, version))
                {
                    return true;
                }
            }
            stack.RemoveAt(stack.Count - 1);

            return false;
        }
        private static void AddVersions(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent)
        {
            if (parent != null)
            {
                versions.Add(parent);
                foreach (MDCObjectVersionInfo c in parent.Versions)
                {
                    AddVersions(versions, c);
                }
            }
        }
        /// <summary>
        /// Pre-order walk that adds nodes whose WorkInProgress is set but descends into every child
        /// regardless, so a working version below a non-working one is still found.
        /// </summary>
        private static void AddWorkingVersions(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent)
        {
            if (parent != null)
            {
                if (parent.WorkInProgress.Value)
                {
                    versions.Add(parent);
                }
                foreach (MDCObjectVersionInfo c in parent.Versions)
                {
                    AddWorkingVersions(versions, c);
                }
            }
        }
        /// <summary>
        /// A translation node ends the walk on its branch: it is not added and its children are not
        /// visited.
        /// </summary>
        private static void AddTranslatableVersions(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent)
        {
            if (parent != null && parent.VersionType != EDCObjectVersionType.Translation)
            {
                versions.Add(parent);
                foreach (MDCObjectVersionInfo c in parent.Versions)
                {
                    AddTranslatableVersions(versions, c);
                }
            }
        }
        /// <summary>
        /// Post-order walk that skips translation nodes and everything under them. A node is added
        /// after its children only when none of its direct children is Major or Minor. Example: a
        /// root with a Minor leaf child and a Translation child gives just the Minor leaf. The root
        /// is left out because of its Minor child, and the translation branch is skipped.
        /// </summary>
        private static bool AddUpdatableVersions(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent)
        {
            if (parent == null || parent.VersionType == EDCObjectVersionType.Translation)
            {
                return false;
            }
            bool added = true;
            foreach (MDCObjectVersionInfo c in parent.Versions)
            {
                AddUpdatableVersions(versions, c);
                if (c.VersionType == EDCObjectVersionType.Major || c.VersionType == EDCObjectVersionType.Minor)
                {
                    added = false;
                }
            }
            if (added)
            {
                versions.Add(parent);
            }
            return true;
        }
        /// <summary>
        /// Example: root with a Minor leaf M and a Translation T, where T has one childless child
        /// T2. M lies outside any translation branch, so it is not added. T2 is inside one and has
        /// no children, so it is added. T is not added because T2 returned true. Result: T2.
        /// </summary>
        private static bool AddUpdatableTranslations(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent, bool inTranslationBranch)
        {
            if (parent == null)
            {
                return false;
            }
            if (parent.VersionType == EDCObjectVersionType.Translation)
            {
                // The flag is passed down by value, so it marks only this node's subtree and
                // leaves siblings outside it unaffected.
                inTranslationBranch = true;
            }
            // A node is added only when none of its children returned true. Every non-null child
            // returns true, so in practice only nodes without children are added. The
            // translation-branch flag is passed down and a node is added only inside such a branch.
            bool added = false;
            foreach (MDCObjectVersionInfo c in parent.Versions)
            {
                if (AddUpdatableTranslations(versions, c, inTranslationBranch))
                {
                    added = true;
                }
            }
            if (added == false && inTranslationBranch)
            {
                versions.Add(parent);
            }
            return true;
        }

        /// <summary>
        /// Visits every node in the list and its descendants. A return ends only the current
        /// recursive call, so enclosing levels go on to their remaining nodes. A matching node
        /// without the rendition is still searched into.
        /// </summary>
        private static void SetRenditionBinaryPath(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo versionInfo, MDCObjectRenditionInfo renditionInfo, string path)
        {
            foreach (MDCObjectVersionInfo vi in versions)
            {
                if (vi.Code == versionInfo.Code)
                {
                    foreach (MDCObjectRenditionInfo ri in vi.Renditions)
                    {
                        if (ri.Code == renditionInfo.Code)
                        {
                            ri.BinaryInfo.StorageInfo.Path = path;
                            ri.BinaryInfo.StorageInfo.Chunk = null;
                            return;
                        }
                    }
                }
                SetRenditionBinaryPath(vi.Versions, versionInfo, renditionInfo, path);
            }
        }
    }
}
