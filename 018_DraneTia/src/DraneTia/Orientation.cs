/*
 * Orientation choices; Both is zero, so it is the enum's default value.
 */
namespace DraneTia
{
    using WPFLocalizeExtension.Engine;

    public enum Orientation
    {
        Both = 0,
        Portrait = 1,
        Landscape = 2
    }
}
