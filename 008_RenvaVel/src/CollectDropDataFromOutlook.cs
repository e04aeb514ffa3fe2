/*
 * Reads files dragged in as virtual files, such as messages or attachments dropped from Outlook.
 * File names come from the FileGroupDescriptorW format, or from the ANSI FileGroupDescriptor
 * format if the Unicode one is absent. Each file's bytes come from the FileContents format, asked
 * for by index through the COM IDataObject. The constructor uses reflection to reach the WPF data
 * object's inner OLE object and its private GetDataFromHGLOBAL method, which turns HGLOBAL media
 * into streams. Names and contents are loaded on first use and cached in fields, and the contents
 * loader takes its file count from the names.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows;
using IDataObject = System.Windows.IDataObject;

namespace RenvaVel
{
    public class CollectDropDataFromOutlook
    {
        /// <summary>
        /// The WPF view of the dropped object, used by GetFileNames to test for and read the
        /// descriptor formats.
        /// </summary>
        private IDataObject dataObject;
        /// <summary>
        /// The same object cast to the COM interface, so GetData can pass a FORMATETC with a
        /// per-file lindex, which the WPF interface has no way to express.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IDataObject comUnderlyingDataObject;
        /// <summary>
        /// The inner OLE data object read from the private _innerData field; GetDataFromHGLOBAL is
        /// invoked on it.
        /// </summary>
        private IDataObject oleUnderlyingDataObject;
        /// <summary>
        /// Found once in the constructor; GetMethod returns null if the inner object's type has no
        /// such private instance method.
        /// </summary>
        private MethodInfo getDataFromHGLOBALMethod;
        /// <summary>
        /// Stays null until GetFileNames first runs, then holds the parsed names, possibly an empty
        /// array.
        /// </summary>
        private string[] fileNames;
        /// <summary>
        /// Stays null until GetFileContents first runs; entry i belongs to fileNames[i], and it is
        /// null where GetData found no supported medium.
        /// </summary>
        private MemoryStream[] fileStreams;

        /// <summary>
        /// Constructor creates a new CollectDropDataFromOutlook instance.
        /// </summary>
        /// <param name="dataObject">A dropped data object (System.Windows.IDataObject).</param>
        public CollectDropDataFromOutlook(IDataObject dataObject)
        {
            this.dataObject = dataObject;

            // the dataObject is an private .net class called DataObject:IDataObject, IComDataObject 
            // the DataObject wraps the ole32 ComIDataObject
            // the ole32 ComIDataObject is found in the private variable innerData
            this.comUnderlyingDataObject = (System.Runtime.InteropServices.ComTypes.IDataObject)this.dataObject;
            // Reflection on a private WPF field, so this depends on the internal layout of the
            // framework's DataObject class.
            FieldInfo innerDataInfo = this.dataObject.GetType().GetField("_innerData", BindingFlags.Instance | BindingFlags.NonPublic);
            this.oleUnderlyingDataObject = (IDataObject)innerDataInfo.GetValue(this.dataObject);
            // Fetched once here so each HGLOBAL result in GetData can reuse it without another
            // reflection lookup.
            this.getDataFromHGLOBALMethod = this.oleUnderlyingDataObject.GetType().GetMethod("GetDataFromHGLOBAL", BindingFlags.Instance | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Gets file count.
        /// </summary>
        /// <returns>File count.</returns>
        public int GetFileCount() { return this.GetFileNames().Length; }

        /// <summary>
        /// Gets file name.
        /// </summary>
        /// <param name="index">Zero-based file index.</param>
        /// <returns>File name.</returns>
        public string GetFileName(int index) { return this.GetFileNames()[index]; }

        /// <summary>
        /// Gets file content.
        /// </summary>
        /// <param name="index">Zero-based file index.</param>
        /// <returns>File content.</returns>
        public MemoryStream GetFileContent(int index) { return this.GetFileContents()[index]; }

        /// <summary>
        /// Saves file content.
        /// </summary>
        /// <param name="index">Zero-based file index.</param>
        /// <param name="destinationPath">Destination file path.</param>
        public void SaveFileContent(int index, string destinationPath)
        {
            // On the first call, this loads the streams of all files, not just the one at index.
            // An index outside the name list throws IndexOutOfRangeException.
            var fileContent = this.GetFileContent(index);
            // FileMode.Create replaces any existing file at destinationPath.
            using (var fileStream = new FileStream(destinationPath, FileMode.Create))
            {
                // CopyTo starts at the cached stream's current position, so it is rewound first.
                fileContent.Position = 0;
                fileContent.CopyTo(fileStream);
            }
        }

        /// <summary>
        /// Loads file names.
        /// </summary>
        /// <returns>List of file names.</returns>
        private string[] GetFileNames()
        {
            // The descriptor is parsed once per instance, and later calls return the same array.
            if (this.fileNames == null)
            {
                // The Unicode descriptor is preferred when the source offers both formats.
                if (this.dataObject.GetDataPresent("FileGroupDescriptorW"))
                {
                    this.fileNames = this.GetFileNamesFromDescriptorW();
                }
                else if (this.dataObject.GetDataPresent("FileGroupDescriptor"))
                {
                    this.fileNames = this.GetFileNamesFromDescriptorA();
                }
                else
                {
                    // With neither descriptor present, GetFileCount returns 0 and GetFileContents
                    // fetches nothing.
                    this.fileNames = new string[0];
                }
            }

            return this.fileNames;
        }

        /// <summary>
        /// Loads file dontents.
        /// </summary>
        /// <returns>File contents.</returns>
        private MemoryStream[] GetFileContents()
        {
            // The first call fetches every file's content at once, in descriptor order.
            if (this.fileStreams == null)
            {
                var fileNames = this.GetFileNames();
                this.fileStreams = new MemoryStream[fileNames.Length];

                for (int fileIndex = 0; fileIndex < fileNames.Length; fileIndex++)
                {
                    // The lindex passed is the file's position in the descriptor, and it picks
                    // which file the source returns.
                    this.fileStreams[fileIndex] = this.GetData("FileContents", fileIndex);
                }
            }

            return this.fileStreams;
        }

        /// <summary>
        /// Gets file group descriptor A format data.
        /// </summary>
        /// <returns>File names or an empty list.</returns>
        private string[] GetFileNamesFromDescriptorA()
        {
            IntPtr pointer = IntPtr.Zero;

            try
            {
                var autoConvert = true;

                // get underlying byte stream
                var stream = this.dataObject.GetData("FileGroupDescriptor", autoConvert) as MemoryStream;
                // A missing format, or data that isn't a MemoryStream, yields no names rather than
                // an exception.
                if (stream == null)
                {
                    return new string[0];
                }

                // convert stream content to byte[]
                var content = new byte[stream.Length];
                // A single Read from the stream's current position fills the buffer sized to the
                // stream's length.
                stream.Read(content, 0, content.Length);
                stream.Close();

                // A buffer smaller than the group descriptor struct can't hold even the count, so
                // no names are returned.
                if (content.Length < Marshal.SizeOf(typeof(NativeMethods.FILEGROUPDESCRIPTORA)))
                {
                    return new string[0];
                }

                // copy content to unmanaged memory
                pointer = Marshal.AllocHGlobal(content.Length);
                Marshal.Copy(content, 0, pointer, content.Length);

                // file group descriptor consists of UINT followed by array of FILEDESCRIPTOR
                // both Unicode and ANSI versions have specific versions of both structurs
                NativeMethods.FILEGROUPDESCRIPTORA fileGroupDescriptor = (NativeMethods.FILEGROUPDESCRIPTORA)Marshal.PtrToStructure(pointer, typeof(NativeMethods.FILEGROUPDESCRIPTORA));
                int headerSize = Marshal.SizeOf(fileGroupDescriptor.cItems);
                int descriptorSize = Marshal.SizeOf(typeof(NativeMethods.FILEDESCRIPTORA));
                // The count is capped by what the buffer holds. For example, if cItems says 5 but
                // the bytes after the header fit only 3 descriptors, (length - header) /
                // descriptorSize is 3, so only 3 names are read.
                uint fileCount = Math.Min(fileGroupDescriptor.cItems, (uint)((content.Length - headerSize) / descriptorSize));
                var fileNames = new string[fileCount];

                // tail pointer
                IntPtr tail = (IntPtr)((long)pointer + Marshal.SizeOf(fileGroupDescriptor.cItems));
                for (int i = 0; i < fileCount; i++)
                {
                    NativeMethods.FILEDESCRIPTORA fileDescriptor = (NativeMethods.FILEDESCRIPTORA)Marshal.PtrToStructure(tail, typeof(NativeMethods.FILEDESCRIPTORA));
                    fileNames[i] = fileDescriptor.cFileName;
                    // Moves forward by one marshalled descriptor, so entry i is read at header + i
                    // * descriptorSize.
                    tail = (IntPtr)((long)tail + Marshal.SizeOf(fileDescriptor));
                }

                return fileNames;
            }
            finally
            {
                // Runs on the early returns too; pointer is still IntPtr.Zero then, and
                // FreeHGlobal does nothing for it.
                Marshal.FreeHGlobal(pointer);
            }
        }

        /// <summary>
        /// Gets file group descriptor W format data.
        /// </summary>
        /// <returns>File names or an empty list.</returns>
        private string[] GetFileNamesFromDescriptorW()
        {
            IntPtr pointer = IntPtr.Zero;

            try
            {
                var autoConvert = true;

                // get underlying byte stream
                var stream = this.dataObject.GetData("FileGroupDescriptorW", autoConvert) as MemoryStream;
                if (stream == null)
                {
                    return new string[0];
                }

                // convert stream content to byte[]
                var content = new byte[stream.Length];
                stream.Read(content, 0, content.Length);
                stream.Close();

                if (content.Length < Marshal.SizeOf(typeof(NativeMethods.FILEGROUPDESCRIPTORW)))
                {
                    return new string[0];
                }

                // copy content to unmanaged memory
                pointer = Marshal.AllocHGlobal(content.Length);
                Marshal.Copy(content, 0, pointer, content.Length);

                // file group descriptor consists of UINT followed by array of FILEDESCRIPTOR
                // both Unicode and ANSI versions have specific versions of both structurs
                NativeMethods.FILEGROUPDESCRIPTORW fileGroupDescriptor = (NativeMethods.FILEGROUPDESCRIPTORW)Marshal.PtrToStructure(pointer, typeof(NativeMethods.FILEGROUPDESCRIPTORW));
                int headerSize = Marshal.SizeOf(fileGroupDescriptor.cItems);
                int descriptorSize = Marshal.SizeOf(typeof(NativeMethods.FILEDESCRIPTORW));
                // The count is capped in the same way as in the ANSI parser, using the size of
                // FILEDESCRIPTORW.
                uint fileCount = Math.Min(fileGroupDescriptor.cItems, (uint)((content.Length - headerSize) / descriptorSize));
                var fileNames = new string[fileCount];

                // tail pointer
                IntPtr tail = (IntPtr)((long)pointer + Marshal.SizeOf(fileGroupDescriptor.cItems));
                for (int i = 0; i < fileCount; i++)
                {
                    NativeMethods.FILEDESCRIPTORW fileDescriptor = (NativeMethods.FILEDESCRIPTORW)Marshal.PtrToStructure(tail, typeof(NativeMethods.FILEDESCRIPTORW));
                    fileNames[i] = fileDescriptor.cFileName;
                    tail = (IntPtr)((long)tail + Marshal.SizeOf(fileDescriptor));
                }

                return fileNames;
            }
            finally
            {
                // Frees the unmanaged copy on every path, including the returns where nothing was
                // allocated.
                Marshal.FreeHGlobal(pointer);
            }
        }

        /// <summary>
        /// Gets file contents from underlying native data object.
        /// </summary>
        /// <param name="format">Format name.</param>
        /// <param name="lIndex">Data index (or -1 for all).</param>
        /// <returns>File stream.</returns>
        private MemoryStream GetData(string format, int lIndex)
        {
            MemoryStream stream = null;

            // prepare FORMATETC struct
            var formatetc = new FORMATETC();
            // The format name is turned into its registered clipboard format id, which FORMATETC
            // stores as a short.
            formatetc.cfFormat = (short)DataFormats.GetDataFormat(format).Id;
            formatetc.dwAspect = DVASPECT.DVASPECT_CONTENT;
            formatetc.lindex = lIndex;
            formatetc.ptd = new System.IntPtr(0);
            // Any of the three media is accepted, and the switch below branches on the one the
            // source actually returns.
            formatetc.tymed = TYMED.TYMED_HGLOBAL | TYMED.TYMED_ISTREAM | TYMED.TYMED_ISTORAGE;

            STGMEDIUM medium = new STGMEDIUM();

            // get data
            this.comUnderlyingDataObject.GetData(ref formatetc, out medium);

            switch (medium.tymed)
            {
                case TYMED.TYMED_ISTREAM:
                    {
                        IStream iStream = null;
                        try
                        {
                            // GetObjectForIUnknown takes its own reference, so the medium's
                            // reference is released and the wrapper becomes the only holder.
                            iStream = (IStream)Marshal.GetObjectForIUnknown(medium.unionmember);
                            Marshal.Release(medium.unionmember);
                            System.Runtime.InteropServices.ComTypes.STATSTG iStreamStat = new System.Runtime.InteropServices.ComTypes.STATSTG();
                            // Stat supplies the stream size, which sets the length of the buffer.
                            iStream.Stat(out iStreamStat, 0);
                            var data = new byte[iStreamStat.cbSize];
                            // One Read call asks for the whole stream size into the buffer,
                            // without reading back how many bytes were delivered.
                            iStream.Read(data, data.Length, System.IntPtr.Zero);
                            stream = new MemoryStream(data);
                        }
                        finally
                        {
                            Marshal.ReleaseComObject(iStream);
                        }
                    }
                    break;
                case TYMED.TYMED_HGLOBAL:
                    // The handle and the name mapped back from the format id go to the private WPF
                    // method, and its result is returned directly as a MemoryStream.
                    return (MemoryStream)this.getDataFromHGLOBALMethod.Invoke(this.oleUnderlyingDataObject, new object[] { DataFormats.GetDataFormat(formatetc.cfFormat).Name, medium.unionmember });
                // A storage medium is copied into a new compound file held in memory, and that
                // file's raw bytes become the returned stream.
                case TYMED.TYMED_ISTORAGE:
                    {
                        NativeMethods.IStorage iStorageSource = null, iStorageDest = null;
                        NativeMethods.ILockBytes iLockBytes = null;

                        try
                        {
                            iStorageSource = (NativeMethods.IStorage)Marshal.GetObjectForIUnknown(medium.unionmember);
                            Marshal.Release(medium.unionmember);
                            // Passing true means the HGLOBAL behind the lock bytes is freed when
                            // the object is released.
                            iLockBytes = NativeMethods.CreateILockBytesOnHGlobal(System.IntPtr.Zero, true);
                            iStorageDest = NativeMethods.StgCreateDocfileOnILockBytes(iLockBytes, NativeMethods.STGM_CREATE | NativeMethods.STGM_READWRITE | NativeMethods.STGM_SHARE_EXCLUSIVE, 0);
                            iStorageSource.CopyTo(0, null, System.IntPtr.Zero, iStorageDest);
                            // Flushing and committing come before Stat and ReadAt, so the size and
                            // bytes read include the copied storage.
                            iLockBytes.Flush();
                            iStorageDest.Commit(0);
                            System.Runtime.InteropServices.ComTypes.STATSTG iLockBytesStat = new System.Runtime.InteropServices.ComTypes.STATSTG();
                            iLockBytes.Stat(out iLockBytesStat, 1);
                            var data = new byte[iLockBytesStat.cbSize];
                            // Reads the whole compound file from offset 0 into the buffer.
                            iLockBytes.ReadAt(0, data, data.Length, null);
                            stream = new MemoryStream(data);
                        }
                        finally
                        {
                            Marshal.ReleaseComObject(iStorageDest);
                            Marshal.ReleaseComObject(iLockBytes);
                            Marshal.ReleaseComObject(iStorageSource);
                        }
                    }
                    break;
                // Any other medium gives null, which ends up as that file's entry in the cached
                // stream array.
                default:
                    return null;
            }

            return stream;
        }
    }
}
