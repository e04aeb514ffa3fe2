/*
 * Fixed values for single zones: the separator banned in checkbox values, default pixel thresholds
 * in percent, minimum sizes and name length, and the default name.
 */
namespace BRAROZO.ALRITO.Design2.OMR.Constants
{
  public class SingleZoneConstants
  {
    public const char SEPARATOR = ';';

    public const double DEFAULT_THRESHOLD_MAX_PIXEL_IN_PERCENT = 75.0;
    public const double DEFAULT_THRESHOLD_MIN_PIXEL_IN_PERCENT = 25.0;

    public const int MIN_HEIGHT = 10;
    public const int MIN_NAME_LENGTH = 1;
    public const int MIN_WIDTH = 10;

    public const string DEFAULT_NAME_SINGLE_ZONE = "newCheckBox1";
  }
}
