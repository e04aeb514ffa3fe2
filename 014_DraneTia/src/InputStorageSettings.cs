using System;
using System.Xml;

namespace DraneTia
{
    /// <summary>
    /// Which images of each stored page are read again: all of them, the best one of each side
    /// (Any), or only the colour, black and white (Mono) or greyscale one.
    /// </summary>
    public enum ImgTypes
    {
        All,
        Any,
        Color,
        Mono,
        GrayScale,
    }

    /// <summary>Storage input settings: the image type read ("imageType") and whether separators are skipped ("skipSeparator").</summary>
    public class InputStorageSettings : IPSxCore.Settings
    {
        internal InputStorageSettings() : base(InputStorageFactory.Instance) { }

        public ImgTypes ImageType { get; set; }

        public bool SkipSeparator { get; set; }

        public override bool SetOption(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "imagetype":
                    if (!Enum.TryParse(value, true, out ImgTypes type))
                        return false;
                    ImageType = type;
                    return true;
                case "skipseparator":
                    if (!bool.TryParse(value, out var skip))
                        return false;
                    SkipSeparator = skip;
                    return true;
            }
            return base.SetOption(name, value);
        }

        public override void Copy(IPSxCore.Settings other)
        {
            base.Copy(other);
            if (other is InputStorageSettings storage)
            {
                ImageType = storage.ImageType;
                SkipSeparator = storage.SkipSeparator;
            }
        }

        public override void Write(XmlWriter xml)
        {
            xml.WriteAttributeString("imageType", ImageType.ToString());
            xml.WriteAttributeString("skipSeparator", SkipSeparator.ToString());
        }
    }
}
