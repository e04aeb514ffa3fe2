// Stand-in for the OCR SDK's .NET wrapper (IDRSNET): the engine's image processing that the image-processing
// stack's steps hand a page to, one class an operation, called on the engine and the image as 003's glue is
// (WGNegative). The engine is not here: each leaves the page as it is.
namespace IDRSNET
{
    public class CContrastBrightness { public static void ContrastBrightness(CIDRS argIDRS, CImage argImage) { } }

    public class CCrop { public static void Crop(CIDRS argIDRS, CImage argImage) { } }

    public class CColorDrop { public static void ColorDrop(CIDRS argIDRS, CImage argImage) { } }

    public class CAutoRotate { public static void AutoRotate(CIDRS argIDRS, CImage argImage) { } }

    public class CDeskew { public static void Deskew(CIDRS argIDRS, CImage argImage) { } }

    public class CDespeckle { public static void Despeckle(CIDRS argIDRS, CImage argImage) { } }

    /// <summary>Removes the vertical and/or the horizontal lines.</summary>
    public class CLineRemoval { public static void LineRemoval(CIDRS argIDRS, CImage argImage, bool vertical, bool horizontal) { } }

    public class CBlackBorderRemoval { public static void BlackBorderRemoval(CIDRS argIDRS, CImage argImage) { } }

    public class CPunchHoleRemoval { public static void PunchHoleRemoval(CIDRS argIDRS, CImage argImage) { } }

    public class CDitherRemoval { public static void DitherRemoval(CIDRS argIDRS, CImage argImage) { } }

    public class CDownscale { public static void Downscale(CIDRS argIDRS, CImage argImage) { } }

    public class CPerspective { public static void Perspective(CIDRS argIDRS, CImage argImage) { } }
}
