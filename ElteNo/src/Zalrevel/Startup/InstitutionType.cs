/*
 * Wraps one institution search result for display in a selectable list: ToString joins name, state
 * and country, and SelectCommand raises SelectEvent with the item itself so a listener can react
 * to the choice.
 */
using System;
using System.Windows.Input;
using ElteNoPublic.Tools;
using HSTM.OS.API;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Class just used in the context of SimManager for finding institutions.
    /// </summary>
    public class InstitutionType
    {
        public string InstitutionName { get; set; }
        public string OrganizationID { get; set; }
        public string Country { get; set; }
        public string State { get; set; }

        public object Institution_obj;
        public override string ToString()
        {
            return InstitutionName + ", " + State + ", " + Country;
        }

        public event Action<InstitutionType> SelectEvent;

        private void Select()
        {
            if (SelectEvent != null)
            {
                SelectEvent(this);
            }
        }

        public ICommand SelectCommand
        {
            // Each read builds a new RelayCommand. Select does nothing when no handler is attached
            // to SelectEvent.
            get { return new RelayCommand(o => Select()); }
        }
    }
}
