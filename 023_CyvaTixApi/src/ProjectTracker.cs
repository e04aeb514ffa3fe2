/*
 * Measures processing throughput for one project and copies the figures onto it. ProcessStarted
 * records a running batch with its image count and start time. ProcessComplete moves that batch to
 * a completed queue, computes its images per minute and keeps the last ten such rates.
 * ComputeProcessSpeed drops completed batches started over a day ago and writes the rates and
 * daily totals to the project. The tracker also keeps a set of registered batch ids and tells
 * whether the project needs reloading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IPSxCore;

namespace CyvaTixApi
{
	public class BatchItem
	{
		public BatchItem(Guid id, int count)
		{
			Id = id;
			ImageCount = count;
			TimeStamp = DateTime.Now;
		}

		public void Touch()
		{
			TimeStamp = DateTime.Now;
		}

		public Guid Id { get; private set; }
		public DateTime TimeStamp { get; private set; }
		public int ImageCount { get; private set; }
	}

	public class ProjectTracker
	{
		private const int AvgIpmRange = 10;

		private readonly Queue<BatchItem> _queue;
		private readonly List<BatchItem> _list;
		private DateTime _lastUpdate;
		private readonly List<Guid> _batches;

		private int _processesPerDay;
		private int _ipd;
		private int _ipm;
		private int _avgIpm;
		private readonly Queue<int> _avgIpmQueue;

		private ManagedProject _project;

		private bool _firstTimeFlag = true; //Flag used to mark the first display of the project

		public ProjectTracker(ManagedProject project)
		{
            Init(project); 
			_queue = new Queue<BatchItem>();
			_avgIpmQueue = new Queue<int>();
			_list = new List<BatchItem>();
			_lastUpdate = DateTime.MinValue;
			_batches = new List<Guid>();
		}

        public void Init(ManagedProject project)
		{
            _project = project;
		}

		public bool IsOnError { get; set; }

	    /// <summary>
	    /// Reading this consumes it: it is true on the first get only and false afterwards.
	    /// </summary>
	    public bool FirstTimeFlag
	    {
	        get
	        {
	            if (!_firstTimeFlag) return false;
	            _firstTimeFlag = false;
	            return true;
	        }
	    }
	    public bool UpdateRequired(bool shared = false)
		{
            // A missing project.ipsx under the data folder forces an update. Otherwise one is
            // needed whenever the modification time differs from the one SetUpdated last stored,
            // which starts as DateTime.MinValue.
            if (!File.Exists(Path.Combine(SystemVariables.GetDataDir(), shared ? "SharedProjects" : "Projects", _project.DisplayName, "project.ipsx")))
                return true;
		    return DateTime.Compare(_lastUpdate, _project.ModificationDateTime) != 0; 
        }

		public void SetUpdated()
		{
			_lastUpdate = _project.ModificationDateTime;
		}

		public void RegisterBatch(Guid id)
		{
			if (_batches.Contains(id))
				return;
			_batches.Add(id);
		}

		public void ForgetBatch(Guid id)
		{
			if (!_batches.Contains(id))
				return;
			_batches.Remove(id);
		}

		public bool IsBatchRegistered(Guid id)
		{
			return _batches.Contains(id);
		}

		public void ProcessStarted(Guid id, int count)
		{
			// Batches with no images are not tracked, so ProcessComplete later ignores them.
			if (count == 0)
				return;

			var b = _list.FirstOrDefault(item => item.Id == id);
			if (b == null)
				_list.Add(new BatchItem(id, count));
			else
				b.Touch();
		}

        public void ProcessComplete(Guid batchId)
        {
            var b = _list.FirstOrDefault(item => item.Id == batchId);
			if (b == null)
                return;

            _queue.Enqueue(b);
            try
            {
                // Example: 120 images started 4 minutes ago give 30. If no time has elapsed, the
                // quotient is infinite and the checked cast throws, so _ipm keeps its old value
                // and no rate is queued.
                _ipm = checked((int)Math.Round(b.ImageCount / (DateTime.Now - b.TimeStamp).TotalMinutes));
                _avgIpmQueue.Enqueue(_ipm);
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
            }
            while (_avgIpmQueue.Count > AvgIpmRange)
            {
                _avgIpmQueue.Dequeue();
            }

            _list.Remove(b);
        }

        public void ComputeProcessSpeed()
		{
			var now = DateTime.Now;
			// The window uses the start timestamp, so a batch counts toward the day totals for 24
			// hours after it started.
			while (_queue.Count > 0 && (now - _queue.Peek().TimeStamp).TotalDays > 1d)
			{
				_queue.Dequeue();
			}
			_processesPerDay = _queue.Count;
            // This is the average of the queued rates, so 30 and 50 give 40. It is 0 when the
            // queue is empty.
            _avgIpm = _avgIpmQueue.Count > 0 ? (int)Math.Round(_avgIpmQueue.Sum() / (double)_avgIpmQueue.Count) : 0;
            _ipd = _queue.Sum(i => i.ImageCount);

			_project.Ipm = _ipm;
		    _project.AvgIpm = _avgIpm;
			_project.Ipd = _ipd;
			_project.ProcessesPerDay = _processesPerDay;
		}

		public void ResetStatistics()
		{
			_queue.Clear();
            _avgIpmQueue.Clear();
			_list.Clear();
            _ipm = 0;
            _avgIpm = 0;
            _ipd = 0;
            _processesPerDay = 0;
        }

		public Guid Id => _project.Id;
	}
}
