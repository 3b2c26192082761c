/*
 * Holds a configuration response as an Id plus a list of selectable values. Each value shows its
 * name as its tooltip and offers a command that raises SelectEvent with that name and its nullable
 * isAedChoice flag.
 */
using Lleap.Ui.Base.Tools;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Zalrevel.Startup
{
    class ConfigurationValueViewModel
    {
        private bool? isAedChoice = null;
        private string name = null;
        private string tip = null;

        public ConfigurationValueViewModel(String name, bool? isAedChoice)
        {
            this.isAedChoice = isAedChoice;
            this.name = name;
            tip = name;
        }

        public string Name { get { return name; } }
        public string Tip { get { return tip; } }

        /// <summary>
        /// A listener receives the value's name and isAedChoice; if nothing is subscribed, Select
        /// does nothing.
        /// </summary>
        public event Action<string, bool?> SelectEvent;

        void Select()
        {
            if (SelectEvent != null)
            {
                SelectEvent(Name, isAedChoice);
            }
        }

        public ICommand SelectCommand
        {
            // A new RelayCommand is built on every read of this property, and its parameter is
            // ignored.
            get { return new RelayCommand(o => Select()); }
        }
    }

    class ConfigurationResponseViewModel
    {
        public string Id = null;
        public List<ConfigurationValueViewModel> ValidValues = new List<ConfigurationValueViewModel>();
    }
}
