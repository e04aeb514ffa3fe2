/*
 * Internal flags-marked enum of settings, separate from the public CommonSettingsUse.
 */
namespace DraneTia
{
    using System;

    [Flags]
    internal enum UseSettings
    {
        setAddImageAsPageBackground = 0,
        setColumnMode = 1,
        setPreferredDocumentSize = 2
    }
}
