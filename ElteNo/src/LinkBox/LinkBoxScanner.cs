/*
 * Polls a COM manikin factory once a second, keeps a list of the manikin types it finds, and
 * raises ScannedManikinsChanged when that list changes. Scan starts a timer, and each tick queues
 * one pass onto the startup window dispatcher. Each pass either starts discovery when the scanner
 * is Idle or checks discovery progress, and when discovery finishes it reads the first manikin. If
 * the server check reports true, the list is cleared and the scanner returns to Idle. StopScanning
 * disables the timer and cancels and releases the COM objects, so the next pass creates a new
 * factory.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;


namespace LinkBox
{
	public class LinkBoxScanner
		{
			MANIKINCOM2Lib.ManikinFactory factory;
			MANIKINCOM2Lib.ZalrevelManikin manikin;
			System.Timers.Timer timer;
			int nrSearches;
			ScannerState state;
			private Action hb;
			public Func<bool> IsSimManBabyServerRunning;
			/// <summary>
			/// This flag is static, so all instances share it. It is set before a pass is queued
			/// and cleared when the pass ends, so ticks that arrive while a pass is pending return
			/// without queuing another.
			/// </summary>
			private static bool running;

			private bool IsServerRunning()
			{
				return IsSimManBabyServerRunning != null && IsSimManBabyServerRunning();
			}

			/// <summary>
			/// This value is passed to initAllKeepOpen. It starts at 1 and becomes 0 after a
			/// discovery finds no manikins.
			/// </summary>
			private int fastScan = 1;
			private string sManikinType = "";
			
			private List<string> manikinList = new List<string>();
			
			/// <summary>
			/// Returns a copy, so callers cannot change the scanner's list. Scan, by contrast,
			/// hands out the live list.
			/// </summary>
			public List<string> GetManikinList()
			{
				return new List<string>(manikinList);
			}

			private enum ScannerState
			{
				Idle = 0,
				Initializing,
				InitDone,
			}

			private void TickSecond(object sender, EventArgs e)
			{
                ObsaVex.Profiler.Report("LinkBoxScanner");
                // Without a dispatcher no pass can run, so the flag is cleared and a later tick
                // retries.
                if (Zalrevel.Startup.StartupLib.StartupWindowDispatcher == null)
                {
                    running = false;
                    return;
                }

				if (running)
				{
					return;
				}
				running = true;
                Zalrevel.Startup.StartupLib.StartupWindowDispatcher.BeginInvoke((Action)(() =>
					{
						if (IsServerRunning())
						{
							manikinList.Clear();
							if (hb != null)
							{
								hb();
							}
							running = false;
							state = ScannerState.Idle;
							return;
						}

						if (factory == null)
						{
							factory =
								(MANIKINCOM2Lib.ManikinFactory)
								Activator.CreateInstance(
									Type.GetTypeFromCLSID(new Guid("CF8EE005-75CF-42B4-ADA4-279E23C64971")));
							factory.AllowManikin("NONE");
							factory.AllowManikin("SIMBABY");
							factory.AllowManikin("SIMMAN");
						}
						// From Idle, Initialize moves the scanner to Initializing, and later
						// passes call Search. After discovery ends in InitDone, Search does
						// nothing until the state is reset.
						if (state == ScannerState.Idle)
						{
							Initialize();
						}
						else
						{
							try
							{
								Search();
							}
							catch (Exception)
							{
								// The pending initialisation was cancelled, so start over next tick.
								state = ScannerState.Idle;
							}
						}
						running = false;
					}));
			}


			public LinkBoxScanner()
			{
			}

			/// <summary>
			/// Starts or resumes the one-second timer. The returned live list stays empty until a
			/// pass finds a manikin, so callers learn of results through ScannedManikinsChanged.
			/// </summary>
			public List<string> Scan()
			{
			if (timer == null)
			{
				timer = new System.Timers.Timer();
				timer.Elapsed += TickSecond;
				timer.Interval = 1000;
				timer.Enabled = true;
			}
			else
			{
				timer.Enabled = true;
			}
				return manikinList;
			}

			public void StopScanning()
			{
				try
				{
					if (timer != null)
					{
						// Stop looking for new manikins
						timer.Enabled = false;
					}
					// Setting the state to Idle makes the first pass after the next Scan start
					// discovery again.
					state = ScannerState.Idle;

					// Forget manikins
					manikinList.Clear();

					// Stop scanning for manikins

					if (factory != null)
					{
						factory.CancelInitialisation();
						try
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(factory);
						}
						catch (Exception)
						{
						}
						factory = null;
					}
					if (manikin != null)
					{
						try
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(manikin);
						}
						catch (Exception)
						{
						}
						manikin = null;
					}
				}
				catch (Exception)
				{
				}
			}


			/// <summary>
			/// The state becomes Initializing only if both factory calls succeed. If either call
			/// throws, it stays Idle and the next pass retries.
			/// </summary>
			private void Initialize()
			{
				try
				{
					nrSearches = 0;

					state = ScannerState.Idle;

					// Set this to 1 to start SimMan and Simbaby when they are connected
					factory.SetMaxNumberOfManikins(1);
					factory.initAllKeepOpen(fastScan);

					// Change state to initializing
					state = ScannerState.Initializing;

					// To help avoid COM problems call this function so COM gets
					// a chance to do it stuff
					System.Threading.Thread.Sleep(100);
				}
				catch (Exception)
				{
				}
			}

			private void Search()
			{
				try
				{
					int numFound = 0;
					int nrFinished = 0;
					nrSearches++;
					if (state == ScannerState.Initializing)
					{
						factory.getProgress(ref numFound, ref nrFinished);

						// A count of -1 marks discovery as finished. Any other value leaves the
						// state unchanged so the next tick checks again.
						if (numFound == -1)
						{
							state = ScannerState.InitDone;
							// All manikins has been discovered, so we can verify if we got any connected.
							GetManikin();
						}
					}
				}
				catch (Exception e)
				{
					if (factory != null)
					{
						factory.CancelInitialisation();
					}
					// The wrapped exception reaches the catch in TickSecond, which resets the
					// state to Idle.
					throw new Exception("LinkBoxScanner.Search failed", e);
				}
			}

			/// <summary>
			/// Reads only the manikin at index 1. A non-empty type is added once and subscribers
			/// are notified. If no manikins are found, the scanner goes back to Idle, switches
			/// fastScan to 0, clears the list and notifies. In both cases the factory's
			/// initialisation is cancelled.
			/// </summary>
			private void GetManikin()
			{
				if (factory != null)
				{
					int numberOfManikins = factory.getNumberOfManikins();
					if (numberOfManikins > 0)
					{
						MANIKINCOM2Lib.ZalrevelManikin foundManikin = factory.getManikin(1);
						sManikinType = foundManikin.getType();
						if (sManikinType != "")
						{
							if (!manikinList.Contains(sManikinType))
							{
								manikinList.Add(sManikinType);
							}
							if (hb != null)
							{
								hb();
							}
						}
					}
					else
					{
						state = ScannerState.Idle;
						fastScan = 0;
						manikinList.Clear();
						if (hb != null)
						{
							hb();
						}
					}

					// Ask to stop scanning now
					factory.CancelInitialisation();
				}
			}

			public event Action ScannedManikinsChanged
			{
				add
				{
					Action original, newValue;
					// Lock-free subscribe: it combines the handler with a snapshot of hb and
					// retries if another thread replaced hb before CompareExchange stored the
					// result.
					do
					{
						original = hb;
						newValue = (Action)Delegate.Combine(original, value);
					} while (System.Threading.Interlocked.CompareExchange(ref hb, newValue, original) != original);
				}
				remove
				{
					Action original, newValue;
					do
					{
						original = hb;
						newValue = (Action)Delegate.Remove(original, value);
					} while (System.Threading.Interlocked.CompareExchange(ref hb, newValue, original) != original);
				}
			}
		}
}
