using System;
using System.Collections.Generic;

namespace WELRINOR
{
    public class MsgEventManager
    {
        readonly Dictionary<Enum_EvenKey, List<Action<KeyValuesUpdate>>> listeners = new Dictionary<Enum_EvenKey, List<Action<KeyValuesUpdate>>>();

        public void AddMsgListener(Enum_EvenKey key, Action<KeyValuesUpdate> handle)
        {
            if (!listeners.ContainsKey(key)) listeners[key] = new List<Action<KeyValuesUpdate>>();
            listeners[key].Add(handle);
        }

        public void RemoveMsgListener(Enum_EvenKey key, Action<KeyValuesUpdate> handle)
        {
            if (listeners.ContainsKey(key)) listeners[key].Remove(handle);
        }

        /// <summary>
        /// Calls every listener of the key, in the order they were added; a listener added or removed
        /// meanwhile takes effect from the next message.
        /// </summary>
        public void SendMessage(Enum_EvenKey key, KeyValuesUpdate kv)
        {
            if (!listeners.ContainsKey(key)) return;
            foreach (Action<KeyValuesUpdate> handle in listeners[key].ToArray()) handle(kv);
        }
    }
}
