/*
 * Saves each page as its own image file, named after the document guid and the image index. Run
 * updates the progress window and, unless the page is skipped without ExportAll, hands AddImage to
 * the stream. AddImage builds the path and extension from Format, registers the path, and saves
 * with the compression that matches the bit depth. After a successful save it raises the counters
 * and writes a checksum. _imageCount is the field carried between calls, and Run resets it at the
 * first image index.
 */
using System.Windows;
using System;
using System.IO;
using IPSxCore;
using IDRSNET;
using RenvaVel;
using DraneTia;

namespace DraneTia
{
    public class OutputImageFile : Plugin
    {
        public override PluginFactory Factory
        {
            get { return OutputImageFileFactory.Instance; }
        }

        public override IPluginContext Begin(Settings settings)
        {
            return new Context(settings);
        }

        public override void Run(IPluginContext context)
        {
            ((Context)context).Run();
        }

        private class Context : IPluginContext
        {
            /// <summary>
            /// Counts the files saved since the first image index; it is published as both
            /// OutImageIndex and Image.Count.
            /// </summary>
            private int _imageCount = 0;

            public Context(Settings settings)
                : base(settings)
            {
            }

            private bool AddImage(IPSxCore.Image image)
            {
                if (image == null)
                    return false;

                OutputImageFileSettings settings = (OutputImageFileSettings)Settings;

                string outputPath = Path.Combine(settings.Output, Stream.Global.Document.Guid.ToString() + "_" + Stream.Global.ImageIndex + "." + settings.Format);
                string imageFileExtension;

                switch (settings.Format)
                {
                    // For "auto" the extension is removed first, so the bit depth alone decides: 1
                    // bit per pixel gives .tif, anything else gives .jpg.
                    case "auto":
                        outputPath = Path.ChangeExtension(outputPath, null);
                        imageFileExtension = image.BitsPerPixel == 1 ? ".tif" : ".jpg";
                        break;
                    case "jpg":
                        imageFileExtension = ".jpg";
                        break;
                    case "tif":
                        imageFileExtension = ".tif";
                        break;
                    case "bmp":
                        imageFileExtension = ".bmp";
                        break;
                    case "png":
                        imageFileExtension = ".png";
                        break;
                    // An unlisted format keeps its own text as the extension and then gets .bmp
                    // appended, so "gif" gives <guid>_4.gif.bmp.
                    default:
                        imageFileExtension = ".bmp";
                        break;
                }

                // The extension is appended only if the name does not already end with it,
                // ignoring case. "jpg" stays "<guid>_4.jpg", while "auto" becomes
                // "<guid>_4.tif".
                if (!outputPath.EndsWith(imageFileExtension, StringComparison.InvariantCultureIgnoreCase))
                    outputPath += imageFileExtension;

                Stream.Global.AddOutputImage(outputPath);

                IdrsImage.TiffCompression compression = image.BitsPerPixel == 1 ? settings.TiffBlackAndWhiteCompression : settings.TiffColorCompression;

                // With a positive output resolution, UpdateResolution is applied to a new Image
                // built from the page rather than to the page passed in. With 0 or less, the page
                // itself is saved.
                if (SystemVariables.OutputImageResolution > 0)
                {
                    var imgCpy = new IPSxCore.Image(image);
                    imgCpy.UpdateResolution(SystemVariables.OutputImageResolution);
                    if (!imgCpy.SaveExternalCopy(outputPath, -1, (uint)compression, settings.JpegQuality,SystemVariables.OutputImageResolution,SystemVariables.OutputImageResolution))
                        return false;
                }
                else if (!image.SaveExternalCopy(outputPath, -1, (uint)compression,
                                                 settings.JpegQuality, SystemVariables.OutputImageResolution, SystemVariables.OutputImageResolution))
                {
                    return false;
                }
               
                // Counters and the checksum are updated only after a successful save; a failed
                // save returns false before reaching them.
                _imageCount++;
                Stream.Global.Variables["OutImageIndex"] = _imageCount;
                Stream.Global.Variables["Image.Count"] = _imageCount;
                Stream.Global.Summary.TemporaryFiles++;

                //Ecriture de la checksum
                IPSxCore.Cryptography.ChecksumHelper.WriteChecksum((System.Security.Authentication.HashAlgorithmType)settings.HashAlgorithm, outputPath);

                return true;
            }

            /// <summary>
            /// Run the plugin
            /// </summary>
            public void Run()
            {
                // An ImageIndex at or below GlobalContext.FirstIndex marks the start of a run, so
                // the count restarts there.
                if (Stream.ImageIndex <= GlobalContext.FirstIndex)
                    _imageCount = 0;

                if (Stream.Global.PageIndex < 2 && System.Windows.Application.Current != null)
                {
                    IdrsProgressWindow.Instance.SetCaption(Stream.Global.Caption);
                    IdrsProgressWindow.Instance.SetMessage(WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetString("ProgressCreateImages"));

                    IdrsProgressWindow.Instance.Reset(Stream.Global.PageCount);

                }

                if (System.Windows.Application.Current != null)
                    IdrsProgressWindow.Instance.Set(Stream.Global.PageIndex - 1);


                if (Stream.IsSkipped() && !SystemVariables.ExportAll)
                    return;

                Stream.AddImage(AddImage);
            }

        }
    }
}
