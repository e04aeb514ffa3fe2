/*
 * A checkable entry with a display name and a separate value. Setting IsChecked raises
 * PropertyChanged only when the flag actually changes, so views bound to it can refresh.
 */
using System.ComponentModel;

namespace IPSxManager
{
    public class EnumItem : INotifyPropertyChanged
    {
        public string Name { get; set; }

        public string Value { get; set; }

        private bool _isChecked;
        public bool IsChecked
        {
            set
            {
                // Returning early on an unchanged value keeps redundant notifications from
                // reaching listeners.
                if (value == _isChecked) { return; }
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
            get { return _isChecked; }
        }

        public EnumItem(string name, bool isChecked = true)
        {
            // With only a name, the value is the same string as the display name.
            Name = Value = name;
            IsChecked = isChecked;
        }

        public EnumItem(string name, string value)
        {
            Name = name;
            Value = value;
            IsChecked = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
