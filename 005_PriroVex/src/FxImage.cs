using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;

namespace PriroVex
{
    /// <summary>
    /// An image zone. Its picture is kept as &lt;Id&gt;.png in the form's temporary directory, which the
    /// form saves into and extracts from its project file; the barcode zone writes its symbol there.
    /// </summary>
    public class FxImage : FxZone, INotifyPropertyChanged
    {
        #region Field
        private string _id = Guid.NewGuid().ToString();
        #endregion //Field

        public event PropertyChangedEventHandler PropertyChanged;

        #region Property
        public string Id { get { return _id; } }

        /// <summary>
        /// The picture's file. Setting an existing file copies it into the form.
        /// </summary>
        public string ImageFileName
        {
            get { return Path.Combine(FxForm.Current.Temp, _id + ".png"); }
            set
            {
                if (!File.Exists(value))
                    return;

                File.Copy(value, ImageFileName, true);
                OnPropertyChanged("ImageFileName");
            }
        }
        #endregion //Property

        #region Constructor
        public FxImage() { }

        public FxImage(XmlReader xml) : base(xml) { }

        public FxImage(FxImage other) : base(other)
        {
            ImageFileName = other.ImageFileName;
        }
        #endregion //Constructor

        #region Method
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public override void CopyProperty(FxZone other)
        {
            base.CopyProperty(other);
            ImageFileName = (other as FxImage).ImageFileName;
        }

        public override void Read(XmlReader xml)
        {
            base.Read(xml);

            _id = xml.GetAttribute("id");
        }

        public override void Write(XmlWriter xml)
        {
            base.Write(xml);

            xml.WriteAttributeString("id", _id);
        }

        /// <summary>
        /// Loads the picture from its file, or returns null while there is none.
        /// </summary>
        protected BitmapSource GetBitmapSource()
        {
            if (!File.Exists(ImageFileName))
                return null;

            using (var stream = File.OpenRead(ImageFileName))
            {
                return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            }
        }
        #endregion //Method

        #region DrawMethod
        protected override void Draw(DrawingContext dc)
        {
            var source = GetBitmapSource();
            if (source != null)
                dc.DrawImage(source, UnitConverter.CentiInchToWPFUnit(Rotate(new Rect(0, 0, Width, Height), Angle)));
        }
        #endregion //DrawMethod
    }
}
