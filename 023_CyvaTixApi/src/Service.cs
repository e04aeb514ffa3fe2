/*
 * Sets up and tears down the iDRS engine modules for the process. InitializeIdrs builds a
 * filesystem license for each flag requested in the Modules bitmask, enables that module's
 * extensions, and registers it with CIDRSSetup. When every step has succeeded, it records the
 * requested set in the static Modules property. FinalizeIdrs disposes the shared PageReader,
 * removes progress callbacks, unloads the engine and resets Modules to None. Modules is the only
 * state the two methods share, so after a completed FinalizeIdrs, a call asking for any module
 * runs the full setup again.
 */
using IDRSNET;
using IPSxCore;
using System;
using System.IO;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
    public class Service
    {
        /// <summary>
        /// Holds the flags from the last InitializeIdrs that completed. It stays unchanged if setup
        /// throws, and FinalizeIdrs resets it only when its earlier steps do not throw.
        /// </summary>
        public static Modules Modules { get; private set; }

        /// <summary>
        /// Returns 0 both when nothing needed doing and after a full setup. Failures surface as
        /// exceptions, never as a return code.
        /// </summary>
        public static int InitializeIdrs(Modules modules = Modules.All, string resourcesPath = null)
        {
            // Skips all work when every requested flag is already set. For example, with Modules =
            // Preprocessing|DRS, a request for DRS alone returns at once, and a request for None
            // always takes this path. A request that adds even one new flag re-registers every
            // requested module, including ones already set up.
            if ((modules & Modules) == modules)
            {
                return 0;
            }

            try
            {
                if ((modules & Modules.Preprocessing) != 0)
                {
                    // Every license and extension key passes through CryptUtil.DecodeLicense
                    // before the engine sees it.
                    CIDRSLicense cIDRSLicense = new CIDRSLicense(Module.Preprocessing, LicenseType.LicenseType_Filesystem, CryptUtil.DecodeLicense("ICVX_WVNPUKTIUMXPHSNRTGJNX38877?746;84"));
                    cIDRSLicense.EnableExtension(Extension.Extension_DropShadowRemoval_v2, CryptUtil.DecodeLicense("ICVX_JKIIKATCFT_UUATIUMXPHSNRTGJNX0=641<414882"));
                    CIDRSSetup.SetupModule(cIDRSLicense);
                }

                if ((modules & Modules.DRS) != 0)
                {
                    CIDRSLicense cIDRSLicense2 = new CIDRSLicense(Module.DRS, LicenseType.LicenseType_Filesystem, CryptUtil.DecodeLicense("ICVX_HGY_NVBSWK\\EUWHAI[<505;501>114"));
                    // When the given path is empty or missing, tries in turn the stored
                    // IdrsResourceDir, the same folder on the drive letter of InstallDir, then a
                    // fixed folder on drive P. The first one that exists is written back to
                    // SystemVariables.IdrsResourceDir.
                    if (string.IsNullOrEmpty(resourcesPath) || !Directory.Exists(resourcesPath))
                    {
                        resourcesPath = SystemVariables.IdrsResourceDir;
                        if (!Directory.Exists(resourcesPath))
                        {
                            // Uses the first character of InstallDir as the drive letter, so
                            // InstallDir must be non-empty when this fallback is reached.
                            resourcesPath = string.Concat(SystemVariables.InstallDir[0].ToString(), ":\\_IPSx\\Lib\\iDRS\\resources");
                            if (!Directory.Exists(resourcesPath))
                            {
                                resourcesPath = "P:\\_IPSx\\Lib\\iDRS\\resources";
                                if (!Directory.Exists(resourcesPath))
                                {
                                    // Puts the stored directory back before throwing, so the error
                                    // message names that directory and not the last path probed.
                                    resourcesPath = SystemVariables.IdrsResourceDir;
                                    throw new FileNotFoundException(Babl.GetString("InitializeIdrs") + resourcesPath);
                                }
                            }
                        }

                        SystemVariables.IdrsResourceDir = resourcesPath;
                    }

                    // Set before SetupModule registers the DRS license below.
                    CIDRSSetup.ResourcesPath = resourcesPath;
                    // Asian, Arabic and Hebrew extensions depend on activated features. German is
                    // enabled unconditionally.
                    if (Feature.IsActivated("IPS_10X_Asian"))
                    {
                        cIDRSLicense2.EnableExtension(Extension.Extension_AsianLanguages, CryptUtil.DecodeLicense("ICVX_HGY_FWBAI6TIUMXPHSNRTGJNX<<1?=:80733>"));
                    }

                    if (Feature.IsActivated("IPS_10X_Arabic"))
                    {
                        cIDRSLicense2.EnableExtension(Extension.Extension_ArabicLanguages, CryptUtil.DecodeLicense("ICVX_HGY_FVJBNGTIUMXPHSNRTGJNX784433343880"));
                    }

                    if (Feature.IsActivated("IPS_10X_Hebrew"))
                    {
                        cIDRSLicense2.EnableExtension(Extension.Extension_HebrewRecognition, CryptUtil.DecodeLicense("ICVX_HGY_OAIRBSTIUMXPHSNRTGJNX3<9548702917"));
                    }

                    cIDRSLicense2.EnableExtension(Extension.Extension_GermanLanguage, CryptUtil.DecodeLicense("ICVX_HGY_NGY_NVBSWK\\EUWHAI[>4?0?8202430"));
                    CIDRSSetup.SetupModule(cIDRSLicense2);
                }

                if ((modules & Modules.Formatting) != 0)
                {
                    CIDRSLicense cIDRSLicense3 = new CIDRSLicense(Module.Formatting, LicenseType.LicenseType_Filesystem, CryptUtil.DecodeLicense("ICVX_CKHUJAETXK^TWQ__NVBSWK\\EUWHAI[:5?79761=376"));
                    cIDRSLicense3.EnableExtension(Extension.Extension_ExtendedFormats, CryptUtil.DecodeLicense("ICVX_CKHUJAETXK^TWQ__NLZCXMYITTDWBVXCFJT137>7>5?927<"));
                    CIDRSSetup.SetupModule(cIDRSLicense3);
                }

                if ((modules & Modules.BarCode) != 0)
                {
                    CIDRSLicense cIDRSLicense4 = new CIDRSLicense(Module.BarCode, LicenseType.LicenseType_Filesystem, CryptUtil.DecodeLicense("ICVX_EGDDB[BRNW[OPAYSDEE_463141827523"));
                    cIDRSLicense4.EnableExtension(Extension.Extension_Datamatrix, CryptUtil.DecodeLicense("ICVX_W@M463TIUMXPHSNRTGJNX=:2>08961263"));
                    cIDRSLicense4.EnableExtension(Extension.Extension_Qrcode, CryptUtil.DecodeLicense("ICVX_BJLIIATEQKTIXMYITTDWBVXCFJT451293099>22"));
                    CIDRSSetup.SetupModule(cIDRSLicense4);
                }

                if ((modules & Modules.ImageFile) != 0)
                {
                    CIDRSLicense cIDRSLicense5 = new CIDRSLicense(Module.ImageFile, LicenseType.LicenseType_Filesystem, CryptUtil.DecodeLicense("ICVX_NIJGB[MIKATIUMXPHSNRTGJNX=>042<921801"));
                    cIDRSLicense5.EnableExtension(Extension.Extension_TiffJpg2000, CryptUtil.DecodeLicense("ICVX_NIJGB[MIKATPCBTIUMXPHSNRTGJNX0;623>475>70"));
                    CIDRSSetup.SetupModule(cIDRSLicense5);
                }
            }
            catch (CIDRSException ex)
            {
                // Only CIDRSException is logged here. It is rethrown with its stack intact, so
                // Modules keeps its old value and Progress.Initialize is not run. Modules
                // registered earlier in this call remain registered, and other exception types
                // pass through unlogged.
                Log.TraceException(ex, Babl.GetString("InitializeIdrs"));
                throw;
            }

            // Replaces the stored flags rather than adding to them. For example, after All was set
            // up, a later request that adds a new module records only what that request asked for.
            Modules = modules;
            Progress.Initialize();
            return 0;
        }

        public static void FinalizeIdrs()
        {
            try
            {
                // The reader is disposed and callbacks removed before the engine unloads. Any
                // exception is logged and swallowed, the remaining steps are skipped, and Modules
                // may then keep its old value.
                PageReader.Instance.Dispose();
                Progress.RemoveCallbacks();
                CIDRSSetup.Unload();
                Modules = Modules.None;
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
            }
        }
    }
}
