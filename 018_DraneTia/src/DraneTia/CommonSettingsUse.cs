/*
 * Bit flags, each a distinct power of two, so several common settings can be combined in one
 * value.
 */
namespace DraneTia
{
    using System;

    [Flags]
    public enum CommonSettingsUse
    {
        IncludeGraphics = 1,
        RetainColorMode = 2,
        JpegQualityFactor = 4,
        MergeLinesIntoParagraphs = 8,
        AddImageAsPageBackground = 0x10
    }
}
