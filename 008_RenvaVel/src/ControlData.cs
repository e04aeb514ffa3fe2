using System;
using System.ComponentModel;
using System.Windows.Input;

namespace RenvaVel
{
    /// <summary>
    /// What a ribbon or menu control shows: label, key tip and tooltip texts.
    /// </summary>
    public class ControlColorData : INotifyPropertyChanged
    {
        private string _label;
        private string _keyTip;
        private string _toolTipTitle;
        private string _toolTipDescription;
        private Uri _toolTipFooterImage;

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual string Label
        {
            get { return _label; }
            set { Set(ref _label, value, "Label"); }
        }

        public string KeyTip
        {
            get { return _keyTip; }
            set { Set(ref _keyTip, value, "KeyTip"); }
        }

        public string ToolTipTitle
        {
            get { return _toolTipTitle; }
            set { Set(ref _toolTipTitle, value, "ToolTipTitle"); }
        }

        public string ToolTipDescription
        {
            get { return _toolTipDescription; }
            set { Set(ref _toolTipDescription, value, "ToolTipDescription"); }
        }

        public Uri ToolTipFooterImage
        {
            get { return _toolTipFooterImage; }
            set { Set(ref _toolTipFooterImage, value, "ToolTipFooterImage"); }
        }

        public bool HasToolTip => !string.IsNullOrEmpty(ToolTipTitle) || !string.IsNullOrEmpty(ToolTipDescription);

        protected void Set<T>(ref T field, T value, string name)
        {
            if (Equals(field, value)) return;
            field = value;
            OnPropertyChanged(new PropertyChangedEventArgs(name));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
    }

    /// <summary>
    /// A command as the ribbon and menus show it. Babel is the string-table key of the label:
    /// with no label set, the label is the localized text of that key.
    /// </summary>
    public class ControlData : ControlColorData
    {
        private string _babel;
        private string _imageName;
        private ICommand _command;
        private object _commandParameter;

        public string Babel
        {
            get { return _babel; }
            set { Set(ref _babel, value, "Babel"); OnPropertyChanged(new PropertyChangedEventArgs("Label")); }
        }

        public override string Label
        {
            get { return base.Label ?? (Babel == null ? null : WPFLocalizeExtension.Engine.Babl.GetString(Babel)); }
            set { base.Label = value; }
        }

        /// <summary>The resource key of the control's image.</summary>
        public string ImageName
        {
            get { return _imageName; }
            set { Set(ref _imageName, value, "ImageName"); }
        }

        public ICommand Command
        {
            get { return _command; }
            set { Set(ref _command, value, "Command"); }
        }

        public object CommandParameter
        {
            get { return _commandParameter; }
            set { Set(ref _commandParameter, value, "CommandParameter"); }
        }
    }

    /// <summary>A ControlData shown as a menu item.</summary>
    public class MenuItemData : ControlData
    {
    }
}
