// Stand-in for the OCR SDK's .NET wrapper (IDRSNET): engine handle, licences and module setup.
// The SDK's licence stays in force: no key is known to the stand-in, so every licence and setup
// call refuses its key the way the SDK refuses a wrong one, with a CIDRSException.
namespace IDRSNET
{
    public enum Module
    {
        Preprocessing,
        DRS,
        Formatting,
        BarCode,
        ImageFile,
    }

    public enum LicenseType
    {
        LicenseType_Filesystem,
    }

    public enum Extension
    {
        Extension_DropShadowRemoval_v2,
        Extension_AsianLanguages,
        Extension_ArabicLanguages,
        Extension_HebrewRecognition,
        Extension_GermanLanguage,
        Extension_ExtendedFormats,
        Extension_Datamatrix,
        Extension_Qrcode,
        Extension_TiffJpg2000,
    }

    /// <summary>Recognition languages; callers cast their own language numbers to it.</summary>
    public enum Language
    {
    }

    /// <summary>An engine instance; each thread that recognizes holds its own.</summary>
    public class CIDRS : WrapperGlue
    {
    }

    /// <summary>The licence of one module and the keys of its extensions.</summary>
    public class CIDRSLicense
    {
        public Module Module { get; }
        public LicenseType LicenseType { get; }
        internal readonly string m_key;

        public CIDRSLicense(Module module, LicenseType licenseType, string key)
        {
            Module = module;
            LicenseType = licenseType;
            m_key = key;
        }

        public void EnableExtension(Extension extension, string key)
        {
            CIDRSSetup.Refuse(key);
        }
    }

    public static class CIDRSSetup
    {
        public static string ResourcesPath { get; set; }

        public static void SetupModule(CIDRSLicense license)
        {
            Refuse(license.m_key);
        }

        public static void Unload()
        {
        }

        /// <summary>No key is valid here: the answer is the SDK's answer to a wrong key.</summary>
        internal static void Refuse(string key)
        {
            throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_INVALID_LICENSE, "The licence key is not valid.");
        }
    }

    public static class CLngUtils
    {
        /// <summary>The stand-in has no recognition engine, so it sets no limit on which languages mix.</summary>
        public static bool TestCompatibility(Language first, Language second)
        {
            return true;
        }
    }
}
