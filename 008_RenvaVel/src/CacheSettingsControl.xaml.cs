/*
 * Shows how big a disk cache would be and how much of the cache and of its drive are in use, as
 * formatted text and percentages for the control's XAML bindings. The cache size is
 * CurrentPercentage of either the whole drive (Absolute) or its free space (Relative), chosen by
 * SizeMode, and Min and Max apply MinPercentage and MaxPercentage the same way. Drive figures come
 * from DriveInfo on the first character of SystemVariables.CacheDirectory and are read again on
 * every access. UpdateValues pushes all derived values into the dependency properties; it runs at
 * construction, on each visibility change, and whenever CurrentPercentage or UsedCacheSize is
 * assigned.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using IPSxCore;
using System.IO;

namespace RenvaVel
{
    public partial class CacheSettingsControl : UserControl
    {
        /// <summary>
        /// Backing value for CurrentPercentage; a plain field rather than a dependency property, so
        /// only the values UpdateValues writes reach the bindings.
        /// </summary>
        private int _currentPercentage;

        public CacheSettingsControl()
        {
            // The chained assignment sets MinPercentage to 10 first, then CurrentPercentage to 10,
            // whose setter already runs UpdateValues and queries the drive before the XAML is
            // loaded.
            CurrentPercentage = MinPercentage = 10;
            MaxPercentage = 80;
            // Bindings in the XAML resolve against this control's own properties.
            DataContext = this;
            InitializeComponent();
            // Recomputes the figures each time the control is shown or hidden, since drive space
            // can change between showings.
            IsVisibleChanged += CacheSettingsControl_IsVisibleChanged;
        }

        private void CacheSettingsControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            UpdateValues();
        }

        // What kind of cache size is being calculated?
        public static readonly DependencyProperty SizeModeProperty = DependencyProperty.Register("SizeMode", typeof(CacheSizeMode), typeof(CacheSettingsControl));
        /// <summary>
        /// Chooses the base for every percentage: Absolute uses the drive's total size, Relative
        /// its free space; any other value makes TotalCacheSize zero and Min and Max the whole
        /// drive.
        /// </summary>
        public CacheSizeMode SizeMode
        {
            get { return (CacheSizeMode)GetValue(SizeModeProperty); }
            set { SetValue(SizeModeProperty, value); }
        }

        public static readonly DependencyProperty MinPercentageProperty = DependencyProperty.Register("MinPercentage", typeof(int), typeof(CacheSettingsControl));
        /// <summary>
        /// Lower bound in percent, turned into bytes by Min; MaxPercentage is the matching upper
        /// bound used by Max.
        /// </summary>
        public int MinPercentage
        {
            get { return (int)GetValue(MinPercentageProperty); }
            set { SetValue(MinPercentageProperty, value); }
        }

        public static readonly DependencyProperty MaxPercentageProperty = DependencyProperty.Register("MaxPercentage", typeof(int), typeof(CacheSettingsControl));
        public int MaxPercentage
        {
            get { return (int)GetValue(MaxPercentageProperty); }
            set { SetValue(MaxPercentageProperty, value); }
        }

        // How much space is being used in the cache?
        public static readonly DependencyProperty UsedCacheSizeProperty = DependencyProperty.Register("UsedCacheSize", typeof(long), typeof(CacheSettingsControl));
        /// <summary>
        /// Used bytes are handed in from outside; nothing in this control measures them.
        /// </summary>
        public long UsedCacheSize 
        {
            get { return (long)GetValue(UsedCacheSizeProperty); }
            set
            {
                // UpdateValues runs only when the value is set through this wrapper; a change made
                // by SetValue directly, as WPF bindings do, does not pass through here.
                SetValue(UsedCacheSizeProperty, value);
                UpdateValues();
            }
        }

        // Formatted strings for the text blocks
        public static readonly DependencyProperty FreeCacheSizeGiBProperty = DependencyProperty.Register("FreeCacheSizeGiB", typeof(string), typeof(CacheSettingsControl));
        public string FreeCacheSizeGiB
        {
            get { return (string)GetValue(FreeCacheSizeGiBProperty); }
            set { SetValue(FreeCacheSizeGiBProperty, value); }
        }

        public static readonly DependencyProperty TotalCacheSizeGiBProperty = DependencyProperty.Register("TotalCacheSizeGiB", typeof(string), typeof(CacheSettingsControl));
        public string TotalCacheSizeGiB
        {
            get { return (string)GetValue(TotalCacheSizeGiBProperty); }
            set { SetValue(TotalCacheSizeGiBProperty, value); }
        }

        public static readonly DependencyProperty UsedCacheSizeGiBProperty = DependencyProperty.Register("UsedCacheSizeGiB", typeof(string), typeof(CacheSettingsControl));
        public string UsedCacheSizeGiB
        {
            get { return (string)GetValue(UsedCacheSizeGiBProperty); }
            set { SetValue(UsedCacheSizeGiBProperty, value); }
        }

        public static readonly DependencyProperty FreeCacheSizeGBProperty = DependencyProperty.Register("FreeCacheSizeGB", typeof(string), typeof(CacheSettingsControl));
        public string FreeCacheSizeGB
        {
            get { return (string)GetValue(FreeCacheSizeGBProperty); }
            set { SetValue(FreeCacheSizeGBProperty, value); }
        }

        public static readonly DependencyProperty TotalCacheSizeGBProperty = DependencyProperty.Register("TotalCacheSizeGB", typeof(string), typeof(CacheSettingsControl));
        public string TotalCacheSizeGB
        {
            get { return (string)GetValue(TotalCacheSizeGBProperty); }
            set { SetValue(TotalCacheSizeGBProperty, value); }
        }

        public static readonly DependencyProperty UsedCacheSizeGBProperty = DependencyProperty.Register("UsedCacheSizeGB", typeof(string), typeof(CacheSettingsControl));
        public string UsedCacheSizeGB
        {
            get { return (string)GetValue(UsedCacheSizeGBProperty); }
            set { SetValue(UsedCacheSizeGBProperty, value); }
        }

        public static readonly DependencyProperty TotalDiskSpaceGBProperty = DependencyProperty.Register("TotalDiskSpaceGB", typeof(string), typeof(CacheSettingsControl));
        public string TotalDiskSpaceGB
        {
            get { return (string)GetValue(TotalDiskSpaceGBProperty); }
            set { SetValue(TotalDiskSpaceGBProperty, value); }
        }

        public static readonly DependencyProperty FreeDiskSpaceGBProperty = DependencyProperty.Register("FreeDiskSpaceGB", typeof(string), typeof(CacheSettingsControl));
        public string FreeDiskSpaceGB
        {
            get { return (string)GetValue(FreeDiskSpaceGBProperty); }
            set { SetValue(FreeDiskSpaceGBProperty, value); }
        }

        // ratio of cache reserve to used
        public static readonly DependencyProperty PercentUsedCacheProperty = DependencyProperty.Register("PercentUsedCache", typeof(int), typeof(CacheSettingsControl));
        /// <summary>
        /// Whole percent of the computed cache size already used, set only by UpdateValues; for
        /// example 2,000,000,000 used of 8,000,000,000 gives 25, and the cast to int truncates.
        /// </summary>
        public int PercentUsedCache
        {
            get { return (int)GetValue(PercentUsedCacheProperty); }
            set { SetValue(PercentUsedCacheProperty, value); }
        }

        public static readonly DependencyProperty PercentUsedDiskProperty = DependencyProperty.Register("PercentUsedDisk", typeof(int), typeof(CacheSettingsControl));
        /// <summary>
        /// Whole percent of the drive that is occupied; with 500 GB total and 200 GB free, 100 ×
        /// 300 / 500 gives 60.
        /// </summary>
        public int PercentUsedDisk
        {
            get { return (int)GetValue(PercentUsedDiskProperty); }
            set { SetValue(PercentUsedDiskProperty, value); }
        }

        /// <summary>
        /// Collapsed when the total size reads as zero, which is what a relative or UNC cache directory yields.
        /// </summary>
        public Visibility DiskStatsVisibility
        {
            get
            {
                if (TotalDiskSpace <= 0)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        public int CurrentPercentage
        {
            get { return _currentPercentage; }
            set
            {
                _currentPercentage = value;
                UpdateValues();
            }
        }

        public long Max
        {
            get 
            {
                // Starting value kept for any mode other than Absolute and Relative: the whole
                // drive.
                long max = TotalDiskSpace;

                switch (SizeMode)
                {
                    case CacheSizeMode.Absolute:
                        // Example: a 500,000,000,000-byte drive with MaxPercentage 80 gives
                        // 400,000,000,000; in Relative mode 200,000,000,000 free bytes give
                        // 160,000,000,000. The product is a long and the division truncates.
                        max = (TotalDiskSpace * MaxPercentage) / 100;
                        break;
                    case CacheSizeMode.Relative:
                        max = (FreeDiskSpace * MaxPercentage) / 100;
                        break;
                }

                return max;
            }
        }

        public long Min
        {
            get 
            {
                // Mirrors Max with MinPercentage; at the default 10, a 500,000,000,000-byte drive
                // gives 50,000,000,000 in Absolute mode.
                long min = TotalDiskSpace;

                switch (SizeMode)
                {
                    case CacheSizeMode.Absolute:
                        min = (TotalDiskSpace * MinPercentage) / 100;
                        break;
                    case CacheSizeMode.Relative:
                        min = (FreeDiskSpace * MinPercentage) / 100;
                        break;
                }

                return min;
            }
        }

        private static string CacheDriveName
        {
            get
            {
                // A relative path has no drive letter, so null tells the disk getters that nothing
                // can be queried.
                if (!Path.IsPathRooted(SystemVariables.CacheDirectory))
                {
                    return null;
                }

                // For a rooted path such as C:\cache this yields "C", which DriveInfo accepts as a
                // drive name; for a UNC path it yields a backslash, which the disk getters screen
                // out before using it.
                return SystemVariables.CacheDirectory.First().ToString();
            }
        }
        
        private static long TotalDiskSpace
        {
            get
            {
                // If the cache directory is a relative or UNC path we can't query for the amount of space
                if (CacheDriveName == null || (SystemVariables.CacheDirectory[0] == '\\' && SystemVariables.CacheDirectory[1] == '\\'))
                {
                    // Zero stands for unknown: DiskStatsVisibility collapses on it and Absolute
                    // sizes become zero.
                    return 0;
                }

                // A new DriveInfo on each read, so every access reflects the drive's current
                // state.
                DriveInfo info = new DriveInfo(CacheDriveName);
                return info.TotalSize;
            }
        }

        private long TotalCacheSize
        {
            get
            {
                long totalCacheSize = 0;

                switch (SizeMode)
                {
                    case CacheSizeMode.Absolute:
                        // Same percentage arithmetic as Max and Min, but with CurrentPercentage;
                        // integer division truncates, so 10% of 1,005 bytes is 100.
                        totalCacheSize = (TotalDiskSpace * CurrentPercentage) / 100;
                        break;
                    case CacheSizeMode.Relative:
                        totalCacheSize = (FreeDiskSpace * CurrentPercentage) / 100;
                        break;
                }

                return totalCacheSize;
            }
        }

        private static long FreeDiskSpace
        {
            get
            {
                // If the cache directory is a relative or UNC path we can't query for the amount of space
                if (CacheDriveName == null || (SystemVariables.CacheDirectory[0] == '\\' && SystemVariables.CacheDirectory[1] == '\\'))
                {
                    return 0;
                }

                DriveInfo info = new DriveInfo(CacheDriveName);
                // AvailableFreeSpace is what the current user may write, which can be less than
                // the drive's total free space when quotas apply.
                return info.AvailableFreeSpace;
            }
        }

        private long FreeCacheSize
        {
            get
            {
                // Negative when UsedCacheSize exceeds the computed total, and the free-cache
                // strings then show a negative figure.
                return (TotalCacheSize - UsedCacheSize);
            }
        }
        
        private void UpdateValues()
        {
            // GiB divides by 1024³ and GB by 1000³; "N2" gives two decimals with the current
            // culture's separators, so 1,073,741,824 bytes shows as " 1.00 GiB" and " 1.07 GB" in
            // en-US. Each TotalCacheSize, FreeCacheSize or disk-property read queries the drive
            // again.
            FreeCacheSizeGiB = " " + (FreeCacheSize / (1024f * 1024f * 1024f)).ToString("N2") + " GiB";
            FreeCacheSizeGB = " " + (FreeCacheSize / (1000f * 1000f * 1000f)).ToString("N2") + " GB";
            
            TotalCacheSizeGiB = " " + (TotalCacheSize / (1024f * 1024f * 1024f)).ToString("N2") + " GiB";
            TotalCacheSizeGB = " " + (TotalCacheSize / (1000f * 1000f * 1000f)).ToString("N2") + " GB";

            UsedCacheSizeGiB = " " + (UsedCacheSize / (1024f * 1024f * 1024f)).ToString("N2") + " GiB";
            UsedCacheSizeGB = " " + (UsedCacheSize / (1000f * 1000f * 1000f)).ToString("N2") + " GB";

            // Drive figures are offered only in decimal gigabytes.
            TotalDiskSpaceGB = " " + (TotalDiskSpace / (1000f * 1000f * 1000f)).ToString("N2") + " GB";
            FreeDiskSpaceGB = " " + (FreeDiskSpace / (1000f * 1000f * 1000f)).ToString("N2") + " GB";


            // ratio of cache reserve to used.
            PercentUsedCache = (int)((100.0f * UsedCacheSize) / TotalCacheSize);

            // Calculate the disk usage based on the freespace and totalspace.
            PercentUsedDisk = (int)(100.0f * (TotalDiskSpace - FreeDiskSpace) / TotalDiskSpace);
        }
    }
}
