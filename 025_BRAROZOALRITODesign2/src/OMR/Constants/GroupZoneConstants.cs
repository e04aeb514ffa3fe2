/*
 * Fixed size limits, the inner offset and default names for group zones, plus the placeholder name
 * that name validation refuses.
 */
namespace BRAROZO.ALRITO.Design2.OMR.Constants
{
  public class GroupZoneConstants
  {
    public const int INNER_OFFSET_TO_BOUNDARY = 5;
    public const int MIN_HEIGHT = 20;
    public const int MIN_NAME_LENGTH = 1;
    public const int MIN_WIDTH = 20;

    public const string DEFAULT_NAME_GROUP_ZONE = "newCheckBoxGroup1";
    public const string EMPTY_LIST_NAME = "-----";
  }
}
