/*
 * Carries the airway device that IntubationManager found active when it raises its change event;
 * handlers may also reassign it.
 */
using System;

namespace ElteNo
{
    public class IntubationEventArgs : EventArgs
    {
        private Intubation intubationType;

        public IntubationEventArgs(Intubation intubation)
        {
            this.intubationType = intubation;
        }

        public Intubation IntubationType
        {
            get { return this.intubationType; }
            set { this.intubationType = value; }
        }
    }
}
