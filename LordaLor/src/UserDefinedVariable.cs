/*
 * Base for typed user defined variables: it caches the name, type, string value and subscription
 * flag and routes changes through the owning UserDefinedVariableContainer. Calls marked as coming
 * from the server write the cache and raise the change events. Local value changes are only sent
 * to the server, and the cache changes once the container applies the server's update; local
 * subscription changes are sent too, and only unsubscribing also updates the cache at once.
 * Subclasses parse StringValue into their own Value and raise their ValueChanged from
 * RaiseValueChanged.
 */
using System;
using System.ComponentModel;
using NetClientLib;

namespace LordaLor
{
    internal abstract class UserDefinedVariable : IUserDefinedVariable
    {
        protected UserDefinedVariableContainer manager;
        private string name;
        private string stringValue;
        private UserDefinedVariableTypeEnum type;
        private bool isSubscribed;

        /// <summary>
        /// Invoked after each cached change of either the string value or the subscription flag,
        /// after the matching property event.
        /// </summary>
        internal abstract void RaiseValueChanged();

        public UserDefinedVariable(UserDefinedVariableContainer manager, string name, UserDefinedVariableTypeEnum type, string stringValue, bool isSubscribed)
        {
            this.name = name;
            this.type = type;
            this.manager = manager;
            this.stringValue = stringValue;
            this.isSubscribed = isSubscribed;

            // NOTE: we DO NOT subscribe as default
        }


        public string Name { get { return name; } }

        public string StringValue
        {
            get
            {
                return stringValue;
            }
        }
        public event PropertyChangedEventHandler StringValueChanged;
        internal void SetStringValue(string stringValue, bool changedByServer = false)
        {
            // An equal value returns at once, with no server call and no events, even when the
            // server reports it.
            if (this.stringValue == stringValue)
            {
                return;
            }
            if (changedByServer)
            {
                // set without letting server know of this change:
                this.stringValue = stringValue;
                if (this.StringValueChanged != null)
                {
                    // StringValueChanged fires before the subclass ValueChanged, so handlers of
                    // the typed event see the new string already cached.
                    this.StringValueChanged(this, new PropertyChangedEventArgs("StringValue"));
                }
                RaiseValueChanged();
            }
            else
            {
                // let server know of user defined variable change:
                manager.SetStringValueOnServer(this, stringValue);
                // send event which will update our cached value when we are subscribed (NOT AS DEFAULT)
            }
        }

        public UserDefinedVariableTypeEnum Type
        {
            get
            {
                return type;
            }
        }

        public bool IsSubscribed
        {
            get
            {
                return isSubscribed;
            }
            set
            {
                SetIsSubscribed(value);
            }
        }
        public event PropertyChangedEventHandler IsSubscribedChanged;
        /// <summary>
        /// Subscribing locally only asks the server and waits for its update to set the flag, while
        /// unsubscribing locally asks the server and clears the flag immediately.
        /// </summary>
        internal void SetIsSubscribed(bool isSubscribed, bool changedByServer = false)
        {
            if (this.isSubscribed == isSubscribed)
            {
                return;
            }
            if (!changedByServer)
            {
                manager.SetIsSubscribedOnServer(this, isSubscribed);
            }
            // Server changes and local unsubscribes both update the cache and raise
            // IsSubscribedChanged followed by ValueChanged.
            if (changedByServer || !isSubscribed)
            {
                this.isSubscribed = isSubscribed;
                if (this.IsSubscribedChanged != null)
                {
                    this.IsSubscribedChanged(this, new PropertyChangedEventArgs("IsSubscribed"));
                }
                RaiseValueChanged();
            }
        }
    }
}
