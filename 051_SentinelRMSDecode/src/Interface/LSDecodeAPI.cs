/*
 * Declares the native entry points of a license decoding library and a helper that reads that
 * library's file version. A caller gets a handle from VLScgInitialize and passes it by value to
 * the reset, decode and error-message calls. VLScgCleanup takes the handle back by reference.
 * Reset and decode are overloaded once per license structure type, so the C# type of the ref
 * argument decides which field layout is copied to and from the same native export. Every import
 * returns a uint status.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using SentinelRMSDecode.Structs;

namespace SentinelRMSDecode.Interface
{
    public class LSDecodeAPI
    {
        /// <summary>
        /// A bare file name, so the loader finds it through the native library search path;
        /// GetLibVersion reuses the same text as a file path, which is resolved differently.
        /// </summary>
        private const string LibraryName = "lsdcod64.dll";

        #region Server side APIs

        /// <summary>
        /// Loads from a separate library, unlike the other imports, and takes the output length by
        /// value, so no length comes back. The StringBuilder's capacity sets the size of the native
        /// buffer, so it should be at least lic_string_length.
        /// </summary>
        [DllImport("WrapDotNet.dll", CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseB(int iHandle, String AnyLicenseString, StringBuilder lic_string, int lic_string_length, ref CodeT codep);

        /// <summary>
        /// The library writes the new handle into iHandle; the calls below take that value.
        /// </summary>
        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgInitialize(ref int iHandle);

        /// <summary>
        /// Each Reset overload is the same export with a different ref structure type. The
        /// structure is not blittable, so it is copied to native memory and back, and its fields
        /// reflect what the library wrote.
        /// </summary>
        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgReset(int iHandle, ref CodeT codep);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgReset(int iHandle, ref Structs.CodeT823 codep);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgReset(int iHandle, ref Structs.CodeT830 codep);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgReset(int iHandle, ref Structs.CodeT840 codep);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgReset(int iHandle, ref CodeT862 codep);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgReset(int iHandle, ref CodeT900 codep);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgReset(int iHandle, ref CodeT910 codep);

        /// <summary>
        /// Takes the handle by reference so the library can change the caller's variable.
        /// </summary>
        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgCleanup(ref int iHandle);

        /// <summary>
        /// lic_string_length is passed by reference, so the library can read the buffer size and
        /// write a length back; the StringBuilder's capacity must cover it. The decoded license
        /// arrives in codep, laid out by whichever overload is chosen.
        /// </summary>
        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseExt(int iHandle, String AnyLicenseString, StringBuilder lic_string, ref int lic_string_length, ref CodeT codep);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseExt(int iHandle, String AnyLicenseString, StringBuilder lic_string, ref int lic_string_length, ref CodeT823 codep);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseExt(int iHandle, String AnyLicenseString, StringBuilder lic_string, ref int lic_string_length, ref CodeT830 codep);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseExt(int iHandle, String AnyLicenseString, StringBuilder lic_string, ref int lic_string_length, ref CodeT840 codep);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseExt(int iHandle, String AnyLicenseString, StringBuilder lic_string, ref int lic_string_length, ref CodeT862 codep);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseExt(int iHandle, String AnyLicenseString, StringBuilder lic_string, ref int lic_string_length, ref CodeT900 codep);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseExt(int iHandle, String AnyLicenseString, StringBuilder lic_string, ref int lic_string_length, ref CodeT910 codep);

        /// <summary>
        /// size is the buffer length the library is told about, so it should not exceed MsgBuffer's
        /// capacity.
        /// </summary>
        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgGetErrorMessage(int iHandle, StringBuilder MsgBuffer, int size);

        //revocation
        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseRevocationTicket(String license_revocation_ticket_buffer, int license_revocation_ticket_buffer_size,
                                                                     String secret_key, int secret_key_length, ref VLSrevocationTicketInfoT revocation_ticket);

        /// <summary>
        /// The byte array is passed as a pointer to its elements, and pulRevocation_ticket_size is
        /// passed by reference so the library can report a size back.
        /// </summary>
        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseRevocationTicketExt(String license_revocation_ticket_buffer_old,
                                                                        int license_revocation_ticket_buffer_old_size, byte[] revocation_ticket_buffer,
                                                                        uint revocation_ticket_buffer_size, String secret_key, int secret_key_length,
                                                                        ref VLSrevocationTicketInfoT license_revocation_ticket_old,
                                                                        ref VRT_REVOKE_TICKET_INFO revocation_ticket, ref uint pulRevocation_ticket_size,
                                                                        ref uint unused);
        #endregion

        

        /// <summary>
        /// FileVersionInfo.GetVersionInfo treats the bare name as a path relative to the current
        /// directory, not the DLL search path. It throws FileNotFoundException when no file is
        /// there, even if the imports themselves load.
        /// </summary>
        public static FileVersionInfo GetLibVersion()
        {
            var dllVersion = FileVersionInfo.GetVersionInfo(LibraryName);
            return dllVersion;
        }
    }
}
