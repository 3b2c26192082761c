/*
 * Routes published values to subscribed handlers by the exact type argument used at the call,
 * through one static table guarded by a single lock. Subscribe wraps each handler so only a weak
 * reference to its target object is kept, plus the method to call. Publish invokes every handler
 * registered for that type in subscription order and prunes those whose target has been
 * garbage-collected.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ObsaVex {

    /// <summary>
    /// Static Messenger to allow objects to subscribe to it and it allows one object to send message to another Objects
    /// [e.g.]
    /// Subscribe:  Messenger.Subscribe<T>(msg =>
    ///             {
    ///              //BusinessLogic
    ///             });
    ///  
    /// Publish: Messenger.Publish<T>(data) 
    ///
    ///
    /// </summary>
    public static class Messenger {
        static readonly object locker = new object();
        /// <summary>
        /// Keyed by typeof(T) from the generic argument, so a message published as a derived type
        /// does not reach subscribers of its base type.
        /// </summary>
        static Dictionary<Type, List<IMessageAction>> actions = new Dictionary<Type, List<IMessageAction>>();

        public static void Subscribe<T>(Action<T> action) {
            lock (locker) {
                Type t = typeof(T);
                MessageAction<T> ma = new MessageAction<T>(action);
                List<IMessageAction> list;
                if (!actions.TryGetValue(typeof(T), out list)) {
                    list = new List<IMessageAction>();
                    actions.Add(t, list);
                }
                list.Add(ma);
            }
        }

        public static bool Publish<T>(T data) {
            lock (locker) {
                List<IMessageAction> actionList;
                if (!actions.TryGetValue(typeof(T), out actionList)) {
                    return false;
                }
                // Dead handlers are gathered here and removed after the loop, because removing
                // from actionList while enumerating it would throw.
                List<IMessageAction> deadActions = null;
                foreach (IMessageAction action in actionList) {
                    if (action.Invoke(data)) {
                        continue;
                    }
                    if (deadActions == null) {
                        deadActions = new List<IMessageAction>();
                    }
                    deadActions.Add(action);
                }

                if (deadActions != null) {
                    foreach (IMessageAction action in deadActions) {
                        actionList.Remove(action);
                    }
                    // Dropping the emptied list makes the next Publish of this type return false.
                    if (actionList.Count == 0) {
                        actions.Remove(typeof(T));
                    }
                }
                return true;
            }
        }

        private interface IMessageAction {
            bool Invoke(object data);
        }

        private class MessageAction<T> : IMessageAction {

            private WeakReference target;
            private MethodInfo method;

            public MessageAction(Action<T> action) {
                target = new WeakReference(action.Target);
                method = action.Method;
            }

            public bool Invoke(object data) {
                // A collected target reports not alive, telling Publish to prune this entry.
                if (!target.IsAlive) {
                    return false;
                }

                method.Invoke(target.Target, new object[] { data });
                return true;

            }
        }
    }

}
