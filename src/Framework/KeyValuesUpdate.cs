/*
 * Message payload for MsgEventManager: a string key and any object value.
 */
namespace WELRINOR
{
    public class KeyValuesUpdate
    {
        public string Key;
        public object Values;

        public KeyValuesUpdate(string key, object values)
        {
            Key = key;
            Values = values;
        }
    }
}
