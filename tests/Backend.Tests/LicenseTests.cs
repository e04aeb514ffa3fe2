using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using IPSxCore;
using SentinelRMSDecode;
using SentinelRMSDecode.RMSException;
using SentinelRMSDecode.Structs;
using Xunit;

public class LicenseTests
{
    [Fact]
    public void NoFeatureIsActivatedAndNoActivationPasses()
    {
        Safenet2.Create(null);

        Assert.False(Feature.IsActivated("IPS_10X_Arabic"));
        Assert.False(Feature.IsActivated(FeatureType.AutoCapture));
        Assert.Contains("AutoCapture is not licensed", Feature.GetLastError());
        Assert.False(Feature.IsVersionActivated() || Feature.HasBackgroundProcessing() || Feature.HasShare() || Feature.HasAnyInvoice());
        Assert.Empty(Feature.ActiveFeatures);
        Assert.Empty(Safenet2.Instance.Features);

        // Inputs every licence includes need no feature; any other one needs its own.
        Assert.Null(Feature.MapToFeature("folder"));
        Assert.False(Feature.IsActivated(Feature.MapToFeature("mail")));

        // The activation file the wizard makes is refused, and no hidden data appears.
        Assert.False(Feature.UpdateHiddenData("activation.xml"));
        Assert.Contains("Activation refused", Feature.GetLastError());
        Assert.Null(Feature.GetHiddenData());
        Assert.False(Feature.IsActivated(FeatureType.SelectOnce));
    }

    [Fact]
    public void DecodingALicenceCodeGetsTheRefusal()
    {
        // The decoder stand-in (stubs/lsdcod64) lies in the test folder, the current folder the
        // wrapper reads its version from, and on LD_LIBRARY_PATH for the shadow-copied wrapper.
        var decoder = new RMSDKDecode();
        int handle = 0;
        decoder.VLScgInitialize(ref handle);
        var code = new CodeT();
        int length = 1024;
        var refusal = Assert.Throws<RMSLicenseDecodeException>(() => decoder.VLScgDecodeLicenseExt(handle, "3A7C-0Q9Z", new StringBuilder(length), ref length, ref code));
        Assert.Equal(2u, refusal.getErrorCode());
        Assert.Contains("licence code refused", refusal.getErrorMessage());
        Assert.EndsWith(":VLScgDecodeLicenseExt", refusal.getErrorMessage());
        Assert.True(string.IsNullOrEmpty(code.feature_name));
        decoder.VLScgCleanup(ref handle);
    }

    public class Operation
    {
        public string RUIName { get; set; }
        public List<KeyValuePair<string, string>> AnalyticsInfo { get; set; }
    }

    public class Project
    {
        public IEnumerable<Operation> AllOperations { get; set; }
    }

    [Fact]
    public void AnalyticsRecordsEventsWhileStarted()
    {
        long start = File.Exists(Analytics.EventFile) ? new FileInfo(Analytics.EventFile).Length : 0;
        var project = new Project
        {
            AllOperations = new[]
            {
                new Operation { RUIName = "InputFile", AnalyticsInfo = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("Source", "Mail") } },
                new Operation()
            }
        };

        Analytics.RuiInitialize();
        Analytics.TrackEventNumeric("Output", "Service", 12);
        Analytics.TrackOperations(project, 3);
        Analytics.RuiShutdown();
        Analytics.TrackEventNumeric("Output", "Service", 99);

        string recorded;
        using (var stream = new FileStream(Analytics.EventFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            stream.Seek(start, SeekOrigin.Begin);
            recorded = new StreamReader(stream).ReadToEnd();
        }
        var lines = recorded.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Select(l => string.Join("\t", l.Split('\t').Skip(1))).ToArray();
        Assert.Equal(new[] { "Output\tService\t12", "Operation\tInputFile\tPages=3;Source=Mail" }, lines);
    }
}
