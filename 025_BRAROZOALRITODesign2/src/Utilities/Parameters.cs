/*
 * Holds tuning values for the namespace: the two reference resolutions are compile-time constants,
 * while the rest are public static fields that any code can reassign at run time, which changes
 * them for every later caller.
 */
namespace BRAROZO.ALRITO.Design2.Utilities
{
    public class Parameters
    {
        #region Binarization parameters

        /// <summary>
        /// Equal to the 300 dpi written directly into ImageNoiseRemoval, which does not read these
        /// constants.
        /// </summary>
        public const int REFERENCE_DPI_X = 300;

        public const int REFERENCE_DPI_Y = 300;

        #endregion

        #region General parameters

        public static double BOUND_LOWER = 0.9;

        public static double BOUND_MID = 1.0;

        public static double BOUND_UPPER = 1.1;

        public static double MIN_DIST_COMBINATION = 400.0;

        public static double MIN_PERCENT_DOCUMENTS_MATCH = 0.5;

        public static double THRESHOLD_TEXT_COMPARISON = 0.8;

        public static int MAX_ITERATION_RETRY = 2;

        public static int MAX_ITERATIONS = 5;

        public static int MIN_TEXT_LENGTH = 5;

        public static int OFFSET_BACKGROUND = 5;

        public static int THRESHOLD_DIST_COMBINATION = 10;

        public static int THRESHOLD_OFFSET = 15;
        #endregion

        #region Line detection parameters

        public static double THRESHOLD_CONFIDENCE = 0.05;

        public static int THRESHOLD_DISTANCE = 50;
        #endregion
        #region Image Processing parameters

        /// <summary>
        /// Despeckle pixel-count limit at 300 dpi; ImageNoiseRemoval scales it by the page's
        /// resolution ratio in both axes before use.
        /// </summary>
        public static int MAX_NUMBER_PIXEL_NOISE_REMOVAL = 25;

        #endregion
    }
}
