using System;
using System.Linq.Expressions;

namespace InstructorApplication
{
    /// <summary>
    /// A checkable menu entry with fixed text and an opaque data object. Setting IsChecked to a new
    /// value notifies bindings and then calls the command with this item.
    /// </summary>
    class StringMenuItem : PropertyChangedBase
    {
        private string text;
        private bool isChecked;
        private object data;
        private Action<StringMenuItem> command;

        public string Text
        {
            get { return this.text; }
        }

        public bool IsChecked
        {
            get { return this.isChecked; }
            set
            {
                // Setting the same value again raises no notification and does not run the
                // command.
                if (this.isChecked == value) { return; }

                this.isChecked = value;
                base.NotifyPropertyChanged(() => IsChecked);
                // The command runs after bindings are notified. The initial value given to the
                // constructor never runs it.
                this.command(this);
            }
        }

        public object Data
        {
            get { return this.data; }
        }

        public StringMenuItem(string text, bool isChecked, object data, Action<StringMenuItem> command)
        {
            // Text is checked before the command, so a null or empty text throws even when the
            // command is also null.
            if (String.IsNullOrEmpty(text)) { throw new ArgumentException("text"); }
            this.text = text;

            this.isChecked = isChecked;
            this.data = data;

            if (command == null) { throw new ArgumentException("command"); }
            this.command = command;
        }
    }
}
