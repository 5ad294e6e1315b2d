using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace WELRINOR
{
    /// <summary>
    /// Saves are JSON files named by key under Application.persistentDataPath.
    /// </summary>
    public static class Tools
    {
        static string SavePath(string key)
        {
            return Path.Combine(Application.persistentDataPath, key + ".json");
        }

        public static bool ExistPersistentData(string key)
        {
            return File.Exists(SavePath(key));
        }

        public static string LoadPersistentData(string key)
        {
            return File.ReadAllText(SavePath(key));
        }

        /// <summary>
        /// The stored record of the key, or a new one when there is none.
        /// </summary>
        public static T LoadPersistentData<T>(string key) where T : new()
        {
            return ExistPersistentData(key) ? JsonConvert.DeserializeObject<T>(LoadPersistentData(key)) : new T();
        }

        public static void SavePersistentData<T>(string key, T data)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(SavePath(key), JsonConvert.SerializeObject(data, Formatting.Indented));
        }

        public static void DestroyPersistentData(string key)
        {
            File.Delete(SavePath(key));
        }

        /// <summary>
        /// The form in which a bought hero id is stored in HeroShop: tied to this save's SysUId, so an id
        /// copied from another save does not count.
        /// </summary>
        public static int idToSave(int id)
        {
            uint hash = 2166136261;
            foreach (char c in Game.C_PlayerData.Play.playSaveData.SysUId + "#" + id)
            {
                hash = (hash ^ c) * 16777619;
            }
            return (int)(hash & 0x7fffffff);
        }

        /// <summary>
        /// True only when the purchase of this hero id is stored in HeroShop.
        /// </summary>
        public static bool TryHeroSaveid(int id)
        {
            return Game.C_PlayerData.Play.playSaveData.HeroShop.Contains(idToSave(id));
        }
    }
}
