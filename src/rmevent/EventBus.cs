/*
 * Implements a single shared observer list. Watchers are registered with add, and notify calls
 * onEvent on each registered EventBase whose getKey matches the given type, in registration order.
 */
using SmartCastStudio.velvilix.commonutil;
using System;
using System.Collections.Generic;

namespace SmartCastStudio.velvilix.rmevent
{
    //观察者
    class EventBus
    {
        public enum EventType { HOME, BACK, RECENT, SETTING }//EventType enum is defined for what key to listen
        public static EventBus instance = new EventBus();//只占一个内存区域
        /// <summary>
        /// Holds plain objects, so entries that do not implement EventBase are kept but skipped by
        /// notify.
        /// </summary>
        List<Object> list = new List<object>();

        private EventBus()
        {
        }
        public void add(Object watcher)
        {
            LoggerUtils.Debug("add watcher:" + watcher);
            list.Add(watcher);
        }

        public void remove(Object watcher)
        {
            LoggerUtils.Debug("remove watcher:" + watcher);
            // Removes only the first matching occurrence, so an object added twice stays
            // registered once.
            list.Remove(watcher);
        }

        public void notify(EventType key)
        {
            LoggerUtils.Debug("notify key:" + key + ", watcher size:" + list.Count);
            foreach (Object data in list)
            {
                if (data is EventBase eventBase)
                {
                    if (eventBase.getKey() == key)
                    {
                        eventBase.onEvent();
                    }
                }
            }
        }
    }
}
