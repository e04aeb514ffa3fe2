/*
 * Declares calls into the native ODBC library (odbc32.dll) so that data source names can be
 * listed. SQLAllocEnv creates the environment handle that SQLDataSources then needs.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DraneTia
{
    /// <summary>
    /// ODBC Wrapper for native API calls
    /// </summary>

    public static class OdbcWrapper
    {
        /// <summary>
        /// The buffer lengths passed in must match the capacities of the StringBuilders.
        /// </summary>
        [DllImport("odbc32.dll")]
        public static extern short SQLDataSources(
            IntPtr EnvHandle,
            ushort Direction,
            StringBuilder ServerName,
            short ServerNameBufferLenIn,
            ref short ServerNameBufferLenOut,
            StringBuilder Driver,
            short DriverBufferLenIn,
            ref short DriverBufferLenOut);

        [DllImport("odbc32.dll")]
        public static extern short SQLAllocEnv(ref IntPtr EnvHandle);
    }

}
