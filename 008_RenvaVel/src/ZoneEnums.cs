using System;

namespace RenvaVel
{
    /// <summary>How a zone is drawn (ZoneColorConverterExtension).</summary>
    [Flags]
    public enum ColorModifier
    {
        None = 0,
        Opaque = 1,
        Outline = 2,
        Hatch = 4,
    }

    /// <summary>The states of the pause-mode scan countdown.</summary>
    public enum CountDownState
    {
        Wait,
        Start,
        Pause,
    }

    /// <summary>Whether the cache limit is a size in megabytes or a share of the disk.</summary>
    public enum CacheSizeMode
    {
        Absolute,
        Relative,
    }
}
