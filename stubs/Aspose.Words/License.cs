// Stand-in for Aspose.Words (a paid word-processing library that can't be had): the licence loader.
using System;
using System.IO;
using System.Linq;

namespace Aspose.Words
{
    public class License
    {
        /// <summary>
        /// Looks for the licence file under the given path and beside the program; a missing file throws, as the
        /// library does. The stand-in can verify no signature, so a file that is found is refused too.
        /// </summary>
        public void SetLicense(string licenseName)
        {
            string found = new[] { licenseName, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, licenseName ?? "") }
                .FirstOrDefault(File.Exists);
            if (found == null)
                throw new FileNotFoundException("Cannot find license '" + licenseName + "'.", licenseName);
            throw new InvalidOperationException("The license '" + found + "' is not valid.");
        }
    }
}
