/*
 * Plays the end of a run through the shared Play harness: the revive choice after a lost battle,
 * the end screen with scores, experience and awards, the saved log record screen, and the area
 * award panel. Each test starts a session on its own save folder. It may listen on message keys so
 * that messages land in Sent. It then drives the forms with script lines such as open, click, send
 * and wait. Finally it checks texts, open forms, sent messages, saved files and the scene id.
 * Battle state is set straight on Game between script lines, before the form that reads it is
 * opened or clicked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using WELRINOR;
using Xunit;

public class EndTests : Play
{
    /// <summary>
    /// This is the hero data of entry 1 in the battle's player list. It is looked up on every use,
    /// so it always follows the session started last.
    /// </summary>
    static HeroUnderFireData Player => Game.C_TempData.Battle.List_Player[1].M_HeroUnderFireData;

    /// <summary>
    /// Puts the hero at 3 of 20 Hp, with the battle paused and ended, and opens the revive choice.
    /// The ad result decides whether a revive restores Hp to HpMax, giving 20, or leaves it at 3.
    /// UI and BattleEven are listened to before the form opens, so its messages are recorded.
    /// </summary>
    void Dying(bool adsFinish)
    {
        Start(adsFinish: adsFinish);
        Listen(Enum_EvenKey.UI, Enum_EvenKey.BattleEven);
        Player.Hp = 3;
        Player.HpMax = 20;
        Game.C_TempData.Battle.Pause = Game.C_TempData.Battle.GameEnd = true;
        Run("open UIGameEndSelet");
    }

    [Fact]
    public void WatchedAdRevivesThePlayerOnce()
    {
        Dying(adsFinish: true);
        // The bar and its text are attached before the click, so the test can check that the
        // revive also writes the new Hp, "20", into the bar.
        Player.HPBar = new GameObject("Bar").AddComponent<HpBar>();
        Player.HPBar.HpText = Player.HPBar.gameObject.AddComponent<Text>();
        Assert.True(Shown("Ads_Show"));
        Run("click Btn_Ads");
        Assert.Equal(20, Player.Hp);
        Assert.Equal("20", Player.HPBar.HpText.text);
        Assert.False(Game.C_TempData.Battle.Pause || Game.C_TempData.Battle.GameEnd);
        Assert.DoesNotContain("UIGameEndSelet", Forms);
        Assert.Contains(Sent, m => m.Key == "PaseShow");
        // Exactly one BattleEven message is expected. Its value is an EvenData carrying the BaseHP
        // event id with carp 1.
        var even = (EvenData)Assert.Single(Sent, m => m.Key == "BattleEven").Values;
        Assert.Equal(((int)Enum_BattleEven.BaseHP, 1), (even._EvenId, even._Carp));
        // Reopening the choice after a revive shows no ad button, so the ad revive is offered only
        // once.
        Run("open UIGameEndSelet");
        Assert.False(Shown("Btn_Ads"));
    }

    [Fact]
    public void SkippedAdGrantsNothing()
    {
        Dying(adsFinish: false);
        // With the ad not finished, Hp stays at 3, the choice stays open and the log gets an
        // AdsSkip line.
        Run("click Btn_Ads");
        Assert.Equal(3, Player.Hp);
        Assert.Contains("UIGameEndSelet", Forms);
        Assert.Contains("[log] AdsSkip", Log);
    }

    [Fact]
    public void OwnedAdRemovalRevivesWithoutAnAd()
    {
        Start();
        // Forcing Paid makes the purchase of product 8 succeed. The buy is made from the log-on
        // screen's ad-removal entry before any battle ends.
        IAPButton.Paid = true;
        Run("click Btn_ReADS", "click Btn_Buy_8", "click btn_Closed");
        Player.HpMax = 20;
        Run("open UIGameEndSelet");
        // Once ads are removed, the ad badge is hidden and the revive needs no ad. The log check
        // below shows that no ad was played.
        Assert.False(Shown("Ads_Show"));
        Run("click Btn_Ads");
        Assert.Equal(20, Player.Hp);
        Assert.DoesNotContain(Log, l => l.Contains("ad shown"));
    }

    [Fact]
    public void LoseAndReturn()
    {
        Dying(adsFinish: true);
        Run("click Btn_Lose");
        // Losing sends the message key Lose with the string "Lose" as its value. Return then
        // leaves only the log-on form open.
        Assert.Contains(Sent, m => m.Key == "Lose" && (string)m.Values == "Lose");
        Run("click Btn_Return");
        Assert.Equal(new[] { "UILogon" }, Forms);
    }

    [Theory]
    [InlineData("GameEndWin", "Victory", "Back to the area", SceneEnum.Main)]
    [InlineData("GameEndLoseIntoArea", "Defeat", "Back to the area", SceneEnum.Main)]
    [InlineData("GameEndWinUesSeed", "Victory", "Back to menu", SceneEnum.Logon)]
    [InlineData("GameEndLose", "Defeat", "Back to menu", SceneEnum.Logon)]
    public void EndTitleAndReturnFollowTheKind(string key, string title, string back, SceneEnum scene)
    {
        Start();
        // An empty score list is enough here, because only the title and the return button are
        // checked.
        Run("open UIGameEnd", "send UI " + key + " List<ScoreData> []");
        Assert.Equal((title, back), (Val("EndTile"), Val("Btn_Return")));
        Run("click Btn_Return");
        Assert.Equal((int)scene, Game.C_Scene.SceneId);
    }

    [Fact]
    public void ScoresExperienceCardAndTreasureAreShown()
    {
        Start();
        // Three score entries are sent, two of them with id 30001, and they come out as two rows.
        // The row values 24 and 28 give the ScoreSum of 52 checked below. OldExp 80 plus AddExp
        // 100 is expected to end as "81/150" at level 1.
        Run("open UIGameEnd", "send UI GameEndWin List<ScoreData> [{\"id\":30001,\"Count\":5},{\"id\":30002,\"Count\":7},{\"id\":30001,\"Count\":1}]",
            "send UI HeroExp ExpData {\"id\":1,\"OldExp\":80,\"AddExp\":100}", "send UI TreaLockAward int 2", "wait 2.9");
        // The treasure card is not shown at 2.9 seconds but is shown 0.2 seconds later, so its
        // delay falls in that window.
        Assert.False(Shown("AwardTreaPlane"));
        Run("wait 0.2");
        Assert.Equal("Moon amulet", Val("Trea/CardItem(Clone)/Name"));
        Run("click Btn_GoOn");
        var scores = Engine.FindActive("Scores").GetComponentsInChildren<Text>().Select(t => t.text);
        Assert.Equal(new[] { "Explorer II", "24", "Gold found（7）", "28" }, scores);
        // Only the first score row carries a touch tip, with id 602; the second row has no
        // TouchShowItem at all.
        Assert.Equal(new[] { 602 }, Engine.FindActive("Scores").transform.GetChild(0).GetComponent<TouchShowItem>().IdText);
        Assert.Null(Engine.FindActive("Scores").transform.GetChild(1).GetComponent<TouchShowItem>());
        Assert.Equal("52", Val("ScoreSum"));
        // After GoOn, the treasure panel and Return stay hidden until the card award has been
        // taken with Btn_Get.
        Assert.False(Shown("AwardTreaPlane") || Shown("Btn_Return"));
        Run("wait 0.5");
        Assert.Equal("Strike", Val("Card/CardItem(Clone)/Name"));
        Assert.Equal("1", Val("Level"));
        Run("click Btn_Get", "wait 2");
        Assert.Equal("81/150", Val("ExpVal"));
        Assert.True(Shown("Btn_Return"));
    }

    [Fact]
    public void TheLastLevelUpCardShowsOnce()
    {
        Start();
        // OldExp 400 plus AddExp 300 gives a level-up card. After one Btn_Get the award panel
        // closes for good and Return appears, so the last card is not offered again.
        Run("open UIGameEnd", "send UI GameEndLose List<ScoreData> []", "send UI HeroExp ExpData {\"id\":1,\"OldExp\":400,\"AddExp\":300}", "click Btn_GoOn", "wait 2");
        Assert.True(Shown("AwardPlane"));
        Run("click Btn_Get", "wait 2");
        Assert.False(Shown("AwardPlane"));
        Assert.True(Shown("Btn_Return"));
    }

    [Fact]
    public void LogShowOpensTheLastRecord()
    {
        // The save holds two records, and the screen shows the last one. Its two cards with
        // CardCfgId 105 merge into "Storm X2", and 106 shows as "Meteor". Treasure 2 shows as
        // "Moon amulet".
        Save("SaveLogs", "[{\"Logs\":[\"old\"]},{\"Dic_CardsNewDeskData\":{\"1\":{\"CardCfgId\":105},\"2\":{\"CardCfgId\":105},\"3\":{\"CardCfgId\":106}}," +
            "\"Dic_TreasureDeskData\":{\"2\":1},\"Logs\":[\"Fell in area 2\"]}]");
        Start();
        Run("open UIGameEnd", "click Btn_LogShow");
        Assert.False(Shown("Btn_LogShow"));
        Assert.Equal(new[] { "Storm X2", "Meteor" }, Engine.FindActive("Scroll/Cards").GetComponentsInChildren<Text>().Select(t => t.text));
        Assert.Equal("Moon amulet", Val("TreaText(Clone)"));
        Assert.Equal("Fell in area 2", Val("LogsRecord(Clone)"));
        // A LogData message replaces the shown record. Here the deck dictionary already holds
        // counts, so 101:2 shows as "Strike X2". The log lines are joined with a newline.
        Run("send UI LogData LogRecordData {\"Dic_CardsDeskData\":{\"101\":2,\"104\":1},\"Dic_TreasureDeskData\":{\"1\":2,\"4\":1},\"Logs\":[\"a\",\"b\"]}");
        Assert.Equal(new[] { "Strike X2", "Lance" }, Engine.FindActive("Scroll/Cards").GetComponentsInChildren<Text>().Select(t => t.text));
        Assert.Equal(new[] { "Iron ring X2", "Lucky coin" }, Engine.FindActive("Treas").GetComponentsInChildren<Text>().Select(t => t.text));
        Assert.Equal("a\nb", Val("LogsRecord(Clone)"));
        Run("click Btn_Ok");
        Assert.DoesNotContain("UILogsDataShow", Forms);
    }

    [Fact]
    public void AwardsAreTakenOrPassedAndThePanelClosesAtZero()
    {
        Start();
        Listen(Enum_EvenKey.MazeEvenCall, Enum_EvenKey.UI, Enum_EvenKey.MazeEven);
        // HP 10 with Double_HP shows "10X2". Gold_ADS 3 is shown as "1". Listening on MazeEvenCall
        // records the skill-closed message sent when the panel opens. The gold-R and pet-food
        // buttons stay hidden for this data.
        Run("open UIAward", "send UI AreaAward AreaAwardData {\"HP\":10,\"Double_HP\":true,\"Gold\":30,\"Gold_ADS\":3,\"Treasure\":[5],\"Cards\":[101,104],\"CardAddHp\":2}");
        Assert.Contains(Sent, m => m.Key == "MzSkillColsed");
        Assert.Equal(("10X2", "30", "1", "Dragon scale"), (Val("HpVal"), Val("GoldVal"), Val("Gold_ADSVal"), Val("TreasureName")));
        Assert.False(Shown("Btn_Gold_R") || Shown("Btn_PetFood"));
        Run("click Btn_Hp", "click Btn_PassGold", "click Btn_Gold_ADS", "click Btn_Cards", "send UI PassCards int 0");
        // Taking the doubled Hp sends key 3 with 20, and the ad gold sends key 20 with 3. Passing
        // the gold adds no message under the listened keys. Passing the cards after opening them
        // sends SeletCards and then CardAddHp with 2.
        Assert.Equal(new[] { "3:20", "20:3", "SeletCards:System.Collections.Generic.List`1[System.Int32]", "CardAddHp:2" },
            Sent.Where(m => m.Key is not ("MzSkillColsed" or "AreaAward" or "PassCards")).Select(m => m.Key + ":" + m.Values));
        Assert.False(Shown("Btn_Hp") || Shown("Btn_PassGold"));
        Run("click Btn_Treasure");
        // Taking the treasure sends key 12 with treasure id 5 and then ColsedTrea. With every
        // award taken or passed, the panel closes.
        Assert.Contains(Sent, m => m.Key == "12" && (int)m.Values == 5);
        Assert.Contains(Sent, m => m.Key == "ColsedTrea");
        Assert.DoesNotContain("UIAward", Forms);
    }

    [Fact]
    public void PassingTheCardsCountsOnce()
    {
        Start();
        // The data holds two awards, gold and one card list. Passing the cards must count as one
        // award, so taking the gold then closes the panel.
        Run("open UIAward", "send UI AreaAward AreaAwardData {\"Gold\":30,\"Cards\":[101]}", "click Btn_PassCards");
        Assert.True(Shown("Btn_Gold"));
        Run("click Btn_Gold");
        Assert.DoesNotContain("UIAward", Forms);
    }

    [Theory]
    [InlineData(-1, 1, "5", 25)]
    [InlineData(0, 600, "40", 600)]
    public void FullHealAndLargeAdGoldTakeTheirOwnKeys(int hp, int goldAds, string key, int value)
    {
        Start();
        Listen(Enum_EvenKey.MazeEvenCall);
        Run("open UIAward", "send UI AreaAward AreaAwardData {\"HP\":" + hp + ",\"Gold_ADS\":" + goldAds + "}",
            hp != 0 ? "click Btn_Hp" : "click Btn_Gold_ADS");
        Assert.Equal((key, value), (Sent[0].Key, (int)Sent[0].Values));
    }

    [Fact]
    public void GoOnSavesAndEntersTheMaze()
    {
        Start();
        Run("open UIAward", "click Btn_GoOn");
        // GoOn writes all five save files before the Maze scene is loaded.
        Assert.True(new[] { "SaveMaze", "SaveDesk", "SaveHero", "SaveTrea", "SavePlay" }.All(Saved));
        Assert.Equal((int)SceneEnum.Maze, Game.C_Scene.SceneId);
    }
}
