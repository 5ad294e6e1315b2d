/*
 * Checks the log-on screen. This covers which entries the launch mode and the save show, where
 * Continue leads for each maze save, how Exit behaves in the editor and on a phone, the forms that
 * have no view, and the new-player hint fade. Several tests write save files, start a session, and
 * then start again to see the screen rebuilt from those files.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WELRINOR;
using Xunit;

public class LogonTests : Play
{
    [Theory]
    [InlineData(0, true, true)]
    [InlineData(1, false, false)]
    [InlineData(2, true, false)]
    [InlineData(3, false, true)]
    public void ExitAndAdsEntryFollowTheMode(int mode, bool exit, bool ads)
    {
        Start(mode);
        Assert.Equal(exit, Shown("btn_Exit"));
        Assert.Equal(ads, Shown("Btn_ReADS"));
    }

    [Fact]
    public void AdRemovalPurchaseHidesTheAdsEntry()
    {
        Start();
        // Product 8 is recorded in the hero shop, the save is written, and a second Start reads it
        // back. After SysUId changes, the same entry no longer counts as owned.
        PlaySave.HeroShop.Add(Tools.idToSave(8));
        Game.C_PlayerData.Play.SavePlayData();
        Start();
        Assert.False(Shown("Btn_ReADS"));
        PlaySave.SysUId = "another device";
        Assert.False(Tools.TryHeroSaveid(8));
    }

    [Fact]
    public void BadgesFollowTheSave()
    {
        Start();
        Assert.False(Shown("Apple"));
        Assert.False(Shown("Rank_M"));
        // With Apple 2 and Gold_R 5, an UpdataApple message shows both badges. Unlocking talent 99
        // and cards 104 to 106 hides both again.
        PlaySave.Apple = 2;
        PlaySave.Gold_R = 5;
        Run("send UI UpdataApple int 0");
        Assert.True(Shown("Apple"));
        Assert.True(Shown("Rank_M"));
        PlaySave.UnLockTalent.Add(99);
        PlaySave.UnLockCard.AddRange(new[] { 104, 105, 106 });
        Run("send UI UpdataApple int 0");
        Assert.False(Shown("Apple"));
        Assert.False(Shown("Rank_M"));
    }

    [Fact]
    public void ContinueIsHiddenUntilACityIsStarted()
    {
        Start();
        Assert.False(Shown("btn_Return"));
        Save("SaveCity", "{}");
        Start();
        Assert.True(Shown("btn_Return"));
    }

    [Fact]
    public void ContinueGoesWhereTheMazeSaveSays()
    {
        // With a city but no maze save, Continue loads the City scene with no form open. A maze
        // save with team 0 loads the Maze with its overlay, and team 2 loads Main.
        Save("SaveCity", "{}");
        Start();
        Run("click btn_Return");
        Assert.Equal((int)SceneEnum.City, Game.C_Scene.SceneId);
        Assert.Empty(Forms);

        Save("SaveMaze", "{\"MapId\":1,\"NowIntoTeam\":0}");
        Start();
        Run("click btn_Return");
        Assert.Equal((int)SceneEnum.Maze, Game.C_Scene.SceneId);
        Assert.Equal(1, Game.C_PlayerData.Maze.mazeMapData.MapId);
        Assert.Contains("UIMaze_UI", Forms);

        Save("SaveMaze", "{\"MapId\":1,\"NowIntoTeam\":2}");
        Start();
        Run("click btn_Return");
        Assert.Equal((int)SceneEnum.Main, Game.C_Scene.SceneId);
    }

    [Fact]
    public void FormsOutsideThisCodeAreLoggedAndTheScreenStays()
    {
        Start();
        Run("click Btn_Talent", "click btn_Setting");
        // Forms with no view only write a log line, and the log-on form stays the only one open.
        Assert.Contains(Log, l => l.Contains("UISetTalent has no view"));
        Assert.Contains(Log, l => l.Contains("UISetting has no view"));
        Assert.Equal(new[] { "UILogon" }, Forms);
    }

    [Fact]
    public void ExitInTheEditorResetsSettingsAndDeletesSaves()
    {
        Save("SaveSet", "{\"PLayerName\":\"Ann\",\"Nation\":1}");
        Save("SaveMaze", "{\"MapId\":1}");
        Save("SaveCity", "{}");
        Start(platform: "WindowsEditor");
        Assert.Equal("Ann", Game.C_SetData.PLayerName);
        // In the editor, Exit neither ends the session nor keeps the player name. Every save file
        // except SaveSet is deleted.
        Run("click btn_Exit");
        Assert.False(S.Ended);
        Assert.Equal("", Game.C_SetData.PLayerName);
        Assert.Equal(new[] { "SaveSet.json" }, Directory.GetFiles(Dir).Select(Path.GetFileName));
    }

    [Fact]
    public void ExitOnAPhoneQuits()
    {
        Start(platform: "Android");
        Run("click btn_Exit");
        Assert.True(S.Ended);
    }

    [Fact]
    public void NewPlayerAnimFadesInTheHints()
    {
        Start();
        // Anim_1 starts fully transparent. The newPlayerAnim message enables Anim_2's alpha tween
        // and makes Anim_1 opaque.
        Assert.Equal(0f, Get<Image>("Anim_1").color.a);
        Run("send UI newPlayerAnim int 0");
        Assert.True(Get<TweenAlpha>("Anim_2").enabled);
        Assert.Equal(1f, Get<Image>("Anim_1").color.a);
    }
}
