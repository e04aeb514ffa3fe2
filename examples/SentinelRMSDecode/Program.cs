using System;
using System.Text;
using SentinelRMSDecode;
using SentinelRMSDecode.RMSException;
using SentinelRMSDecode.Structs;

// Decodes the licence code given as argument and prints its feature, or the decoder's error.
// Run from the output folder (the wrapper reads the decoder library's version there):
//   cd bin/Debug && mono SentinelRMSDecodeExample.exe <licence code>
class Program
{
    static int Main(string[] args)
    {
        var decoder = new RMSDKDecode();
        int handle = 0;
        try
        {
            decoder.VLScgInitialize(ref handle);
            var code = new CodeT();
            int length = 1024;
            decoder.VLScgDecodeLicenseExt(handle, args.Length > 0 ? args[0] : "", new StringBuilder(length), ref length, ref code);
            Console.WriteLine("{0} {1}", code.feature_name, code.feature_version);
            return 0;
        }
        catch (RMSLicenseDecodeException e)
        {
            Console.Error.WriteLine("{0}: {1}", e.getErrorCode(), e.getErrorMessage());
            return 1;
        }
        finally
        {
            if (handle != 0)
                decoder.VLScgCleanup(ref handle);
        }
    }
}
