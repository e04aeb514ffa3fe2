using System.Windows.Controls;

namespace RenvaVel
{
    /// <summary>Base of the kit's user controls (EditableControl and the XAML roots of other parts).</summary>
    public class CustomControl : UserControl
    {
    }
}
