/*
 * Describes one selectable startup profile, built from a file path and shown with a title, an icon
 * and a select command. Running SelectCommand raises SelectEvent with the profile. CompareTo
 * places profiles that have a SortOrder ahead of those that do not.
 */
using Lleap.Ui.Base.Tools;
using SapsCommonResources;
using System;
using System.IO;
using System.Runtime;
using System.Windows.Input;

namespace Zalrevel.Startup
{
    class Profile : IComparable<Profile>
    {
        private readonly string name;
        private readonly string fullName;
        private readonly string comment;
        private readonly string tip;
        /// <summary>
        /// -1 means no sort order is set; CompareTo puts every profile with another value ahead of
        /// the ones left at -1.
        /// </summary>
        public int SortOrder = -1;
        private readonly string title;

        public Profile(string name, string comment, string tip)
        {
            // Keeps only the file name, without folder or extension, so "profiles\Basic.xml" gives
            // "Basic"; fullName keeps the whole argument.
            this.name = Path.GetFileNameWithoutExtension(name);
            this.fullName = name;
            this.comment = comment;
            this.tip = tip;

            var internalname = this.name;
            // The translator is taken to return the key itself when it has no entry, and then the
            // bare name is shown: an unchanged "Profile_Basic" gives the title "Basic".
            this.title = Translator.gettextTranslate("Profile_" + internalname, false);
            if (this.title == "Profile_" + internalname)
            {
                this.title = internalname;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public string FullName
        {
            get
            {
                return this.fullName;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }
        }

        public string Tip
        {
            get
            {
                return this.tip;
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }
        }

        public System.Windows.Media.Imaging.BitmapImage ImageSource
        {
            get
            {
                return this.GetImageSource();
            }
        }

        /// <summary>
        /// Builds a new image on every read of ImageSource, from the same path relative to the
        /// application, so every profile shows the same icon.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage GetImageSource()
        {
            string icon = @"Resources\profile.png";

            System.Windows.Media.Imaging.BitmapImage src = new System.Windows.Media.Imaging.BitmapImage();
            src.BeginInit();
            src.UriSource = new Uri(icon, UriKind.Relative);
            src.EndInit();
            return src;
        }

        public event Action<Profile> SelectEvent;
        void Select()
        {
            if (this.SelectEvent != null)
            {
                this.SelectEvent(this);
            }
        }

        public ICommand SelectCommand
        {
            // A new command is created on every read, and it ignores its parameter.
            get { return new RelayCommand(o => Select()); }
        }

        /// <summary>
        /// Worked cases: 2 against -1 gives -1; -1 against 3 gives 1; 2 against 3 compares the two
        /// numbers; two profiles both left at -1 are ordered by FullName using string comparison.
        /// </summary>
        public int CompareTo(Profile other)
        {
            if (SortOrder != -1 && other.SortOrder == -1)
            {
                return -1;
            }
            else if (SortOrder == -1 && other.SortOrder != -1)
            {
                return 1;
            }
            else if (SortOrder != -1 && other.SortOrder != -1)
            {
                return SortOrder.CompareTo(other.SortOrder);
            }
            else
            {
                return FullName.CompareTo(other.FullName);
            }
        }
    }
}
