using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WELRINOR;
using Xunit;

public class TutorialTests : Play
{
    readonly List<KeyValuesUpdate> ui = new List<KeyValuesUpdate>();

    void Listen() => Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.UI, ui.Add);

    [Fact]
    public void SlidesStepToTheLastThenCloseAndFadeInTheHints()
    {
        Start();
        Listen();
        Run("open UINewPlayerAnim", "click Btn_BG");
        Assert.True(Shown("Slide_2") && Shown("Caption_2"));
        Assert.False(Shown("Caption_1"));
        Run("click Btn_BG");
        Assert.Contains("UINewPlayerAnim", Forms);
        Run("click Btn_BG");
        Assert.DoesNotContain("UINewPlayerAnim", Forms);
        Assert.Contains(ui, m => m.Key == "newPlayerAnim");
        Assert.Equal(1f, Get<Image>("Anim_1").color.a);
    }

    [Fact]
    public void SkipClosesAtOnce()
    {
        Start();
        Listen();
        Run("open UINewPlayerAnim", "click btn_Closed");
        Assert.DoesNotContain("UINewPlayerAnim", Forms);
        Assert.Empty(ui);
    }

    [Fact]
    public void BattleTutorialShowsItsRunOfPanelsThenCloses()
    {
        Start();
        Game.C_TempData.Battle.Pause = true;
        Run("open UIBattle_NewPlayer", "send UI ShowNewPlayer_0", "click Btn_BG", "click Btn_BG", "click Btn_BG");
        Assert.True(Shown("Panel_3"));
        Assert.False(Shown("Panel_2"));
        Run("send UI ShowNewPlayer_1");
        Assert.False(Shown("Panel_3"));
        Assert.True(Shown("Panel_4"));
        Run("click Btn_BG", "click Btn_BG");
        Assert.DoesNotContain("UIBattle_NewPlayer", Forms);
        Assert.False(Game.C_TempData.Battle.Pause);
    }

    [Theory]
    [InlineData("1234-5678", "SetSeed", 12345678UL)]
    [InlineData("", null, 0UL)]
    public void SeedIsSentWithoutDashesAndAnEmptyFieldSendsNothing(string typed, string key, ulong seed)
    {
        Start();
        Listen();
        Run("open UIInputPop", "type Input " + typed, "click Btn_OK");
        Assert.DoesNotContain("UIInputPop", Forms);
        Assert.Equal(key, ui.Count == 0 ? null : ui[0].Key);
        if (key != null) Assert.Equal(seed, ui[0].Values);
    }

    [Fact]
    public void CancelClearsTheSeed()
    {
        Start();
        Listen();
        Run("open UIInputPop", "click Btn_Rerturn");
        Assert.DoesNotContain("UIInputPop", Forms);
        Assert.Equal("ClearSeed", Assert.Single(ui).Key);
    }
}
