using System;
using System.Diagnostics;
using System.IO;

namespace BRAROZO.ALRITO.Design2.Utilities
{
    public class FilePathHelper
    {

        #region Trace-Methoden

        private static void safeTrace(string source, string message)
        {
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2.Utilities::FilePathHelper: " + source + ": " + message + Environment.NewLine);
        }

        #endregion

        /// <summary>
        /// Function which combines all the string values which are passed as "params" into a single string. The "params"-keyword indicates that the function accepts an indefinite amount of string values as Input
        /// </summary>
        public static String CombinePaths(params String[] paths)
        {
            String tmpString;
            try
            {
                if (paths == null)
                {
                    throw new CustomExceptions.ArrayIsNullException();
                }
                else if (paths.Length == 0)
                {
                    throw new CustomExceptions.ArrayIsEmptyException();
                }

                // The first element is the start of the result, so a single-element array comes
                // back unchanged. Null elements are not checked here and fail inside Path.Combine.
                tmpString = paths[0];
                for (int i = 1; i < paths.Length; ++i)
                {
                    // Path.Combine discards what was built so far when a later segment is rooted.
                    // For example, "a", "b", "C:\\x" gives "C:\\x".
                    tmpString = Path.Combine(tmpString, paths[i]);
                }
            }
            catch (Exception ex)
            {
                safeTrace("CombinePaths(params string[])", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }
            return tmpString;
        }
    }
}
