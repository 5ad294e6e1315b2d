using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

namespace WELRINOR
{
    /// <summary>
    /// Sets texts from the text table Cfg/Text by id.
    /// </summary>
    public class LocalizationManager
    {
        readonly Dictionary<int, string> texts = JsonConvert.DeserializeObject<Dictionary<int, string>>(Resources.Load<TextAsset>("Cfg/Text").text);

        /// <summary>
        /// Sets the text of the id; a value fills its {0}, or is added after it when it has none.
        /// </summary>
        public void BulitText(Text text, int id, Color? color = null, string value = null)
        {
            string s = texts.TryGetValue(id, out string found) ? found : "#" + id;
            text.text = value == null ? s : s.Contains("{0}") ? s.Replace("{0}", value) : s + value;
            if (color != null) text.color = color.Value;
        }

        /// <summary>
        /// Every Text below whose text is a number takes that text id.
        /// </summary>
        public void AllBulitText(GameObject go)
        {
            foreach (Text text in go.GetComponentsInChildren<Text>(true))
            {
                if (int.TryParse(text.text, out int id)) BulitText(text, id);
            }
        }
    }
}
