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

namespace RenvaVel
{
    /// <summary>The zone kinds (Zone.Type, IPSxCore.ZoneTypes) as ZoneColorConverterExtension names them for their colours.</summary>
    public enum Zones : byte
    {
        GENERAL_SMOKE_ALARM = 0,
        AIR_QUALITY = 1,
        TEMPERATURE = 2,
        IGNITION_INTERLOCK = 3,
        SMOKE_ALARM_DROP_1 = 4,
        SMOKE_ALARM_DROP_2 = 5,
        HEAT = 6,
        SMOKE = 7,
    }
}
