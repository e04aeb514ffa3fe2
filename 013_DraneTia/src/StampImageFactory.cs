using IPSxCore;
using System;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    public class StampImageFactory : PluginFactory
    {
        /// <summary>
        /// StampImageSettings() passes this to its base class, so the factory has to exist before
        /// settings are created.
        /// </summary>
        internal static PluginFactory Instance { get; private set; }

        static StampImageFactory()
        {
            // Initialisiert zur Sicherheit beim Laden der Assembly die
            // statische Instanz dieser Fabrik mit null, so daß ein Zugriff
            // auf die Instanz nie auf einem unbestimmten Wert erfolgt.

            Instance = null;
        }

        public StampImageFactory()
        {
            Instance = this;
            Description = new PluginDescription("ImageProcessing", "StampImage", Babl.GetString("StampImage"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return null;
        }

        public override Settings CreateSettings()
        {
            return new StampImageSettings();
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return new StampImageControl(settings as StampImageSettings);
        }
    }
    public class StampImageSettings : Settings
    {
        #region Konstruktor
        
        internal StampImageSettings() : base(StampImageFactory.Instance) { }

        internal StampImageSettings(PluginFactory pluginFactory)
            : base(pluginFactory)
        {
        }

        #endregion
        #region Eigenschaften

        #region X
        /// <summary>
        /// New stamps start at 10,10.
        /// </summary>
        private int x = 10;
        public int X
        {
            get { return this.x; }
            set
            {
                this.x = value;
                this.OnPropertyChanged("X");
            }
        }
        #endregion

        #region Y
        private int y = 10;
        public int Y
        {
            get { return this.y; }
            set
            {
                this.y = value;
                this.OnPropertyChanged("Y");
            }
        }
        #endregion
        
        #region Image
        private string image;
        /// <summary>
        /// The value is a file name relative to the project directory, not a full path. Changing it
        /// drops both cached images.
        /// </summary>
        public string Image
        {
            get { return this.image; }
            set
            {
                this.image = value;

                this.bitmap = null;
                this._image = null;

                this.OnPropertyChanged("Image");
                this.OnPropertyChanged("Bitmap");
            }
        }

        private System.Drawing.Image _image;
        /// <summary>
        /// The loaded image is cached. If loading fails, the error is logged, null is returned, and
        /// the next call tries again.
        /// </summary>
        public System.Drawing.Image GetImage()
        {
            if (_image != null)
                return _image;

            System.IO.FileStream _fileStream = null;
            try
            {
                _fileStream = System.IO.File.Open(GetImagePath(image), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);

                using (var loaded = new System.Drawing.Bitmap(_fileStream))
                    _image = new System.Drawing.Bitmap(loaded);
            }
            catch(Exception e)
            {
                Log.TraceException(e);
            }
            finally
            {
                _fileStream?.Dispose();
            }

            return _image;
        }
        #endregion

        #region Bitmap
        private System.Windows.Media.Imaging.BitmapImage bitmap;
        public System.Windows.Media.Imaging.BitmapImage Bitmap
        {
            get
            {
                // When no image is set, this returns null without touching the file system.
                if (this.bitmap == null && !string.IsNullOrEmpty(this.image))
                {
                    this.bitmap = new System.Windows.Media.Imaging.BitmapImage();

                    System.IO.FileStream fileStream = null;

                    try
                    {
                        fileStream = System.IO.File.Open(GetImagePath(image), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);

                        bitmap.BeginInit();
                        //BitmapCacheOption.OnLoad is an option that loads the entire BitmapImage into memory during initialization.
                        //The BitmapImage can be modified as soon as it is initialized, and the source stream can be closed after initialization is complete if BitmapCacheOption is set to OnLoad(!!!).
                        //If the source stream is not closed by the caller, BitmapImage.StreamSource will, by default, be disposed by the garbage collector at some point which causes the stream to close.
                        //Further information: http://msdn.microsoft.com/de-de/library/ms626599.aspx Section: BitmapCacheOption
                        bitmap.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                        //If CreateOptions is not set to BitmapCreateOptions.IgnoreColorProfile, then the system color profile is used. If set to BitmapCreateOptions.PreservePixelFormat, the image will not be color corrected. If the image requires the color profile be ignored, this property must be set on initialization of the BitmapImage.
                        //Further information: http://msdn.microsoft.com/de-de/library/system.windows.media.imaging.bitmapcreateoptions.aspx
                        //BitmapCreateOptions.IgnoreColorProfile is an option bitmap color profile information should be ignored.
                        //If CreateOptions is not set to BitmapCreateOptions.IgnoreColorProfile, then the system color profile is used.
                        //If set to BitmapCreateOptions.PreservePixelFormat, the image will not be color corrected.
                        //If the image requires the color profile be ignored, this property must be set on initialization of the BitmapImage.
                        bitmap.CreateOptions = System.Windows.Media.Imaging.BitmapCreateOptions.IgnoreColorProfile;
                        // OnLoad reads the whole file during EndInit, so the stream can be
                        // disposed in finally without breaking the image.
                        bitmap.StreamSource = fileStream;
                        bitmap.EndInit();

                        if (bitmap.CanFreeze)
                            bitmap.Freeze();
                    }
                    catch
                    {
                        // A failed load leaves the cache empty, so the next read tries the file
                        // again.
                        bitmap = null;
                    }
                    finally
                    {
                        fileStream?.Dispose();
                    }
                }
                return this.bitmap;
            }
        }
        #endregion


        #endregion

        #region Methoden

        /// <summary>
        /// Returns null when the combined path resolves outside the project directory. The trailing
        /// separator keeps sibling folders from matching: with base "C:\p", the path "C:\p2\x" does
        /// not start with "C:\p\".
        /// </summary>
        private static string GetImagePath(string guid)
        {
            var baseDirectory = IPSxCore.SystemVariables.ProjectDirectory;
            var path = System.IO.Path.Combine(baseDirectory, guid);

            var fullBase = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory)
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                + System.IO.Path.DirectorySeparatorChar;
            var fullPath = System.IO.Path.GetFullPath(path);

            if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
                return null;

            return path;
        }

        public override object Clone()
        {
            var copy = new StampImageSettings();

            copy.CopyBase(this);

            return copy;
        }
        
        /// <summary>
        /// The copy always receives its own file under a new GUID, because its image is still empty
        /// when SetImage runs. Deleting one stamp's file therefore never affects the other.
        /// </summary>
        protected void CopyBase(StampImageSettings other)
        {
            base.CopyBase(other);

            this.x = other.x;
            this.y = other.y;

            if (!string.IsNullOrEmpty(other.Image))
                this.SetImage(GetImagePath(other.Image));
        }
        
        /// <summary>
        /// This deletes the stamp's file from the project directory and then clears the name.
        /// </summary>
        public void ResetImage()
        {
            if (string.IsNullOrEmpty(image))
                return;

            var fileName = GetImagePath(image);

            if (System.IO.File.Exists(fileName))
                System.IO.File.Delete(fileName);

            this.Image = null;
        }

        /// <summary>
        /// A missing source file leaves everything unchanged. Otherwise the old file is deleted
        /// first, and because ResetImage clears image, the copy always gets a new GUID name.
        /// </summary>
        public void SetImage(string source)
        {
            if (!System.IO.File.Exists(source))
                return;

            ResetImage();

            if (string.IsNullOrEmpty(image))
                image = System.Guid.NewGuid().ToString();

            var dest = GetImagePath(image);

            // An existing file with that name is overwritten.
            System.IO.File.Copy(source, dest, true);

            this.Image = image;
        }

        #region Datei-Operationen

        public override void Write(System.Xml.XmlWriter xml)
        {
            xml.WriteAttributeString("x", this.x.ToString());
            xml.WriteAttributeString("y", this.y.ToString());
            
            // Without an image the attribute is omitted, so on load Image keeps its null default.
            if (!string.IsNullOrEmpty(this.image))
                xml.WriteAttributeString("image", this.image);
        }

        public override bool SetOption(string name, string value)
        {
            bool rs = false;

            switch (name.ToLower())
            {
                case "x":
                    rs = int.TryParse(value, out int x);
                    if (!rs) break;
                    this.X = x;

                    break;

                case "y":
                    rs = int.TryParse(value, out int y);
                    if (!rs) break;
                    this.Y = y;

                    break;

                case "image":
                    // The name is taken as given and is checked only when it is resolved through
                    // GetImagePath.
                    this.Image = value;
                    rs = true;

                    break;
            }

            return rs;
        }

        #endregion

        #endregion

    }
}
