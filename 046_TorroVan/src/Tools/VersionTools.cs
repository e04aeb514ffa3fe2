#if !SILVERLIGHT
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;
using TorroVan;

namespace TorroVan.Tools
{
	public static class VersionTools
	{
		//-----------------------------------------------------------------------------------------
		public static bool HasVersionOfAnyKind(MDCObjectTypeInfo typeInfo)
		{
			MDCObjectTypeVersionOptions vo = typeInfo.VersionOptions;
			if (vo == null)
			{
				return false;
			}

            if (vo.NumberEvolution != MDCObjectTypeVersionOptions.NUMBEREVOLUTION_NONE)
			{
				return true;
			}
            if (vo.LanguageMode == MDCObjectTypeVersionOptions.LANGUAGEMODE_MULTIPLE)
			{
				return true;
			}
			return false;
		}

		//-----------------------------------------------------------------------------------------
        public static bool IsTranslationPath(IList<MDCObjectVersionInfo> versionInfos)
		{
			foreach (MDCObjectVersionInfo vi in versionInfos)
			{
                if (vi.VersionType == MDCObjectVersionData.VERSIONTYPE_TRANSLATION)
				{
					return true;
				}
			}
			return false;
		}

		//-----------------------------------------------------------------------------------------
        public static IList<MDCObjectVersionInfo> GetVersionPath(MDCObjectInfo objectInfo, MCode version)
		{
            List<MDCObjectVersionInfo> path = new List<MDCObjectVersionInfo>();
			if (version != null)
			{
				if (!GetVersionPathAux(path, objectInfo.RootVersion, version))
				{
					throw new BadAPIUsageServiceException("");
				}
			}
			return path;
		}

		//-----------------------------------------------------------------------------------------
        public static IList<MDCObjectVersionInfo> GetFlatListOfVersion(MDCObjectVersionInfo rootVersion)
		{
            List<MDCObjectVersionInfo> versions = new List<MDCObjectVersionInfo>();
			AddVersions(versions, rootVersion);
			return versions;
		}

		//-----------------------------------------------------------------------------------------
        public static bool AreReplacableVersion(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
		{
            IList<MDCObjectVersionInfo> versions = GetReplacableVersion(vo, vi);
			return versions.Count > 0;
		}
		//-----------------------------------------------------------------------------------------
        public static IList<MDCObjectVersionInfo> GetReplacableVersion(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
		{
            IList<MDCObjectVersionInfo> versions = new List<MDCObjectVersionInfo>();
            if (vo.Replacement == MDCObjectTypeVersionOptions.REPLACEMENT_ALL)
			{
				AddVersions(versions, vi);
			}
            else if (vo.Replacement == MDCObjectTypeVersionOptions.REPLACEMENT_WORKING)
			{
				AddWorkingVersions(versions, vi);
			}
			return versions;
		}

		//-----------------------------------------------------------------------------------------
        public static bool AreTranslatableVersions(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
		{
			IList<MDCObjectVersionInfo> versions = GetTranslatableVersion(vo, vi);
			return versions.Count > 0;
		}
		//-----------------------------------------------------------------------------------------
        public static IList<MDCObjectVersionInfo> GetTranslatableVersion(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
		{
            IList<MDCObjectVersionInfo> versions = new List<MDCObjectVersionInfo>();
            if (vo.LanguageMode == MDCObjectTypeVersionOptions.LANGUAGEMODE_MULTIPLE)
			{
				AddTranslatableVersions(versions, vi);
			}
			return versions;
		}

		//-----------------------------------------------------------------------------------------
        public static bool AreBranchableVersion(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
		{
			IList<MDCObjectVersionInfo> versions = GetBranchableVersions(vo, vi);
			return versions.Count > 0;
		}
		//-----------------------------------------------------------------------------------------
        public static IList<MDCObjectVersionInfo> GetBranchableVersions(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
		{
            IList<MDCObjectVersionInfo> versions = new List<MDCObjectVersionInfo>();
            if (vo.NumberEvolution == MDCObjectTypeVersionOptions.NUMBEREVOLUTION_TREE)
			{
				AddTranslatableVersions(versions, vi);
			}
			return versions;
		}

		//-----------------------------------------------------------------------------------------
        public static bool AreUpdatableVersions(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
		{
			IList<MDCObjectVersionInfo> versions = GetUpdatableVersions(vo, vi);
			return versions.Count > 0;
		}
		//-----------------------------------------------------------------------------------------
        public static IList<MDCObjectVersionInfo> GetUpdatableVersions(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
		{
            IList<MDCObjectVersionInfo> versions = new List<MDCObjectVersionInfo>();
            if (vo.NumberEvolution != MDCObjectTypeVersionOptions.NUMBEREVOLUTION_NONE)
			{
				AddUpdatableVersions(versions, vi);
			}
			return versions;
		}

		//-----------------------------------------------------------------------------------------
        public static bool AreUpdatableTranslations(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
		{
			IList<MDCObjectVersionInfo> versions = GetUpdatableTranslations(vo, vi);
			return versions.Count > 0;
		}
		//-----------------------------------------------------------------------------------------
        public static IList<MDCObjectVersionInfo> GetUpdatableTranslations(MDCObjectTypeVersionOptions vo, MDCObjectVersionInfo vi)
		{
            IList<MDCObjectVersionInfo> versions = new List<MDCObjectVersionInfo>();
            if (vo.LanguageMode == MDCObjectTypeVersionOptions.LANGUAGEMODE_MULTIPLE &&
                vo.TranslationEvolution == MDCObjectTypeVersionOptions.TRANSLATIONEVOLUTION_LINE)
			{
				AddUpdatableTranslations(versions, vi, false);
			}
			return versions;
		}

		//-----------------------------------------------------------------------------------------
        public static bool IsVersionInList(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo toFind)
		{
			foreach (MDCObjectVersionInfo vi in versions)
			{
				if (vi.Code.Code == toFind.Code.Code)
				{
					return true;
				}
			}
			return false;
		}

		//-----------------------------------------------------------------------------------------

        private static bool GetVersionPathAux(List<MDCObjectVersionInfo> stack, MDCObjectVersionInfo toExplore, MCode version)
		{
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

		//-----------------------------------------------------------------------------------------
        private static void AddVersions(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent)
		{
            if (parent != null)
			{
                versions.Add(parent);
                foreach (MDCObjectVersionInfo vi in parent.Versions)
				{
					AddVersions(versions, vi);
				}
			}
		}

		//-----------------------------------------------------------------------------------------
        private static void AddWorkingVersions(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent)
		{
			if (parent != null)
			{
				if (parent.WorkInProgress.Value)
				{
					versions.Add(parent);
				}
                foreach (MDCObjectVersionInfo vi in parent.Versions)
				{
					AddWorkingVersions(versions, vi);
				}
			}
		}

		//-----------------------------------------------------------------------------------------
        private static void AddTranslatableVersions(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent)
		{
            if (parent != null && parent.VersionType != MDCObjectVersionData.VERSIONTYPE_TRANSLATION)
			{
				versions.Add(parent);
                foreach (MDCObjectVersionInfo vi in parent.Versions)
				{
					AddTranslatableVersions(versions, vi);
				}
			}
		}

		//-----------------------------------------------------------------------------------------
        private static bool AddUpdatableVersions(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent)
		{
			if (parent == null)
			{
				return false;
			}
            if (parent.VersionType == MDCObjectVersionData.VERSIONTYPE_TRANSLATION)
			{
				return false;
			}
			bool isLeaf = true;
            foreach (MDCObjectVersionInfo vi in parent.Versions)
			{
				AddUpdatableVersions(versions, vi);
                if (vi.VersionType == MDCObjectVersionData.VERSIONTYPE_MAJOR ||
                    vi.VersionType == MDCObjectVersionData.VERSIONTYPE_MINOR)
				{
					isLeaf = false;
				}
			}
			if (isLeaf)
			{
				versions.Add(parent);
			}
			return true;
		}

		//-----------------------------------------------------------------------------------------
        private static bool AddUpdatableTranslations(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo parent,
			bool inTranslationBranch)
		{
			if (parent == null)
			{
				return false;
			}
            if (parent.VersionType == MDCObjectVersionData.VERSIONTYPE_TRANSLATION)
			{
				inTranslationBranch = true;
			}
			bool has = false;
            foreach (MDCObjectVersionInfo vi in parent.Versions)
			{
				if (AddUpdatableTranslations(versions, vi, inTranslationBranch))
				{
					has = true;
				}
			}
			if (!has && inTranslationBranch)
			{
				versions.Add(parent);
			}
			return true;
		}

		//-----------------------------------------------------------------------------------------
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

		//-----------------------------------------------------------------------------------------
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
                SetBinaryPath(vi.Versions, versionInfo, path);
            }
        }
        //-----------------------------------------------------------------------------------------
        public static void SetRenditionBinaryPath(MDCObjectInfo objectInfo, MDCObjectVersionInfo versionInfo, 
            MDCObjectRenditionInfo renditionInfo, string path)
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

		//-----------------------------------------------------------------------------------------
        private static void SetRenditionBinaryPath(IList<MDCObjectVersionInfo> versions, MDCObjectVersionInfo versionInfo, 
            MDCObjectRenditionInfo renditionInfo, string path)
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
#endif
