namespace RenvaVel
{
    using System.Windows.Input;

    /// <summary>
    /// Image commands.
    /// 
    /// </summary>
    public static class ImageCommands
    {
        /// <summary>
        /// Field initializers run before any getter, so every property always returns a command
        /// that has already been built.
        /// </summary>
        private static readonly ICommand print = new RoutedCommand("Print", typeof(ImageCommands));
        private static readonly ICommand select = new RoutedCommand("Select", typeof(ImageCommands));
        private static readonly ICommand copy = new RoutedCommand("Copy", typeof(ImageCommands));
        private static readonly ICommand copyArea = new RoutedCommand("CopyArea", typeof(ImageCommands));
        private static readonly ICommand crop = new RoutedCommand("Crop", typeof(ImageCommands));
        /// <summary>
        /// The command name "Blank" differs from the member name Fill; handlers that look a command
        /// up by name have to use "Blank".
        /// </summary>
        private static readonly ICommand fill = new RoutedCommand("Blank", typeof(ImageCommands));
        private static readonly ICommand stamp = new RoutedCommand("Stamp", typeof(ImageCommands));
        private static readonly ICommand negative = new RoutedCommand("Negative", typeof(ImageCommands));
        private static readonly ICommand grayscale = new RoutedCommand("Grayscale", typeof(ImageCommands));
        private static readonly ICommand binarize = new RoutedCommand("Binarize", typeof(ImageCommands));
        private static readonly ICommand adjust = new RoutedCommand("Adjust", typeof(ImageCommands));
        private static readonly ICommand brightness = new RoutedCommand("Brightness", typeof(ImageCommands));
        private static readonly ICommand contrast = new RoutedCommand("Contrast", typeof(ImageCommands));
        private static readonly ICommand manualDeskew = new RoutedCommand("ManualDeskew", typeof(ImageCommands));
        private static readonly ICommand despeckle = new RoutedCommand("Despeckle", typeof(ImageCommands));
        private static readonly ICommand borderRemoval = new RoutedCommand("BorderRemoval", typeof(ImageCommands));
        private static readonly ICommand lineRemoval = new RoutedCommand("LineRemoval", typeof(ImageCommands));
        private static readonly ICommand horizontalLineRemoval = new RoutedCommand("HorizontalLineRemoval", typeof(ImageCommands));
        private static readonly ICommand verticalLineRemoval = new RoutedCommand("VerticalLineRemoval", typeof(ImageCommands));
        /// <summary>
        /// Named "Slice" while the property is Split; the name is what RoutedCommand.Name reports.
        /// </summary>
        private static readonly ICommand split = new RoutedCommand("Slice", typeof(ImageCommands));

        /// <summary>
        /// Gets the print command.
        /// 
        /// </summary>
        /// <value>
        /// The print.
        /// </value>
        public static ICommand Print
        {
            get
            {
                return print;
            }
        }

        /// <summary>
        /// Gets the select command.
        /// 
        /// </summary>
        /// <value>
        /// The select command.
        /// </value>
        public static ICommand Select
        {
            get
            {
                return select;
            }
        }

        /// <summary>
        /// Gets the copy command.
        /// 
        /// </summary>
        /// <value>
        /// The copy command.
        /// </value>
        public static ICommand Copy
        {
            get
            {
                return copy;
            }
        }

        /// <summary>
        /// Gets the copy area command.
        /// 
        /// </summary>
        /// <value>
        /// The copier area command.
        /// </value>
        public static ICommand CopyArea
        {
            get
            {
                return copyArea;
            }
        }

        /// <summary>
        /// Gets the crop command.
        /// 
        /// </summary>
        /// <value>
        /// The crop command.
        /// </value>
        public static ICommand Crop
        {
            get
            {
                return crop;
            }
        }

        /// <summary>
        /// Gets the fill command.
        /// 
        /// </summary>
        /// <value>
        /// The fill command.
        /// </value>
        public static ICommand Fill
        {
            get
            {
                return fill;
            }
        }

        /// <summary>
        /// Gets the stamp command.
        /// 
        /// </summary>
        /// <value>
        /// The stamp command.
        /// </value>
        public static ICommand Stamp
        {
            get
            {
                return stamp;
            }
        }

        /// <summary>
        /// Gets the negative command.
        /// 
        /// </summary>
        /// <value>
        /// The negative command.
        /// </value>
        public static ICommand Negative
        {
            get
            {
                return negative;
            }
        }

        /// <summary>
        /// Gets the grayscale command.
        /// 
        /// </summary>
        /// <value>
        /// The grayscale command.
        /// </value>
        public static ICommand Grayscale
        {
            get
            {
                return grayscale;
            }
        }

        /// <summary>
        /// Gets the binarize command.
        /// 
        /// </summary>
        /// <value>
        /// The binarize command.
        /// </value>
        public static ICommand Binarize
        {
            get
            {
                return binarize;
            }
        }

        /// <summary>
        /// Gets the adjust command.
        /// 
        /// </summary>
        /// <value>
        /// The adjust command.
        /// </value>
        public static ICommand Adjust
        {
            get
            {
                return adjust;
            }
        }

        /// <summary>
        /// Gets the brightness command.
        /// 
        /// </summary>
        /// <value>
        /// The brightness command.
        /// </value>
        public static ICommand Brightness
        {
            get
            {
                return brightness;
            }
        }

        /// <summary>
        /// Gets the contrast command.
        /// 
        /// </summary>
        /// <value>
        /// The contrast command.
        /// </value>
        public static ICommand Contrast
        {
            get
            {
                return contrast;
            }
        }

        /// <summary>
        /// Gets the manual deskew command.
        /// 
        /// </summary>
        /// <value>
        /// The manual deskew.
        /// </value>
        public static ICommand ManualDeskew
        {
            get
            {
                return manualDeskew;
            }
        }

        /// <summary>
        /// Gets the despeckle command.
        /// 
        /// </summary>
        /// <value>
        /// The despeckle command.
        /// </value>
        public static ICommand Despeckle
        {
            get
            {
                return despeckle;
            }
        }

        /// <summary>
        /// Gets the border removal command.
        /// 
        /// </summary>
        /// <value>
        /// The border removal.
        /// </value>
        public static ICommand BorderRemoval
        {
            get
            {
                return borderRemoval;
            }
        }

        /// <summary>
        /// Gets the line removal command.
        /// 
        /// </summary>
        /// <value>
        /// The line removal command.
        /// </value>
        public static ICommand LineRemoval
        {
            get
            {
                return lineRemoval;
            }
        }

        /// <summary>
        /// Gets the horizontal line removal command.
        /// 
        /// </summary>
        /// <value>
        /// The horizontal line removal.
        /// </value>
        public static ICommand HorizontalLineRemoval
        {
            get
            {
                return horizontalLineRemoval;
            }
        }

        /// <summary>
        /// Gets the vertical line removal command.
        /// 
        /// </summary>
        /// <value>
        /// The vertical line removal.
        /// </value>
        public static ICommand VerticalLineRemoval
        {
            get
            {
                return verticalLineRemoval;
            }
        }

        /// <summary>
        /// Gets the split command.
        /// 
        /// </summary>
        /// <value>
        /// The split command.
        /// </value>
        public static ICommand Split
        {
            get
            {
                return split;
            }
        }

    }
}
