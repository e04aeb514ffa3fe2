/*
 * Declares the enumerations for validation results, file processing states and file sort orders;
 * this file contains no logic of its own.
 */
using IPSxCore;

namespace DraneTia
{
    public enum ValidityResult
    {
        Ok,
        InvalidPath,
        NoImages
    }

    public enum FileStatus
    {
        New,
        Deleted,
        Error,
        Processing,
        Processed,
        Backedup,
        Skipped
    }
    public enum SortMode
    {
        Unsorted,
        SortedByName,
        SortedByCreationDate,
        SortedByModificationDate,
    }
}
