using System;
using System.IO;

namespace TorroVan.Types
{
    /// <summary>
    /// <para>Wrap any binary data: From a file or a stream.</para>
    /// </summary>
    public class BinaryData : IDisposable
    {
        /// <summary>
        /// <para>Set to true if the data is backed by a file that has to be cleared.</para>
        /// </summary>
        /// <value>True if data is file-backed and file must be deleted.</value>
        private bool managed;

        /// <summary>
        /// <para>Maintain a stream to the file.</para>
        /// </summary>
        /// <value>Stream to the file when data is file-backed.</value>
        private Stream backingFileStream;

        /// <summary>
        /// <para>Data is file based.</para>
        /// </summary>
        /// <value>The path to the file containing the data.</value>
        private string backingFilePath;

        /// <summary>
        /// <para>Data is stream based.</para>
        /// </summary>
        /// <value>The stream containing the data.</value>
        private Stream backingStream;

        /// <summary>
        /// <para>This disposable object state.</para>
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// <para>Get original file name.</para>
        /// <para>If the data is coming from a file, returns the original name of the file.</para>
        /// <para>If the data is coming from a stream, the name is optional.</para>
        /// </summary>
        /// <value>The name of the file or <c>null</c> if the data is coming from a stream.</value>
        public string OriginalFileName { get; set; }

        /// <summary>
        /// <para>Tell whether the size of the data is known.</para>
        /// </summary>
        /// <value>True if the data is backed by a file.</value>
        public bool SizeKnown
        {
            get
            {
                // Only file-backed data has a known size; a stream's length is never queried.
                return ! String.IsNullOrEmpty(backingFilePath);
            }
        }

        /// <summary>
        /// <para>Get the MIME content associated with this data.</para>
        /// </summary>
        /// <value>The MIME content.</value>
        public string ContentType { get; set; }

        /// <summary>
        /// <para>Close and release the stream opened on the backing file, if any.</para>
        /// </summary>
        /// <returns>False if the stream could not be closed.</returns>
        private bool DisposeBackingFileStream()
        {
            if (backingFileStream != null)
            {
                try
                {
                    // The stream may already have been closed by whoever read it;
                    // ObjectDisposedException is therefore ignored.
                    backingFileStream.Close();
                    backingFileStream.Dispose();
                }
                catch (ObjectDisposedException /* e */)
                {
                    // Nothing to do to clean.
                }
                catch (Exception /* e */)
                {
                    // Nothing to do...
                    return false;
                }
                // Left set when closing failed, so a later call will try again.
                backingFileStream = null;
            }

            return true;
        }

        public BinaryData()
        {
            backingFilePath = null;
            backingFileStream = null;
            backingStream = null;
            // Defaults to managed so a temp file created by GetWritingStream is deleted on Clear.
            managed = true;
        }

        public BinaryData(string file, bool managed) : this()
        {
            SetFromFile(file, managed);
        }

        /// <summary>
        /// <para>Clear any binary data store by this instance.</para>
        /// </summary>
        public void Clear()
        {
            // The open handle must be closed first, or File.Delete may fail on the locked file.
            DisposeBackingFileStream();

            if (backingFilePath != null)
            {
                if (managed && File.Exists(backingFilePath))
                {
                    try
                    {
                        File.Delete(backingFilePath);
                    }
                    catch (IOException /* e */)
                    {
                        // Nothing to do
                    }
                }
            }

            if (backingStream != null)
            {
                if (managed)
                {
                    // A stream is only closed when this instance owns it; unmanaged streams are
                    // left for the caller.
                    backingStream.Close();
                    backingStream.Dispose();
                }
            }

            backingFilePath = null;
            backingFileStream = null;
            backingStream = null;
            managed = true;
        }

        public bool IsEmpty()
        {
            return backingFilePath == null && backingStream == null;
        }

        public long GetSize()
        {
            if (String.IsNullOrEmpty(backingFilePath))
            {
                // Stream-backed or empty data reports 0, not its real length; check SizeKnown
                // first.
                return 0;
            }
            FileInfo fi = new FileInfo(backingFilePath);

            return fi.Length;
        }

        /// <summary>
        /// <para>Returns a stream that can be used to read from the stored data.</para>
        /// </summary>
        /// <returns>Stream object.</returns>
        public Stream GetReadingStream()
        {
            if (backingFilePath != null)
            {
                // The handle is stored so Clear or Dispose closes it. A second call overwrites the
                // reference without closing the earlier stream.
                return backingFileStream = File.Open(backingFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
            else if (backingStream != null)
            {
                // The same stream instance is returned each time, so a second reader continues
                // from the current position.
                return backingStream;
            }

            return null;
        }

        /// <summary>
        /// <para>Return a Stream object that can be used to write in.</para>
        /// </summary>
        /// <returns>Stream object ready for writing.</returns>
        public Stream GetWritingStream()
        {
            if (backingFilePath == null)
            {
                // A fresh temp file is always owned and deleted on Clear. An existing path keeps
                // its ownership flag and is truncated.
                backingFilePath = Path.GetTempFileName();
                managed = true;
            }

            return backingFileStream = File.Open(backingFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
        }

        public void SetFromFile(string path, bool managed)
        {
            // Clearing here is redundant with the overload, which clears again; it has no effect
            // beyond that.
            Clear();

            SetFromFile(path, managed, Path.GetFileName(path));
        }

        public void SetFromFile(string path, bool managed, string originalFileName)
        {
            // Checked before Clear so a bad call leaves the current data untouched.
            if (String.IsNullOrEmpty(originalFileName))
            {
                throw new ArgumentException("No original file name specified for binary data.");
            }

            Clear();

            // The path is not checked for existence here; errors surface when it is opened or
            // measured.
            backingFilePath = path;
            OriginalFileName = originalFileName;
            this.managed = managed;
        }

        public void SetFromStream(Stream stream, bool managed, string originalFileName)
        {
            if (String.IsNullOrEmpty(originalFileName))
            {
                throw new ArgumentException("No original file name specified for binary data.");
            }

            Clear();

            this.backingStream = stream;
            this.managed = managed;
            OriginalFileName = originalFileName;
        }

        public void CopyToUnmanagedFile(string path)
        {
            if (backingFilePath != null && managed)
            {
                // This is a managed copy: We have just to move it.
                DisposeBackingFileStream();
                // Moving a managed file hands it over to the target path, and ownership ends so
                // Clear will not delete it. Move throws if the target exists.
                File.Move(backingFilePath, path);

                backingFilePath = path;
                managed = false;
            }
            else if (backingFilePath != null && !managed)
            {
                // This is an unmanaged copy, we just make a new copy.
                File.Copy(backingFilePath, path);
            }
            else if (backingStream != null)
            {
                // Data was set via a stream. We just copy them in the file requested.
                using (FileStream fileStream = new FileStream(path, FileMode.Create))
                {
                    byte[] data = new byte[1024];
                    int numRead;

                    // Reads from the stream's current position, so data already consumed by an
                    // earlier reader is not copied.
                    while ((numRead = backingStream.Read(data, 0, data.Length)) > 0)
                    {
                        fileStream.Write(data, 0, numRead);
                    }
                    fileStream.Close();
                }

                if (managed)
                {
                    backingStream.Close();
                    backingStream.Dispose();
                }
                backingStream = null;
                // After the copy, the data is backed by the new file, which the caller owns.
                backingFileStream = null;

                backingFilePath = path;
                managed = false;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (! disposedValue)
            {
                if (disposing)
                {
                    // Only owned resources are released; there is no finalizer, so skipping
                    // Dispose leaves managed temp files on disk.
                    Clear();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
