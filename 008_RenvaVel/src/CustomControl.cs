using System.ComponentModel;
using System.Windows.Controls;

namespace RenvaVel
{
    /// <summary>
    /// Base of the kit's user controls (EditableControl and the XAML roots of other parts); it
    /// tells bindings of its own properties' changes.
    /// </summary>
    public class CustomControl : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
