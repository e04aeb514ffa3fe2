/*
 * Holds the options of the basic image output: target folder, format, JPEG quality, the two TIFF
 * compressions and a hash algorithm number. Options arrive as name and text pairs through
 * SetOption, which the editing panels also use, and Write saves them as XML attributes.
 * BeginReading and Write agree on the default quality of 75: Write omits it and BeginReading
 * restores it, so a missing attribute reads as 75. Property setters raise change notifications for
 * binding.
 */
using IPSxCore;
using System.Xml;
using System;
using IdrsImage;
using DraneTia;

namespace DraneTia
{
    public class OutputImageFileSettings : OutputSettings
    {
        /// <summary>
        /// Set only through SetOption's output case; Write does not save it.
        /// </summary>
        public string Output { get; private set; }


        private string _format;
        public string Format
        {
            set
            {
                _format = value;
                OnPropertyChanged("Format");
            }
            get
            {
                return _format;
            }
        }

        /// <summary>
        /// Default quality used as the field's initial value and by BeginReading.
        /// </summary>
        public const uint DefautJpegQuality = 75;
        private uint _jpegQuality = OutputImageFileSettings.DefautJpegQuality;
        public uint JpegQuality
        {
            set
            {
                _jpegQuality = value;
                OnPropertyChanged("JpegQuality");
            }
            get
            {
                return _jpegQuality;
            }
        }
        private TiffCompression _tiffColorCompression;
        public TiffCompression TiffColorCompression
        {
            set
            {
                _tiffColorCompression = value;
                OnPropertyChanged("TiffColorCompression");
            }
            get
            {
                return _tiffColorCompression;
            }
        }

        private TiffCompression _tiffBlackAndWhiteCompression;
        public TiffCompression TiffBlackAndWhiteCompression
        {
            set
            {
                _tiffBlackAndWhiteCompression = value;
                OnPropertyChanged("TiffBlackAndWhiteCompression");
            }
            get
            {
                return _tiffBlackAndWhiteCompression;
            }
        }


        public override string IconString
        {
            get
            {
                // A blank icon text falls back to the format string, e.g. "png".
                if (!string.IsNullOrWhiteSpace(iconString))
                    return iconString;
                return Format;
            }

            set
            {
                base.IconString = value;
            }
        }

        internal OutputImageFileSettings()
            : base(OutputImageFileFactory.Instance)
        {
        }


        public int HashAlgorithm { get; set; }

        /// <summary>
        /// Copies the five options listed in the initializer, then calls CopyBase with this for the
        /// base class part.
        /// </summary>
        public override object Clone()
        {
            var cloned = new OutputImageFileSettings { Format = this.Format, JpegQuality = this.JpegQuality, TiffColorCompression = this.TiffColorCompression, TiffBlackAndWhiteCompression = this.TiffBlackAndWhiteCompression, HashAlgorithm = this.HashAlgorithm };
            cloned.CopyBase(this);
            return cloned;
        }

        public override void BeginReading()
        {
            JpegQuality = DefautJpegQuality;
        }

        public override void Write(System.Xml.XmlWriter xml)
        {
            xml.WriteAttributeString("format", Format);
            if (JpegQuality != DefautJpegQuality)
                xml.WriteAttributeString("jpegQuality", JpegQuality.ToString());
            if (TiffColorCompression != TiffCompression.Unknown)
                xml.WriteAttributeString("tiffColorCompression", TiffColorCompression.ToString());
            if (TiffBlackAndWhiteCompression != TiffCompression.Unknown)
                xml.WriteAttributeString("tiffBlackAndWhiteCompression", TiffBlackAndWhiteCompression.ToString());
            xml.WriteAttributeString("archiveIndexes", ArchiveIndexes.ToString());
            xml.WriteAttributeString("hashAlgorithm", HashAlgorithm.ToString());
        }

        public override bool SetOption(string name, string value)
        {
            bool result = false;
            // Names are lowercased, so "TiffColorCompression" and "tiffcolorcompression" reach the
            // same case. True marks an accepted value; unknown names and rejected values return
            // false.
            switch (name.ToLower())
            {
                case "output":
                    Output = value;
                    result = true;
                    break;
                case "format":
                    this.Format = value;
                    result = true;
                    break;
                case "jpegquality":
                    uint quality;
                    // Text that is not a whole number from 0 to 100, such as "150" or "high", is
                    // rejected, and the quality stays as it was.
                    if (uint.TryParse(value, out quality) && quality >= 0 && quality <= 100)
                    {
                        JpegQuality = quality;
                        result = true;
                    }
                    break;
                case "tiffcompression":
                    // Sets both compressions to the one parsed value.
                    TiffCompression compression = TiffCompressionHelper.Parse(value);
                    TiffBlackAndWhiteCompression = TiffColorCompression = compression;
                    result = true;
                    break;
                case "tiffcolorcompression":
                    TiffColorCompression = TiffCompressionHelper.Parse(value);
                    result = true;
                    break;
                case "tiffblackandwhitecompression":
                    TiffBlackAndWhiteCompression = TiffCompressionHelper.Parse(value);
                    result = true;
                    break;
                case "hashalgorithm":
                    // int.Parse throws on text that is not an integer instead of rejecting it.
                    HashAlgorithm = int.Parse(value);
                    break;
                case "archiveindexes":
                    bool archiveIndexes;
                    // bool.TryParse accepts true or false in any letter case; other text leaves
                    // ArchiveIndexes unchanged.
                    if (bool.TryParse(value, out archiveIndexes))
                    {
                        ArchiveIndexes = archiveIndexes;
                        result = true;
                    }
                    break;
                default:
                    break;
            }

            return result;
        }
    }
}
