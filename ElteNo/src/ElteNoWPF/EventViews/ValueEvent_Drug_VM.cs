using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using NetClientLib;
using NetRpcLib;
using Zalrevel.ScenarioFileLib;

namespace ElteNoWPF.EventViews
{
    /// <summary>
    /// Gives a drug of the events view: the routes the simulator offers for it, the dose, and OK;
    /// StopAdmin instead stops the drug's running administration.
    /// </summary>
    public class ValueEvent_Drug_VM
    {
        public class Route_VM
        {
            public string Route { get; set; }
        }

        public ValueEvent_Drug_VM(ValueEventType drugEvent)
        {
            Drug = drugEvent.Id;
            Unit = drugEvent.Unit ?? "";
            DrugAdminInfo[] infos = NetClientManager.sGet().getDrugAdminInfo() ?? new DrugAdminInfo[0];
            Routes = infos.Where(i => i.drugDisplayName == Drug).Select(i => new Route_VM { Route = i.adminType.ToString() }).ToList();
            if (Routes.Count == 0)
                Routes.Add(new Route_VM { Route = "" });
            SelectedRoute = Routes[0];
        }

        public string Drug { get; }
        public string Unit { get; }
        public List<Route_VM> Routes { get; }
        public Route_VM SelectedRoute { get; set; }
        public double Dose { get; set; }

        /// <summary>The dialog is to stop the drug rather than give it.</summary>
        public bool StopAdmin { get; set; }

        public bool? Result { get; set; }
        public Func<bool> RequestClose { get; set; }

        public ICommand OkCommand
        {
            get { return new Zalrevel.Startup.RelayCommand(p => { Result = true; RequestClose?.Invoke(); }); }
        }

        /// <summary>Gives the drug at the simulator.</summary>
        public void RegisterEvent()
        {
            NetClientManager.sGet().drugEventOccurred(new UnifiedDrugAdministration
            {
                drugEvent = Drug,
                route = SelectedRoute.Route,
                isoDose = Dose,
                doseAndUnitAsRegistered = Dose + " " + Unit
            });
        }
    }
}
