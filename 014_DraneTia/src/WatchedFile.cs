/*
 * Tracks one file in a watched folder: its path, a SHA-256 hash, its last write time and a
 * processing status. The status is mirrored on disk as an empty marker file in the watches
 * directory, named after the file plus the lowercase status. SetStatus deletes the old marker and
 * touches the new one, except for Deleted. A read-only FileStream held from Lock until UnLock or
 * Dispose keeps other processes from writing while the file is processed. IsReady combines that
 * lock with an idle-time check against the static IdleTimeout, and Write emits one
 * "name|base64hash|status" line per hashed file.
 */
using IPSxCore;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Threading;

namespace DraneTia {
    public class WatchedFile : IDisposable
    {    	    	
        string _name = string.Empty;
        byte[] _hash;
        DateTime _lastMod = DateTime.MinValue;
        string _folder = string.Empty;
        string _watchesDir = string.Empty;
        string _statusFile = string.Empty;
        FileStatus _status;
        FileStream _fileLock = null;
        /// <summary>
        /// One SHA-256 instance is shared by every WatchedFile and is created by the first Init
        /// call.
        /// </summary>
        static SHA256Managed _sha = null;
        /// <summary>
        /// Seconds since the last write that must pass before IsReady returns true; at 0, any file
        /// whose write time is in the past qualifies.
        /// </summary>
        static public int IdleTimeout = 0;

        public WatchedFile(string folder, string name)
        {
            Init(folder, name);
            Update();
        }

        /// <summary>
        /// Restores a file from saved data without touching disk, so _watchesDir stays empty and
        /// _statusFile is not built until Update runs, e.g. through StatusFile or Write.
        /// </summary>
        public WatchedFile(string folder, string name, byte[] hash, FileStatus status) {
            Init(folder, name);
            _hash = hash;
            _status = status;
        }

        /// <summary>
        /// _watchesDir must be set before Update so that the marker path lands in the watches
        /// directory.
        /// </summary>
        public WatchedFile(string folder, string watchesDir, string name, FileStatus status = FileStatus.New) {
            Init(folder, name);
            _status = status;
            _watchesDir = watchesDir;
            Update();
        }

        ~WatchedFile() {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        public string StatusFile {
            get {
                // Rebuilds the marker path from the current status, so it follows status changes.
                Update();
                return _statusFile;
            }
        }

        void Init(string folder, string name){
            if (_sha == null){
                _sha = new SHA256Managed();                
            }
            _folder = folder;
            _name = name;
        }

        public string FullPath {
            get {
                return Path.Combine(_folder, _name);
            }
        }

        public string FileName
        {
            get {
                return _name;
            }
        }

        byte[] ComputeHash(string filePath)
        {
            // Up to 10 attempts with 100 ms pauses, so a file briefly locked by a writer is
            // retried for about one second before null is returned.
            var rc = 10;
            byte[] hash = null;
            for (; rc > 0; rc--){
                try{
                    using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {                        
                        hash = _sha.ComputeHash(stream) ;
                    }
                } catch (Exception){ 
                    hash = null;
                }
                if (hash != null)    {
                    break;
                }
                Thread.Sleep(100);
            }
            return hash;
        }

        void Update(){
        	var path = FullPath;
            // A vanished file becomes Deleted and keeps its previous marker path.
            if (!File.Exists(path)){
                _status = FileStatus.Deleted;
                return;
            }

        	try {
				_lastMod = File.GetLastWriteTime(path);
        	} catch (Exception ex){
        		Log.TraceWarning(ex.Message);
        		_status = FileStatus.Error;
        	}
            // E.g. name "a.txt" with status Processing gives "a.txt.processing" inside the watches
            // directory.
            _statusFile = Path.Combine(_watchesDir, _name + "." + _status.ToString().ToLower()); 
        }

        public void Write(StreamWriter sw){
        	Update();
            // Files that were never hashed are left out of the list.
            if (_hash == null)
                return; 
            sw.WriteLine(string.Format("{0}|{1}|{2}", _name, Convert.ToBase64String(_hash), _status));
        }

        public bool IsReady(){
            // try to lock the file. this will also keep the file locked against 
            // modifications while being processed.
            if (!Lock()){
                return false;
            }
            // E.g. IdleTimeout 30 with a last write 20 seconds ago returns false, yet the lock
            // taken above stays held.
            return (DateTime.Now - _lastMod).TotalSeconds > IdleTimeout;
        }

        public bool New
        {
            get { return _status == FileStatus.New;}
        }

        public bool Deleted {
            get { return _status == FileStatus.Deleted;}
        }

        void SetStatus(FileStatus status){
            // Setting the same status is a no-op, so the marker is not deleted and re-touched.
            if (_status == status)
                return;
            // The old marker is removed using the path built for the old status; Update then
            // rebuilds the path for the new status.
            FileIO.TryDelete(_statusFile);            
            _status = status;
            Update();
        	// Deleted gets no marker file.
        	if (status == FileStatus.Deleted)
        		return;       
            FileIO.Touch(_statusFile);
        }

        public void SetDeleted(){
            SetStatus(FileStatus.Deleted);
        }

        public FileStatus Status
        {
            get {
                return _status;
            }
        }

        public bool Processed
        {
            get { return _status == FileStatus.Processed; }
        }

        public bool Processing
        {
            get { return _status == FileStatus.Processing; }
        }

        public void SetProcessing()
        {
            SetStatus(FileStatus.Processing);
        }

        public void SetProcessed(){
            SetStatus(FileStatus.Processed);
        }

        public void Reset()
        {
            // Removes the marker but leaves _status unchanged.
            FileIO.TryDelete(_statusFile);
        }
        
        public bool Backedup {
            get { return _status == FileStatus.Backedup; }
        }

        public void SetBackedup(){
              SetStatus(FileStatus.Backedup);
        }

        public void SetSkipped()
        {
            SetStatus(FileStatus.Skipped);
        }

        public bool Error {
            get { return _status == FileStatus.Error; }
        }

        public bool Skipped
        {
            get { return _status == FileStatus.Skipped; }
        }

        public void SetError(){
            SetStatus(FileStatus.Error);
        }        

        public byte[] Hash {
            get {return _hash;}
        }

        void Dispose(bool disposing){
            // Cleanup unmanaged resources only when called form 
            // Dispose method, not from ~WatchedFile
            if (disposing)
            {
                // Only the lock stream is released here; the finalizer path skips it.
                _fileLock?.Dispose();                
            }
            // free native resources if there are any.
        }

        public bool Lock(){
            // Repeated calls reuse the stream already held.
            if (_fileLock != null)
                return true;
            try {
                // OpenOrCreate creates an empty file if the path is missing; FileShare.Read lets
                // others read but not write while the stream is open.
                _fileLock = new FileStream(FullPath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read);
                return true;
            } catch (Exception ex){
                Log.TraceWarning(ex.Message);
            }
            return false;
        }

        public void UnLock()
        {
            if (_fileLock == null)
                return;
            _fileLock.Close();            
            // Clearing the field lets a later Lock open a new stream.
            _fileLock = null;
        }
        public void Dispose()
        {
            Dispose(true);
            // Suppress finalizer for this object since from here it's disose'd
            // call the finalizer for members.
            GC.SuppressFinalize(this);
        }

    }
}
