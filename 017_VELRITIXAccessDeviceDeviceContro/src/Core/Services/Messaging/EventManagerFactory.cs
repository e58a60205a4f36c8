/*
 * Provides a process-wide publish/subscribe channel keyed by event-type strings.
 * EventManagerFactory's static constructor builds a single GlobalEventManager, which every
 * GetEventManager call returns. Handlers are kept per event type and guarded by a lock object
 * created for that type. FireEvent copies the handler list under the lock and calls the handlers
 * outside it, so a handler can add or remove subscriptions without disturbing the dispatch in
 * progress. GlobalEventArgs carries the event type plus a property bag that handlers share.
 * FireAsynchronizedEvent runs the same dispatch on a thread-pool thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Messaging
{
    /// <summary>
    /// Defines necessary data to pass to an event handler when receiving an event notification
    /// </summary>
    public class GlobalEventArgs : EventArgs
    {
        private string _eventType;
        private Hashtable _properties;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="s">tells what kind of event is associated with the argument</param>
        public GlobalEventArgs(string s)
        {
            _eventType = s;
            _properties = new Hashtable();
        }

        /// <summary>
        /// get or set properties for the event arguments
        /// </summary>
        /// <param name="name">property name</param>
        public object this[string name]
        {
            get
            {
                // A Hashtable returns null for a missing name rather than throwing, so readers
                // must handle null.
                return _properties[name];
            }
            set
            {
                _properties[name] = value;
            }
        }

        /// <summary>
        /// to get all properties
        /// </summary>
        public IDictionary GetProperties()
        {
            // Returns the live table, not a copy, so changes made through it are visible via the
            // indexer and to later handlers of the same event.
            return _properties;
        }

        /// <summary>
        /// Gets event type
        /// </summary>
        public string EventType { get => _eventType; set => _eventType = value; }
    }

    /// <summary>
    /// Manages the factory for concreting an EventManager
    /// </summary>
    public static class EventManagerFactory
    {
        static IEventManager _uniqueEventManager;
        static EventManagerFactory()
        {
            // A static constructor runs only once, so this check always passes and exactly one
            // manager is created.
            if (_uniqueEventManager == null)
            {
                _uniqueEventManager = new GlobalEventManager();
            }
        }

        /// <summary>
        /// Every caller receives the same manager, so all subscriptions and fires in the process
        /// meet here.
        /// </summary>
        public static IEventManager GetEventManager()
        {
            return _uniqueEventManager;
        }
    }

    /// <summary>
    /// Defines a event manager that provides basic event notification to register, and fire event. 
    /// </summary>
    class GlobalEventManager : IEventManager
    {
        /// <summary>
        /// Maps each event type to an ArrayList of handlers. An entry is created on the first
        /// AddHandler for that type and is kept even after its list empties.
        /// </summary>
        private readonly Hashtable handlerList = new Hashtable();
        /// <summary>
        /// Holds one lock object per event type, so work on different types does not block. Entries
        /// are never removed.
        /// </summary>
        private readonly Dictionary<string, object> keyList = new Dictionary<string, object>();
        /// <summary>
        /// Guards keyList alone, not the handler lists.
        /// </summary>
        private readonly object objectLock = new object();

        private static readonly ILogger<GlobalEventManager> logger = Logger.Create<GlobalEventManager>();

        /// <summary>
        /// Default constructor
        /// </summary>
        public GlobalEventManager()
        {
            // No implementation
        }

        /// <summary>
        /// Adds an event handler to a receipt list
        /// </summary>
        /// <param name="eventType">the event name</param>
        /// <param name="handler">the associated function target/</param>
        public void AddHandler(string eventType, GlobalEventHandler handler)
        {
            // Duplicates are allowed: adding the same handler twice makes it run twice per fire.
            lock (GetThreadLock(eventType))
            {
                ArrayList arrLst;
                if (handlerList.ContainsKey(eventType))
                {
                    arrLst = (ArrayList)handlerList[eventType];
                }
                else
                {
                    arrLst = new ArrayList();
                    handlerList[eventType] = arrLst;
                }
                arrLst.Add(handler);
            }
        }

        /// <summary>
        /// Removes an event handler from a receipt list
        /// </summary>
        /// <param name="eventType">the event name</param>
        /// <param name="handler">the associated function target</param>
        public void RemoveHandler(string eventType, GlobalEventHandler handler)
        {
            lock (GetThreadLock(eventType))
            {
                if (!handlerList.ContainsKey(eventType))
                {
                    return;
                }
                ArrayList arrLst = (ArrayList)handlerList[eventType];
                // Remove drops one occurrence, matched by delegate equality, so a handler added
                // twice needs two removals.
                if (arrLst.Contains(handler))
                {
                    arrLst.Remove(handler);
                }
            }
        }

        /// <summary>
        /// Gets thread lock
        /// </summary>
        /// <param name="name">the key</param>
        /// <returns>the lock</returns>
        private object GetThreadLock(string name)
        {
            // Two threads asking about a new type at the same time still receive the same lock
            // object.
            lock (objectLock)
            {
                if (!keyList.ContainsKey(name))
                {
                    keyList[name] = new object();
                }
                return keyList[name];
            }
        }

        /// <summary>
        /// Sends event to anyone who is receipt list
        /// </summary>
        /// <param name="eventType">the event name</param>
        /// <param name="sender">the event sender</param>
        /// <param name="e">the event arguments</param>
        public void FireEvent(string eventType, object sender, GlobalEventArgs e)
        {
            ArrayList list = null;
            lock (GetThreadLock(eventType))
            {
                if (!handlerList.ContainsKey(eventType))
                {
                    return;
                }
                // The snapshot lets handlers subscribe or unsubscribe during dispatch without
                // changing this round, and the lock is not held while handlers run.
                list = CopyArrayList((ArrayList)handlerList[eventType]);
            }
            foreach (GlobalEventHandler h in list)
            {
                try
                {
                    // Handlers run on the firing thread in the order they were added. They all
                    // receive the same e object, so a property set by one is seen by the next.
                    h(sender, e);
                }
                catch (Exception ex)
                {
                    // A failing handler is logged and the remaining handlers still run, so no
                    // handler exception reaches the caller.
                    logger.LogError("Error occurred while processing event {0} {1}", eventType, ex);
                }
            }
        }

        /// <summary>
        /// Make a copy of the receipt list
        /// </summary>
        /// <param name="arrLst">the source list</param>
        /// <returns>a new created list. A dynamic clone is created by cloning the source list</returns>
        private ArrayList CopyArrayList(ArrayList arrLst)
        {
            ArrayList newArXList = new ArrayList();
            foreach (GlobalEventHandler handler in arrLst)
            {
                newArXList.Add(handler);
            }
            return newArXList;
        }

        /// <summary>
        /// Sends event to anyone in receipt list asynchelonously
        /// </summary>
        /// <param name="eventType">the event name</param>
        /// <param name="sender">the event sender</param>
        /// <param name="e">the event arguments</param>
        public void FireAsynchronizedEvent(string eventType, object sender, GlobalEventArgs e)
        {
            Hashtable parameters = new Hashtable();
            parameters["eventType"] = eventType;
            parameters["sender"] = sender;
            parameters["eventArgs"] = e;
            // Returns immediately. The three values travel in a Hashtable, and the order in which
            // queued fires run relative to each other is not fixed.
            ThreadPool.QueueUserWorkItem(new WaitCallback(FireEventThreadRoutine), parameters);
        }

        /// <summary>
        /// This method is executed by event thread for FireAsynchronizedEvent
        /// </summary>
        /// <param name="obj">The parameter include the data for event invocation</param>
        public void FireEventThreadRoutine(object obj)
        {
            Hashtable parameters = (Hashtable)obj;
            // ToString is called on eventType, so it must not be null here, while sender may be
            // null.
            string eventType = parameters["eventType"].ToString();
            GlobalEventArgs e = (GlobalEventArgs)parameters["eventArgs"];
            FireEvent(eventType, parameters["sender"], e);
        }

        public void FireNotification(NotificationDetail ntf)
        {
            //No implementation
        }

        /// <summary>
        /// No implementation
        /// </summary>
        public void OnApplicationExit(object sender, EventArgs e)
        {
            // No implementation
        }
    }
}
