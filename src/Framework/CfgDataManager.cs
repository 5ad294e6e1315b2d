/*
 * Reads the six config tables once, when the manager is constructed. Each table comes from a JSON
 * text asset under Resources/Cfg and becomes a dictionary from integer id to row.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace WELRINOR
{
    /// <summary>
    /// The config tables, each read from Cfg/&lt;Table&gt; and keyed by id.
    /// </summary>
    public class CfgDataManager
    {
        public Dictionary<int, Cfg_Setting> DataCfg_Setting = Load<Cfg_Setting>("Setting");
        public Dictionary<int, Cfg_Achieve> DataCfg_Achieve = Load<Cfg_Achieve>("Achieve");
        public Dictionary<int, Cfg_Hero> DataCfg_Hero = Load<Cfg_Hero>("Hero");
        public Dictionary<int, Cfg_Pets> DataCfg_Pets = Load<Cfg_Pets>("Pets");
        public Dictionary<int, Cfg_Card> DataCfg_Card = Load<Cfg_Card>("Card");
        public Dictionary<int, Cfg_Treasure> DataCfg_Treasure = Load<Cfg_Treasure>("Treasure");

        static Dictionary<int, T> Load<T>(string table)
        {
            // Json.NET turns the string keys of the JSON object into int keys. For example, a key
            // "3" is read as DataCfg_Card[3].
            return JsonConvert.DeserializeObject<Dictionary<int, T>>(Resources.Load<TextAsset>("Cfg/" + table).text);
        }
    }
}
