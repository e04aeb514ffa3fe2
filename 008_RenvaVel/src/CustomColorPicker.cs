namespace RenvaVel
{
    /// <summary>
    /// The colour picker 005's colour control shows in a dialog: the named-colour drop-down.
    /// </summary>
    public class CustomColorPicker : ColorPickerControl
    {
    }
}
