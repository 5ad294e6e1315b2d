/*
 * Provides the common base for the game tests. Each instance gets a fresh temporary save folder, a
 * Session over it and lists that collect log lines and sent messages. Helpers write and read save
 * files, run script lines, and look up shown objects, texts and open forms through the static
 * Engine and Game. Those statics are shared, so the tests run one at a time. Dispose resets the
 * static purchase flag and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using WELRINOR;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the game through the player's own session, on a save folder of its own.</summary>
public abstract class Play : IDisposable
{
    protected readonly string Dir = Directory.CreateTempSubdirectory("welrinor").FullName;
    protected readonly List<string> Log = new List<string>();
    protected Session S;

    /// <summary>
    /// Each call replaces the session on the same folder, so a second Start reloads whatever the
    /// first one saved. Log lines from every session go to one list.
    /// </summary>
    protected Session Start(int mode = 0, string platform = "LinuxPlayer", bool adsFinish = true) =>
        S = new Session(Dir, mode, platform, adsFinish, Log.Add);

    protected void Run(params string[] lines)
    {
        foreach (var line in lines) S.Run(line);
    }

    protected void Save(string key, string json) => File.WriteAllText(Path.Combine(Dir, key + ".json"), json);
    protected bool Saved(string key) => File.Exists(Path.Combine(Dir, key + ".json"));
    protected string Read(string key) => File.ReadAllText(Path.Combine(Dir, key + ".json"));

    protected static bool Shown(string name) => Engine.FindActive(name) != null;
    protected static T Get<T>(string name) => Engine.FindActive(name).GetComponent<T>();
    protected static string[] Forms => Game.C_UI.OpenForms.Select(f => f.gameObject.name).ToArray();
    protected static PlaySaveData PlaySave => Game.C_PlayerData.Play.playSaveData;
    protected static string Val(string name) => Get<Text>(name).text;

    /// <summary>The messages sent under the keys listened to.</summary>
    protected readonly List<KeyValuesUpdate> Sent = new List<KeyValuesUpdate>();

    protected void Listen(params Enum_EvenKey[] keys)
    {
        // Each listened key appends its messages to Sent, in the order they are sent.
        foreach (var key in keys) Game.C_MsgEvent.AddMsgListener(key, Sent.Add);
    }

    public void Dispose()
    {
        // Paid is static, so it is cleared here; otherwise a purchase in one test would be owned
        // in the next.
        IAPButton.Paid = false;
        Directory.Delete(Dir, true);
    }
}
