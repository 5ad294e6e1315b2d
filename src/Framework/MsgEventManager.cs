using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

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
        /// Calls every listener of the key, in the order they were added, but for those of a form or item
        /// since destroyed; a listener added or removed meanwhile takes effect from the next message.
        /// </summary>
        public void SendMessage(Enum_EvenKey key, KeyValuesUpdate kv)
        {
            if (!listeners.ContainsKey(key)) return;
            foreach (Action<KeyValuesUpdate> handle in listeners[key].ToArray())
            {
                if (!Destroyed(handle.Target)) handle(kv);
            }
        }

        /// <summary>True when the listener belongs to an engine object that is destroyed: the object itself, or the one whose lambda captured it.</summary>
        static bool Destroyed(object target)
        {
            if (target is UnityEngine.Object owner) return owner == null;
            if (target == null || !target.GetType().IsDefined(typeof(CompilerGeneratedAttribute), false)) return false;
            return target.GetType().GetFields().Any(f => (f.Name == "<>4__this" || f.FieldType.IsDefined(typeof(CompilerGeneratedAttribute), false)) && Destroyed(f.GetValue(target)));
        }
    }
}
