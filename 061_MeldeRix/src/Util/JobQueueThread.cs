using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;

namespace MeldeRix.Util
{
	/// <summary>
	/// A generic JobQueueThread that allows for ProcessItem events to be queued in a
	/// background thread.
	/// </summary>
	/// <example>
	/// Example
	///        public Form1()
	///        {
	///            InitializeComponent();
	///            queue.ProcessItem += queue_ProcessItem;
	///            for (int i = 0; i < 10; i++)
	///            {
	///                queue.EnqueueItem("Item #" + i);
	///            }
	///        }
	/// 
	///        void queue_ProcessItem(object sender, string item)
	///        {
	///            listBox1.Items.Add(item);
	///            this.Refresh();
	///        }
	///        private JobQueueThread<string> queue = new JobQueueThread<string>();
	/// 
	/// The ProcessItem callback method is called from a background thread, which we know when 
	/// JobInProgress is true.  
	/// </example>
	/// <typeparam name="T">The type of the items processed.</typeparam>
	public class JobQueueThread<T> : IDisposable
	{
		private uint cnt;
		private string name;
		private readonly object syncObjectForJobQueue = new object();
		private readonly object syncObjectForThreadLoop = new object();

		private Thread queueProcessingThread = null;

		// public properties
		public bool JobInProgress { get; private set; }

		/// <summary>
		/// Producers append to jobQueueEnqueue under the lock. The worker drains jobQueueDequeue
		/// without locking and swaps the two lists when its own is empty.
		/// </summary>
		private LinkedList<T> jobQueueEnqueue = new LinkedList<T>();
		private LinkedList<T> jobQueueDequeue = new LinkedList<T>();
		private bool JobInEnqueue = false;
		private bool disposingStarted = false;
		private bool disposingCompleted = false;
		public bool SynchronizedProcessing = false;
		public bool KeepBackgroundThreadRunning { get; set; }
		/// <summary>
		/// The the JobQueueThread event handler that allows for processing of the
		/// queued items.
		/// </summary>
		public event JobQueueProcessHandler ProcessItem;

		public JobQueueThread(string name)
		{
			this.name = name;
		}

		public JobQueueThread():this("")
		{
		}

		/// <summary>
		/// Queues an item into the job queue.  The item can then 
		/// be processed by adding an event handler to ProcessItem event.
		/// </summary>
		/// <param name="item">Item to be queued.</param>
		public void EnqueueItem(T item)
		{
			// Synchronized mode first waits until queued jobs are done, then runs the handler on
			// the caller's thread.
			if (SynchronizedProcessing)
			{
				WaitForQueue();
				if (ProcessItem != null)
					ProcessItem(this, item);
			}
			else
			{
				lock (syncObjectForJobQueue)
				{
					// The worker starts lazily and sets this field to null when it goes idle, so a
					// later enqueue starts a fresh thread. cnt only numbers the thread names.
					if (this.queueProcessingThread == null)
					{
						this.queueProcessingThread = new Thread(ThreadCallback);
						this.queueProcessingThread.Name = name + " " + cnt++;
						this.queueProcessingThread.Start();
					}
					jobQueueEnqueue.AddLast(item);
					JobInEnqueue = true;
					// The flag is set here and cleared by the worker under the same lock, so
					// WaitForQueue never sees false while an item is still pending.
					JobInProgress = true;
				}
			}
		}
		public void WaitForQueue()
		{
			while (JobInProgress)
				Thread.Sleep(0);
		}

		/// <summary>
		/// Returns false on timeout. The queued jobs keep running.
		/// </summary>
		public bool WaitForQueue(TimeSpan span)
		{
			System.Diagnostics.Stopwatch timer = System.Diagnostics.Stopwatch.StartNew();
			while (JobInProgress)
			{
				if (timer.Elapsed > span)
					return false;
				Thread.Sleep(0);
			}
			return true;
		}

		#region IDisposable Members

		~JobQueueThread()
		{
			Dispose(false);
		}

		private void Dispose(bool disposing)
		{
			if (!disposingCompleted)
			{
				disposingStarted = true;
				// Setting disposingStarted makes the loop stop at its next pass. Items still
				// queued are not processed.
				Thread thread;
				lock (syncObjectForJobQueue)
				{
					thread = queueProcessingThread;
				}
				if (thread != null)
					thread.Join();
				disposingCompleted = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region Processing Thread

		private void ThreadCallback()
		{
			// A new thread started while the previous one is still leaving its loop waits here, so
			// two loops never drain the lists at once.
			lock (syncObjectForThreadLoop)
			{
				ThreadLoop();
			}
		}
		private void ThreadLoop()
		{
			bool hasDoneWork = false;
			while (true)
			{
				if (disposingStarted)
					break;

				bool hasWork = true;
				bool keepBadgroundThreadRunning = false;
				T item = default(T);
				if (jobQueueDequeue.Count > 0)
				{
					item = jobQueueDequeue.First.Value;
					jobQueueDequeue.RemoveFirst();
				}
				else
				{
					lock (this.syncObjectForJobQueue)
					{
						if (JobInEnqueue)
						{
							LinkedList<T> tmp = jobQueueEnqueue;
							jobQueueEnqueue = jobQueueDequeue;
							jobQueueDequeue = tmp;
							JobInEnqueue = false;
							// After the swap, the loop goes round again to take items from the
							// refilled list.
							continue;
						}
						JobInProgress = false;
						hasWork = false;
						// Without KeepBackgroundThreadRunning the thread ends when idle. Otherwise
						// it keeps polling with Sleep(0).
						if (!KeepBackgroundThreadRunning)
						{
							this.queueProcessingThread = null;
							// Set here, this flag makes the loop exit.
							keepBadgroundThreadRunning = true;
						}
					}
				}
				if (hasWork == true)
				{
                    hasDoneWork = true;
                    // ProcessItem runs on the worker thread, outside any lock, so handlers that
                    // touch UI must marshal.
                    if (ProcessItem != null)
                        ProcessItem(this, item);
				}
				else
				{
					if (hasDoneWork)
					{
						hasDoneWork = false;
					}
					if (keepBadgroundThreadRunning)
						break;
					Thread.Sleep(0);
				}
			}
		}
		#endregion
		
		/// <summary>
		/// <see cref="JobQueueThread&lt;T&gt;.ProcessItem"/>
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="item">The item to be processed.</param>
		public delegate void JobQueueProcessHandler(object sender, T item);

	}
}
