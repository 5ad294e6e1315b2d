/*
 * Steps the tutorial slides, the battle tutorial and the seed input pop-up through clicks, typed
 * text and UI messages, checking what shows and what is sent on the UI key. Stepping past the last
 * slide sends newPlayerAnim, while skipping sends nothing. The seed pop-up closes on OK whatever
 * was typed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WELRINOR;
using Xunit;

public class TutorialTests : Play
{
    [Fact]
    public void SlidesStepToTheLastThenCloseAndFadeInTheHints()
    {
        Start();
        Listen(Enum_EvenKey.UI);
        // Each background click moves on one slide: the first shows slide 2 and the third closes
        // the form.
        Run("open UINewPlayerAnim", "click Btn_BG");
        Assert.True(Shown("Slide_2") && Shown("Caption_2"));
        Assert.False(Shown("Caption_1"));
        Run("click Btn_BG");
        Assert.Contains("UINewPlayerAnim", Forms);
        Run("click Btn_BG");
        Assert.DoesNotContain("UINewPlayerAnim", Forms);
        Assert.Contains(Sent, m => m.Key == "newPlayerAnim");
        // After closing, the hint image is fully faded in.
        Assert.Equal(1f, Get<Image>("Anim_1").color.a);
        // Reopening starts again from the first slide.
        Run("open UINewPlayerAnim");
        Assert.True(Shown("Caption_1") && !Shown("Slide_3"));
        Run("click Btn_BG", "click Btn_BG", "click Btn_BG");
        Assert.DoesNotContain("UINewPlayerAnim", Forms);
        Assert.Equal(2, Sent.Count(m => m.Key == "newPlayerAnim"));
    }

    [Fact]
    public void SkipClosesAtOnce()
    {
        Start();
        Listen(Enum_EvenKey.UI);
        Run("open UINewPlayerAnim", "click btn_Closed");
        Assert.DoesNotContain("UINewPlayerAnim", Forms);
        Assert.Empty(Sent);
    }

    [Fact]
    public void BattleTutorialShowsItsRunOfPanelsThenCloses()
    {
        Start();
        // The battle tutorial is expected to lift this pause when it closes.
        Game.C_TempData.Battle.Pause = true;
        // Three clicks after the first message reach panel 3. The second message then jumps to
        // panel 4, and two more clicks close the form.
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
    [InlineData("12a4", null, 0UL)]
    public void SeedIsSentWithoutDashesAndAnEmptyOrWrongFieldSendsNothing(string typed, string key, ulong seed)
    {
        Start();
        Listen(Enum_EvenKey.UI);
        // Dashes are dropped, so 1234-5678 sends 12345678. An empty field, or one containing a
        // letter, closes with no message.
        Run("open UIInputPop", "type Input " + typed, "click Btn_OK");
        Assert.DoesNotContain("UIInputPop", Forms);
        Assert.Equal(key, Sent.Count == 0 ? null : Sent[0].Key);
        if (key != null) Assert.Equal(seed, Sent[0].Values);
    }

    [Fact]
    public void CancelClearsTheSeed()
    {
        Start();
        Listen(Enum_EvenKey.UI);
        // Cancel sends ClearSeed as its only message.
        Run("open UIInputPop", "click Btn_Rerturn");
        Assert.DoesNotContain("UIInputPop", Forms);
        Assert.Equal("ClearSeed", Assert.Single(Sent).Key);
    }
}
