/*
 * Discovers mDNS (Bonjour) services and tells listeners through the parameterless Changed event,
 * after which they read ServiceList again. BonjourBase supplies empty defaults. SimulatorBonjour
 * polls NetClientLib every 500 ms, rebuilds its own dictionary and raises Changed only when a
 * string snapshot of it differs. Bonjour checks the local Bonjour service, offers to install or
 * start it, and then forwards the add, change and remove events of an IMDNSService. Callers call
 * Connect, read ServiceList after each Changed and call Disconnect when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MDNSServices;
using System.Windows;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Startup
{
    internal class BonjourBase
    {
        public event Action Changed;

        public virtual bool Connect() { return false; }
        public virtual void Disconnect() { }
        public virtual Dictionary<string, MDNSServiceItem> ServiceList
        {
            get { return new Dictionary<string, MDNSServiceItem>(); }
        }

        protected void LogEvent(string message)
        {
            Log.Info(message);
        }

        protected void RaiseChanged()
        {
            // Runs on the raising thread; for SimulatorBonjour that is a timer thread, so UI
            // handlers have to marshal themselves.
            if (Changed != null) Changed();
        }
    }

    internal class SimulatorBonjour : BonjourBase
    {
		System.Timers.Timer _pollTimer;

		public override bool Connect()
		{
			try
			{
				// Emptying the list makes the first poll after a reconnect report any service it
				// finds as a change.
				_list.Clear();

				if (_pollTimer != null)
				{
					StopTimer();
				}

				StartTimer();
				return true;
			}
			catch (Exception ex)
			{
				Log.Info(ex, ElteNo.Startup.Resources.BonjourException);
				System.Windows.MessageBox.Show(ElteNo.Startup.Resources.BonjourException + $": {ex}", ElteNo.Startup.Resources.BonjourService,
					MessageBoxButton.OK);
			}
			return false;
		}

		public override void Disconnect()
		{
			try
			{
				StopTimer();

				NetClientLib.NetClientManager.sGet().UpdateMDNSDiscovery(false);
			}
			catch (Exception ex)
			{
				Log.Info(ex, "Disconnecting from Bonjour failed");
			}
		}

		void StartTimer()
		{
			// Elapsed runs on thread-pool threads, which is why the list is locked.
			_pollTimer = new System.Timers.Timer(500);
			_pollTimer.Elapsed += _pollTimer_Tick;
			_pollTimer.Start();
			// Polls once right away so that ServiceList is filled when Connect returns.
			_pollTimer_Tick(null, null);
		}

		void StopTimer()
		{
			if (_pollTimer != null)
			{
				_pollTimer.Stop();
				_pollTimer = null;
			}

		}

		/// <summary>
		/// Flattens entries into key:FullName,HostName,TXT,Port. pieces so snapshots can be
		/// compared; addresses are left out, so a service whose IP alone changes raises no Changed.
		/// </summary>
		string getListString(Dictionary<string, MDNSServiceItem> list)
		{
			var listStr = "";
			foreach (var k in list.Keys)
			{
				listStr += k + ":";
				var it = list[k];
				listStr += it.FullName + "," + it.HostName + "," + Encoding.UTF8.GetString(it.TxtRecord) + "," + it.Port + ".";
			}

			return listStr;
		}

        void _pollTimer_Tick(object sender, EventArgs e)
        {
			// Held for the whole rebuild so that ServiceList never copies a half-built list and
			// overlapping ticks run one after another.
			lock (_list)
			{
				var oldList = getListString(_list);
				_list.Clear();

				var services = NetClientLib.NetClientManager.sGet().UpdateMDNSDiscovery(true);
				if (services != null)
				{
					foreach (var service in services)
					{
						var item = new MDNSServiceItem(service.fullName, service.hostName, 0, service.port, service.txtRecord);
						foreach (var ip in service.ipList)
						{
							// Parse throws on an address it cannot read, which ends the tick
							// before the snapshot comparison.
							item.AddOrUpdateAddress(new MDNSServiceItemLocation(System.Net.IPAddress.Parse(ip), null));
						}

						// A service reported without addresses stays out until a later poll lists
						// one; it then counts as a change.
						if (item.Addresses.Count == 0)
						{
							Log.Info("Skipping {0} because it there is no IP address yet", service.hostName);
						}
						else
						{
							// Keyed by full name, so a repeated name keeps the last entry.
							_list[service.fullName] = item;
						}
					}
				}

				var newList = getListString(_list);

				if (!newList.Equals(oldList))
				{
					RaiseChanged();
				}
			}
        }

		public override Dictionary<string, MDNSServiceItem> ServiceList
		{
			get
			{
				// Copies under the lock so callers can enumerate without holding it; the items
				// themselves are shared, not copied.
				var ret = new Dictionary<string, MDNSServiceItem>();
				lock (_list)
				{
					foreach (var k in _list.Keys)
					{
						ret[k] = _list[k];
					}
				}
				return ret;
			}
		}

		Dictionary<string, MDNSServiceItem> _list = new Dictionary<string, MDNSServiceItem>();

    }

    internal class Bonjour : BonjourBase
    {
		IMDNSService service;
		List<string> serviceNames;

        public Bonjour(List<string> serviceNames)
        {
            this.serviceNames = serviceNames;
        }

        public override bool Connect()
        {
            try
            {
                // Only the two problem states prompt the user. Declining, or installing, still
                // goes on to create the service, and only a failed start returns false.
                switch (HandleService.getStatus)
                {
                    case HandleService.ServiceStatus_t.Bonjour_NotInstalled:
                        if (System.Windows.MessageBox.Show(ElteNo.Startup.Resources.BonjourNotInstalled, ElteNo.Startup.Resources.BonjourService,
                            MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            HandleService.installService();
                        }
                        break;
                    case HandleService.ServiceStatus_t.Bonjour_Stopped:
                        if (System.Windows.MessageBox.Show(ElteNo.Startup.Resources.BonjourIsStopped, ElteNo.Startup.Resources.BonjourService,
							MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            var e = HandleService.startService();
                            if (e != null)
                            {
                                System.Windows.MessageBox.Show(ElteNo.Startup.Resources.BonjourFailedToStart + $": {e}", ElteNo.Startup.Resources.BonjourService,
                                    MessageBoxButton.OK);
                                return false;
                            }
                        }
                        break;
                }

                // Each event only raises Changed, so listeners read the current list again rather
                // than receive the item.
                service = MDNSServiceFactory.CreateService(serviceNames);
                service.LogEvent += LogEvent;
                service.AddedService += AddedService;    // delegate AddedService
                service.ChangedService += ChangedService; // delegate ChangedService
                service.RemovedService += RemovedService; // delegate RemovedService

                return true;
            }
            catch (Exception ex)
            {
                Log.Info(ex, ElteNo.Startup.Resources.BonjourException);
                System.Windows.MessageBox.Show(ElteNo.Startup.Resources.BonjourException + $": {ex}", ElteNo.Startup.Resources.BonjourService,
					MessageBoxButton.OK);
            }
            return false;
        }

        void RemovedService(object sender, string name)
        {
            RaiseChanged();
        }

        void ChangedService(object sender, MDNSServices.MDNSServiceArgs eventArgs)
        {
            RaiseChanged();
        }

        void AddedService(object sender, MDNSServiceArgs eventArgs)
        {
            RaiseChanged();
        }

        public override void Disconnect()
        {
            try
            {
                // The handlers are removed first so that no Changed is raised during teardown; the
                // service stays set, so ServiceList still reads from it.
                if (service != null)
                {
                    service.AddedService -= AddedService;    // delegate AddedService
                    service.ChangedService -= ChangedService; // delegate ChangedService
                    service.RemovedService -= RemovedService; // delegate RemovedService

                    service.Disconnect();
                }
            }
            catch (Exception ex)
            {
                Log.Info(ex, "Disconnecting from Bonjour failed");
            }
        }

        public override Dictionary<string, MDNSServiceItem> ServiceList
        {
            get
            {
                // Empty until Connect has created the service.
                if (service != null) return service.ServiceList;
                return new Dictionary<string, MDNSServiceItem>();
            }
        }
    }
}
