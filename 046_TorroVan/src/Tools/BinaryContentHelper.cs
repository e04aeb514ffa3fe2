/*
 * Turns a file path plus a display name into MBinaryContentCreateData for internal storage, taking
 * the MIME type from the name and the size from the file when it can be read.
 */
using System;
using System.IO;
using TorroVan.MimeMapping;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Tools
{
    public sealed class BinaryContentHelper
    {
        public static MBinaryContentCreateData BuildBinaryContent (string filepath,
                                                                   string fileName)
        {
            MBinaryContentCreateData result = new MBinaryContentCreateData();
            result.BaseInfo = new MBinaryContentBaseInfo();
            result.BaseInfo.OriginalFileName = fileName;

            result.BaseInfo.MimeType = MimeUtility.GetMimeMapping(fileName);

            try
            {
                FileInfo fi = new FileInfo(filepath);
                result.BaseInfo.FileSize = fi.Length;
            }
            catch(Exception /*fe*/)
            {
                // This code is not executed if is is a content managed link. That's fine,
                // we do not know the size.
            }

            result.Storage = MBinaryContentCreateData.STORAGE_INTERNAL;
            result.DataAsRawBinary = new BinaryData();

            // Passing false keeps the caller's file unmanaged, so clearing or disposing the
            // BinaryData never deletes it; an empty fileName throws ArgumentException here.
            result.DataAsRawBinary.SetFromFile(filepath, false, fileName);
            result.DataAsRawBinary.OriginalFileName = fileName;

            return result;
        }
    }
}
