/*
 * Starts the game with no save and with an older save, checking the first screen and what is
 * written to SavePlay. A missing save yields a fresh one with ten hero-experience entries and the
 * device id. An incomplete save gains empty lists and an id while keeping its values, and it is
 * written only once.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using WELRINOR;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void StartShowsTheLogOnScreenAndMakesTheSave()
    {
        Start();
        Assert.Equal(new[] { "UILogon" }, Forms);
        Assert.Equal((int)SceneEnum.Logon, Game.C_Scene.SceneId);
        Assert.Equal("Continue", Engine.FindActive("UILogon").transform.Find("btn_Return").GetComponent<Text>().text);
        var save = JObject.Parse(Read("SavePlay"));
        Assert.Equal(10, save["HeroExp"].Count());
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, (string)save["SysUId"]);
    }

    [Fact]
    public void OlderSaveIsRepairedAndSavedOnce()
    {
        Save("SavePlay", "{\"Apple\":2,\"HeroExp\":[0,5],\"UnLockCard\":[101],\"SysUId\":\"\"}");
        Start();
        // Exactly one log line mentions SavePlayData, so the repair is saved once.
        Assert.Equal(1, Log.Count(l => l.Contains("SavePlayData")));
        var save = JObject.Parse(Read("SavePlay"));
        foreach (var list in new[] { "UnLockPets", "UnLockTalent", "UnLockTeam", "UnLockDeck", "UnLockRankCard", "HeroShop" })
            Assert.Empty(save[list]);
        Assert.Equal(2, (int)save["Apple"]);
        Assert.Equal(new[] { 101 }, save["UnLockCard"].Select(t => (int)t));
        Assert.NotEqual("", (string)save["SysUId"]);

        Log.Clear();
        // Once repaired, a restart writes nothing.
        Start();
        Assert.DoesNotContain(Log, l => l.Contains("SavePlayData"));
    }
}
