/*
 * Page size choices with fixed integer values; Automatic is zero, so a default-initialized value
 * selects it.
 */
namespace DraneTia
{
    using WPFLocalizeExtension.Engine;

    public enum DocumentSize
    {
        Automatic = 0,
        A3 = 1,
        A4 = 2,
        A5 = 3,
        A6 = 4,
        B4 = 5,
        B5 = 6,
        Letter = 7,
        Legal = 8,
        Tabloid = 9,
        Executive = 10
    }
}
