/*
 * Wraps an event record as an item a view can bind to. The constructor and Refresh copy each field
 * shown here from a ProbableEvent into this instance. The press count goes through Counter, so
 * each change raises PropertyChanged for any bound view. Refresh can be called again on the same
 * instance to take in newer data without replacing the object.
 */
using System.Windows;
using System.Windows.Controls;
using NetRpcLib;
using ElteNoPublic.Tools;

namespace ElteNo {
    public class CommonAction : ProbableEvent, System.ComponentModel.INotifyPropertyChanged {
        public int sortOrder;
        public string selectedCategory;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public CommonAction(ProbableEvent action) {
            Refresh(action);
        }

        /// <summary>
        /// Reads newAction's values at call time, so later changes to newAction show here only
        /// after another Refresh.
        /// </summary>
        public void Refresh(ProbableEvent newAction) {
            this.eventName      = newAction.eventName;
            this.abcCategory    = newAction.abcCategory;
            this.abcOrderId     = newAction.abcOrderId;
            this.one23Category  = newAction.one23Category;
            this.one23OrderId   = newAction.one23OrderId;
            this.userCategory   = newAction.userCategory;
            this.userOrderId    = newAction.userOrderId;
            this.docParam       = newAction.docParam;
            this.tag            = newAction.tag;
            this.route          = newAction.route;
            this.toggleEvent    = newAction.toggleEvent;
            this.autoEvent      = newAction.autoEvent;
            // Assigned through the property rather than the field, so a refresh also raises
            // PropertyChanged for Counter.
            Counter             = newAction.nrDone;
        }

        /// <summary>
        /// Count of pressed or activted
        /// </summary>
        public int Counter {
            get { return this.nrDone; }
            set {
                this.nrDone = value;
                this.OnPropertyChanged("Counter");
            }
        }

        protected void OnPropertyChanged(string name) {
            // Copying the delegate to a local first means the null check and the call use the same
            // value, even if a handler is removed in between.
            var handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
}
