/*
 * Writes all images of a document into one image file per document. For the current stream image,
 * Run updates the progress window, hands AddImage to the stream unless the image is skipped
 * without ExportAll, and calls EndDocument on the last image. On the first image, AddImage begins
 * the document and picks the file path; it then saves each image to that same path, with a
 * compression chosen by bit depth. The created flag and the image counter carry state between
 * calls. EndDocument registers the file and writes its checksum, and Abort deletes a begun file.
 */
using System;
using IDRSNET;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using DraneTia;
using System.IO;
using BitMiracle.LibTiff.Classic;
using System.Security.Authentication;
using BitMiracle;
using IPSxCore.Cryptography;
using static IdrsImage.Extensions;


namespace DraneTia
{
    public partial class AdvancedOutputImageFile : Plugin
    {
        private class Context : IPluginContext
        {
            private string _outputPath = string.Empty;
            private int _imageCount = 0;
            /// <summary>
            /// True from the first added image of a document until EndDocument; Abort deletes the
            /// file only while this is set.
            /// </summary>
            private bool created = false;

            public Context(Settings settings)
                : base(settings)
            {
            }

            void BeginDocument()
            {
                AdvancedOutputImageFileSettings settings = (AdvancedOutputImageFileSettings)Settings;

                // The name uses the image index at the moment the first image is added, e.g.
                // <guid>_3.tif, and every later image of the document reuses it.
                _outputPath = Path.Combine(settings.Output, Stream.Global.Document.Guid.ToString() + "_" + Stream.Global.ImageIndex + "." + settings.Format);
                if (string.IsNullOrEmpty(_outputPath))
                    throw new ArgumentNullException("OutputPath");

                //Create path if it not exists
                FileIO.PrepareWrite(_outputPath);

                created = true;
            }

            void EndDocument()
            {
                created = false;

                // A document with no saved images is neither registered nor given a checksum.
                if (_imageCount == 0)
                    return;

                Stream.Global.AddOutputDocument(_outputPath);
                Stream.Global.Summary.TemporaryFiles++;

                ChecksumHelper.WriteChecksum((HashAlgorithmType)((AdvancedOutputImageFileSettings)Settings).HashAlgorithm, _outputPath);

                _imageCount = 0;
            }

            private bool AddImage(IPSxCore.Image image)
            {
                if (image == null)
                    return false;
                AdvancedOutputImageFileSettings settings = (AdvancedOutputImageFileSettings)Settings;

                try
                {

                    if (!created)
                        BeginDocument();

                    IdrsImage.TiffCompression compression = image.BitsPerPixel == 1 ? settings.TiffBlackAndWhiteCompression : settings.TiffColorCompression;

                    uint tiffCompression = (uint)compression;

                    // Only the listed codes pass through unchanged; any other numeric value, for
                    // example 8, is replaced by 1 before saving.
                    switch (tiffCompression)
                    {
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 32771:
                        case 32773:
                        case 32946:
                        case 34925:
                            break;
                        default:
                            tiffCompression = 1;
                            break;
                    }
                    image.Save(_outputPath, tiffCompression, settings.JpegQuality, SystemVariables.OutputImageResolution);
                    // Pre-increment, so the first saved image sets OutImageIndex to 1.
                    Stream.Global.Variables["OutImageIndex"] = ++_imageCount;
                }
                catch (Exception ex)
                {
                    Log.TraceException(ex);
                    return false;
                }

                return true;
            }

            public void Run()
            {
                if (Stream.IsNewDocument())
                    created = false;

                // Progress calls are skipped when no WPF application exists. The window is reset
                // with the page count while PageIndex is below 2, and after that it is moved to
                // PageIndex - 1.
                if (Stream.Global.PageIndex < 2 && System.Windows.Application.Current != null)
                {
                    IdrsProgressWindow.Instance.SetCaption(Stream.Global.Caption);
                    IdrsProgressWindow.Instance.SetMessage(WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetString("ProgressCreateImages"));
                    IdrsProgressWindow.Instance.Reset(Stream.Global.PageCount);
                }

                if (System.Windows.Application.Current != null)
                    IdrsProgressWindow.Instance.Set(Stream.Global.PageIndex - 1);

                if (!Stream.IsSkipped() || SystemVariables.ExportAll)
                    Stream.AddImage(AddImage);

                if (Stream.IsLastImage())
                    EndDocument();


            }

            public void Abort()
            {
                if (created)
                    FileIO.TryDelete(_outputPath);
            }

        }
    }
}
