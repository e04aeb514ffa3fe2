/*
 * Decides whether the installed Outlook executable is 64-bit. It reads the executable's location
 * from the App Paths registry entry and reads the Machine field from its PE file header. The
 * result is computed once, in a static field initializer, and exposed through Is64BitMapi. It is
 * null when no path is registered, the file is missing, or the machine type is not one of the
 * three that Is64Bit recognizes.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;

namespace DraneTia
{
    public static class OsDetector
    {
        /// <summary>
        /// The PE header wil contain one of these values which will indicate the machine type.
        /// More specifically the following structure will be at the specified offset in the file.
        /// 
        /// typedef struct _IMAGE_FILE_HEADER {
        ///    WORD    Machine;
        ///    WORD    NumberOfSections;
        ///    DWORD   TimeDateStamp;
        ///    DWORD   PointerToSymbolTable;
        ///    DWORD   NumberOfSymbols;
        ///    WORD    SizeOfOptionalHeader;
        ///    WORD    Characteristics;
        /// } IMAGE_FILE_HEADER, *PIMAGE_FILE_HEADER;
        /// </summary>
        public enum MachineType : ushort
        {
            /// <summary>
            /// Machine values as they appear in the IMAGE_FILE_HEADER described above; only AMD64,
            /// IA64 and I386 affect the result of Is64Bit.
            /// </summary>
            IMAGE_FILE_MACHINE_UNKNOWN = 0x0,
            IMAGE_FILE_MACHINE_AM33 = 0x1d3,
            IMAGE_FILE_MACHINE_AMD64 = 0x8664,
            IMAGE_FILE_MACHINE_ARM = 0x1c0,
            IMAGE_FILE_MACHINE_EBC = 0xebc,
            IMAGE_FILE_MACHINE_I386 = 0x14c,
            IMAGE_FILE_MACHINE_IA64 = 0x200,
            IMAGE_FILE_MACHINE_M32R = 0x9041,
            IMAGE_FILE_MACHINE_MIPS16 = 0x266,
            IMAGE_FILE_MACHINE_MIPSFPU = 0x366,
            IMAGE_FILE_MACHINE_MIPSFPU16 = 0x466,
            IMAGE_FILE_MACHINE_POWERPC = 0x1f0,
            IMAGE_FILE_MACHINE_POWERPCFP = 0x1f1,
            IMAGE_FILE_MACHINE_R4000 = 0x166,
            IMAGE_FILE_MACHINE_SH3 = 0x1a2,
            IMAGE_FILE_MACHINE_SH3DSP = 0x1a3,
            IMAGE_FILE_MACHINE_SH4 = 0x1a6,
            IMAGE_FILE_MACHINE_SH5 = 0x1a8,
            IMAGE_FILE_MACHINE_THUMB = 0x1c2,
            IMAGE_FILE_MACHINE_WCEMIPSV2 = 0x169,
        }

        // Provides a method to read the machine type out of a DLL file.
        private static MachineType GetMachineType(string path)
        {
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);

            // Get the PE header offset stored at 0x3c.
            fs.Seek(0x3c, SeekOrigin.Begin);
            // The 32-bit value at 0x3c is the file offset of the PE signature.
            int peHeaderLocation = br.ReadInt32();

            // Move to the PE header.
            fs.Seek(peHeaderLocation, SeekOrigin.Begin);

            // Just a sanity check to make sure that the magic header exists (PE)
            if (br.ReadUInt32() != 0x00004550)
                throw new Exception("Can't find PE header");

            // Now it can grab the MachineType
            MachineType mt = (MachineType)br.ReadUInt16();

            // Machine is the first field after the four-byte signature, so it is read directly.
            // The reader and stream are closed only on this successful path.
            br.Close();
            fs.Close();

            return mt;
        }

        private static bool? Is64Bit(string path)
        {
            MachineType mt = GetMachineType(path);
            switch (mt)
            {
                // IA64 and AMD64 give true, I386 gives false, and any other machine value gives
                // null.
                case MachineType.IMAGE_FILE_MACHINE_IA64:
                case MachineType.IMAGE_FILE_MACHINE_AMD64:
                    return true;
                case MachineType.IMAGE_FILE_MACHINE_I386:
                    return false;
                default:
                    return null;
            }
        }

        private static string GetOutlookPath()
        {
            string path = string.Empty;
            object value = null;
            RegistryKey key = null;
            try
            {
                // The App Paths entry for outlook.exe is read from the current user's hive first,
                // then from the local machine's. Registry errors are swallowed, and the key is
                // closed in finally.
                key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\outlook.exe", false);
                if (key != null)
                {
                    value = key.GetValue("Path");
                }
            }
            catch
            { }
            finally
            {
                if (key != null)
                {
                    key.Close();
                    key = null;
                }
            }
            if (string.IsNullOrEmpty(path))
            {
                try
                {
                    key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\outlook.exe", false);
                    if (key != null)
                    {
                        value = key.GetValue("Path");
                    }
                }
                catch
                { }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                }
            }
            if (value != null)
            {
                path = (string)value;
                // A Path value that ends in a backslash is a folder, so the file name is appended;
                // for example, "C:\Apps\" becomes "C:\Apps\outlook.exe".
                if (path.Last() == @"\"[0])
                {
                    path = System.IO.Path.Combine(path, "outlook.exe");
                }
            }

            return path;
        }

        private static bool? InternalIs64BitMapi()
        {

            string fileName = GetOutlookPath();

            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            // Reading the header only on an existing file leaves null for a path that is
            // registered but not on disk.
            if (!File.Exists(fileName))
            {
                return null;
            }

            return Is64Bit(fileName);

        }

        /// <summary>
        /// Computed during type initialization. An exception thrown while reading the header
        /// surfaces as a TypeInitializationException on first use of OsDetector.
        /// </summary>
        private static bool? is64BitMapi = OsDetector.InternalIs64BitMapi();
        public static bool? Is64BitMapi
        {
            get
            {
                return OsDetector.is64BitMapi;
            }
        }


    }
}
