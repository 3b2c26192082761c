/*
 * One selectable manikin model in the virtual simulator step. Its name, type, comment and tip are
 * fixed at construction, and its icon is looked up from the type on each read. SelectCommand
 * raises SelectEvent with this instance, and the double-click command runs an empty method.
 * CompareTo puts entries with a SortOrder before those without one, ordering the first group by
 * SortOrder and the second by Name.
 */
using System;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using ObsaVex;

namespace Zalrevel.Startup
{
    class VirtualSimulator : IComparable<VirtualSimulator>
    {
        private string name;
        private readonly ManikinNameEnum manikinType;
        private string comment;
        private string tip;
        /// <summary>
        /// -1 means no recent position; the view model sets the value from the recent list before
        /// sorting.
        /// </summary>
        public int SortOrder = -1;

        public VirtualSimulator(string name, ManikinNameEnum manikinType, string comment, string tip)
        {
            this.name = name;
            this.manikinType = manikinType;
            this.comment = comment;
            this.tip = tip;
        }

        public string Name
        {
            get { return name; }
        }

        public string Comment
        {
            get { return comment; }
        }

        public ManikinNameEnum ManikinType
        {
            get { return manikinType; }
        }

        public string Tip
        {
            get { return tip; }
        }

        public BitmapImage ImageSource
        {
            // Uses the same lookup and arguments as the startup header picture.
            get { return Simulator.GetImageSourceByManikinType(ManikinType, true, false);}
        }

        public event Action<VirtualSimulator> SelectEvent;
        private void Select()
        {
            if (SelectEvent != null)
            {
               SelectEvent.Invoke(this);
            }
        }

        public ICommand SelectCommand
        {
            // A new command is returned on each read; it has no predicate, so it can always
            // execute.
            get { return new RelayCommand(o => Select()); }
        }

        private void SelectDblClick()
        {
        }

        public ICommand SelectCommandDblClick
        {
            get { return new RelayCommand(o => SelectDblClick()); }
        }

        #region IComparable<VirtualSimulator> Members

        /// <summary>
        /// Example: SortOrder 0 against -1 gives -1, -1 against 3 gives 1, 0 against 3 compares the
        /// numbers, and -1 against -1 compares Name; other must not be null.
        /// </summary>
        public int CompareTo(VirtualSimulator other)
        {
            if (SortOrder != -1 && other.SortOrder == -1)
            {
                return -1;
            }
            if (SortOrder == -1 && other.SortOrder != -1)
            {
                return 1;
            }
            if (SortOrder != -1 && other.SortOrder != -1)
            {
                return SortOrder.CompareTo(other.SortOrder);
            }
            return Name.CompareTo(other.Name);
        }

        #endregion
    }
}
