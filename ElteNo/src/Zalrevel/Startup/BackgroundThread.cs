/*
 * Runs queued work one item at a time on a single background STA thread, which is started by the
 * first Enqueue and started again after it has stopped. Enqueue adds a run/done pair under the
 * lock and pulses the worker. The worker dequeues an item and runs it with a fresh cancellation
 * token while IsRunning is true. It then passes the outcome, as a canceled flag or an exception,
 * to the done callback on the UI thread. Cancel aborts only the running item, while Stop also ends
 * the thread once the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Startup
{
	internal class BackgroundThread : NotifyPropertyChangedBase
	{
		static BackgroundThread instance;

        public static BackgroundThread Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BackgroundThread();
                }
                return instance;
            }
        }

		Thread thread;
		Queue<WorkerItem> workerItems = new Queue<WorkerItem>();
		readonly object locker = new object();
		CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
		bool stop;

		BackgroundThread()
		{
		}

		void EnsureStarted()
		{
			// A thread that returned after Stop is replaced, so Enqueue works again after
			// stopping.
			if (thread == null || !thread.IsAlive)
			{
				Log.Info("Starting background thread");
				thread = new Thread(Run);
				thread.IsBackground = true;
				thread.Name = "BackgroundThread";
				// STA lets work items create objects that need a single-threaded apartment, such
				// as WPF elements.
				thread.SetApartmentState(ApartmentState.STA);
				thread.Start();
			}
		}

		public void Cancel()
		{
			if (IsRunning == false)
			{
				return;
			}
			Log.Info("Canceling running background thread");
			cancellationTokenSource.Cancel();
		}

		public void Stop()
		{
			Log.Info("Stopping background thread");
			stop = true;
			Cancel();
		}

        void RunOnUIThead(Action<bool, Exception> action, bool canceled, Exception ex)
        {
            // Invoke blocks the worker until the callback returns; with no WPF application and no
            // open WinForms form the callback is not run at all.
            if (Application.Current != null && action != null)
            {
                Application.Current.Dispatcher.Invoke(action, canceled, ex);
                return;
            }

            if (System.Windows.Forms.Application.OpenForms != null && System.Windows.Forms.Application.OpenForms.Count > 0)
            {
                System.Windows.Forms.Application.OpenForms[0].Invoke(action, canceled, ex);
            }
        }

		void Run()
		{
			Thread.CurrentThread.CurrentUICulture = SapsCommonResources.Translator.SelectedCulture;
			Log.Info("Background thread started");
			while (true)
			{
				WorkerItem item = null;
				var canceled = false;
				Exception exception = null;
				try
				{
					lock (locker)
					{
						while (workerItems.Count == 0)
						{
							if (stop)
							{
								Log.Info("Background thread stopped");
								// Reset so that a later Enqueue can start a new thread that does
								// not stop at once.
								stop = false;
								return;
							}

                            ObsaVex.Profiler.Report("StartupBackground");

							// Stop does not pulse, so the one-second timeout is what lets the loop
							// notice the stop flag.
							Monitor.Wait(locker, 1000);
						}
						item = workerItems.Dequeue();
					}
					IsRunning = true;
					// A new source per item means a Cancel reaches only the item running when it
					// is called.
					cancellationTokenSource = new CancellationTokenSource();
					item.Run(cancellationTokenSource.Token);
				}
				catch (OperationCanceledException)
				{
					canceled = true;
					Log.Info("BackgroundThread.Run() was canceled.");
				}
				catch (Exception e)
				{
					exception = e;
					Log.Info(e, "BackgroundThread.Run() exception in worker function");
				}
				try
				{
					IsRunning = false;
					if (item != null && item.Done != null)
					{
						RunOnUIThead(item.Done, canceled, exception);
					}
				}
				catch (Exception e)
				{
					Log.Info(e, "BackgroundThread.Run() exception in done function");
				}
			}
		}

		public void Enqueue(Action<CancellationToken> run, Action<bool, Exception> done)
		{
			EnsureStarted();
			lock (locker)
			{
				workerItems.Enqueue(new WorkerItem { Run = run, Done = done });
				Monitor.Pulse(locker);
			}
		}

		class WorkerItem
		{
			public Action<CancellationToken> Run { get; set; }
			public Action<bool, Exception> Done { get; set; }
		}

		private bool isRunning;

        public bool IsRunning
		{
			get
			{
				return isRunning;
			}
			set
			{
				if (isRunning == value)
				{
					return;
				}
				isRunning = value;
				NotifyPropertyChanged(() => IsRunning);
			}
		}
    }
}
