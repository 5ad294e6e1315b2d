/*
 * Checks the maze overlay and its card forms, on a maze reached by continuing from fixed saves.
 * The saves set the hero, a three-card deck, two treasure entries, a pet and a maze skill. Tests
 * then send UI messages, wait on queued effects, and open the deck and card-upgrade forms,
 * checking texts, sliders, readiness marks, sent keys and the deck dictionary.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WELRINOR;
using Xunit;

public class MazeTests : Play
{
    /// <summary>
    /// Writes a hero at 30/40 Hp with 55 gold, pet cooldown 2 and skill 2. The deck holds cards
    /// 101, 104 (blessed with 105) and 106, and treasures 1 and 4 are held twice and once.
    /// Listening starts only after Continue, so the setup messages are not recorded.
    /// </summary>
    void EnterMaze(int mapId = 1, int skillCoolDown = 5)
    {
        Save("SaveCity", "{}");
        Save("SaveMaze", "{\"MapId\":" + mapId + "}");
        Save("SaveHero", "{\"m_HeroId\":1,\"m_HeroHp\":30,\"m_HeroHpMax\":40,\"m_HeroGold\":55,\"m_GameHeroLevel\":2,\"m_HeroTalent_Point\":1,\"m_BaseCard\":101," +
            "\"m_PetId\":1,\"m_PetLevel\":2,\"m_PetCoolDown\":2,\"m_MzSkill_Id\":2,\"m_MzSkill_CoolDown\":" + skillCoolDown + ",\"m_HeroBatleAtt\":{\"Attack\":3,\"Defend\":2,\"Power\":1,\"Defence_Magic\":4}}");
        Save("SaveDesk", "{\"1\":{\"CardId\":1,\"CardCfgId\":101},\"2\":{\"CardId\":2,\"CardCfgId\":104,\"Bless\":105},\"3\":{\"CardId\":3,\"CardCfgId\":106,\"Frist\":1}}");
        Save("SaveTrea", "{\"1\":2,\"4\":1}");
        Start();
        Run("click btn_Return");
        Listen(Enum_EvenKey.MazeEvenCall, Enum_EvenKey.UI);
    }

    /// <summary>
    /// Lists the names of the card items currently shown under Cards, in hierarchy order.
    /// </summary>
    static string[] Cards => Engine.FindActive("Cards").GetComponentsInChildren<CardItem>().Select(c => c.Name.text).ToArray();

    [Fact]
    public void OverlayShowsTheHeroSave()
    {
        EnterMaze();
        Assert.Equal(new[] { "Nameless", "30/40", "3", "4", "55", "Maze order" },
            new[] { Val("btn_Name"), Val("HPVal"), Val("Att_1_Val"), Val("Att_4_Val"), Val("GoldVal"), Val("MzSkName") });
        Assert.Equal(0.5f, Get<Slider>("PetCoolDown").value);
        Assert.False(Shown("PetReady"));
        Assert.True(Shown("MzSkReady") && Shown("MzTalentReady"));
        Assert.False(Get<TouchShowItem>("btn_MazeSkShow").enabled);
    }

    [Fact]
    public void OnTheRankMapTheGoldShownIsGoldR()
    {
        // On map 4 the gold shown is Gold_R, which is 0, not the hero's 55.
        EnterMaze(mapId: 4);
        Assert.Equal("0", Val("GoldVal"));
    }

    [Fact]
    public void QueuedEffectsShowLastFirstEveryThreeTenths()
    {
        EnterMaze();
        // The card and then the treasure are queued, and the treasure shows first after 0.3
        // seconds. The card follows 0.3 seconds later.
        Run("send UI CardAward CardData {\"CardCfgId\":104}", "send UI TreaAward int 4", "wait 0.3");
        Assert.Equal("Lucky coin", Val("TreaAward(Clone)/Name"));
        Assert.False(Shown("CardAward(Clone)"));
        Run("wait 0.3");
        Assert.Equal("Lance", Val("CardAward(Clone)/CardItem(Clone)/Name"));
        Game.C_PlayerData.Hero.heroSaveData.m_HeroGold = 60;
        Run("send UI GoldUpData int 5", "wait 0.3");
        Assert.True(Shown("Award(Clone)"));
        // The gold award shows at once, but the value stays 55 until the 1.2-second wait, when it
        // reads the 60 now in the save. The Hp update shows 12/40 without waiting.
        Assert.Equal("55", Val("GoldVal"));
        Run("wait 1.2");
        Assert.Equal("60", Val("GoldVal"));
        Game.C_PlayerData.Hero.heroSaveData.m_HeroHp = 12;
        Run("send UI HpUpData int 0", "send Achieve AchieveShow int 1");
        Assert.Equal("12/40", Val("HPVal"));
        Assert.Equal("Three wins", Val("AchieveShow(Clone)/Name"));
    }

    [Fact]
    public void BlessShowsBothCardsThenAwardsTheCard()
    {
        EnterMaze();
        Run("send UI CardBlessShow CardData {\"CardCfgId\":104,\"Bless\":105}");
        // Both the base card 104 and its blessing 105 are shown. After 2.1 seconds the card 104 is
        // awarded.
        Assert.Equal(new[] { "Storm", "Lance" }, Game.C_UI.OpenForms.First().gameObject.GetComponentsInChildren<CardItem>().Select(c => c.Name.text));
        Run("wait 2.1");
        Assert.Equal("Lance", Val("CardAward(Clone)/CardItem(Clone)/Name"));
    }

    [Fact]
    public void SkillRunsOnlyWhenOpenAndCooledDownThenRestarts()
    {
        EnterMaze();
        // While the skill is closed, clicking hides its ready mark and sends nothing. Once it is
        // open, a click sends key 97 with 4, zeroes the saved cooldown and fills the slider. A
        // second click right after sends nothing.
        Run("send MazeEven MzSkillColsed int 0", "click btn_MazeSkShow");
        Assert.False(Shown("MzSkReady"));
        Assert.DoesNotContain(Sent, c => c.Key == "97");
        Run("send MazeEven MzSkillOpen int 0", "click btn_MazeSkShow");
        Assert.Contains(Sent, c => c.Key == "97" && (int)c.Values == 4);
        Assert.Equal(0, Game.C_PlayerData.Hero.heroSaveData.m_MzSkill_CoolDown);
        Assert.Equal(1f, Get<Slider>("MzSkCoolDown").value);
        Sent.Clear();
        Run("click btn_MazeSkShow");
        Assert.Empty(Sent);
    }

    [Fact]
    public void OutsideTheMazeTalentsAndSkillAreIdle()
    {
        Start();
        // Without a maze save, the talent and skill buttons open no form and show no ready mark.
        Run("open UIMaze_UI", "click btn_MazeTalent", "click btn_MazeSkShow");
        Assert.False(Shown("MzTalentReady") || Shown("MzSkReady"));
        Assert.DoesNotContain(Log, l => l.Contains("UIMaze_Talent") || l.Contains("UISeletCards"));
    }

    [Fact]
    public void ReturnGoesBackToTheLogOnScreen()
    {
        EnterMaze();
        Run("click btn_Return");
        Assert.Equal((int)SceneEnum.Logon, Game.C_Scene.SceneId);
        Assert.Equal(new[] { "UILogon" }, Forms);
    }

    [Fact]
    public void DeskTabsListCardsTreasuresPetAndBaseCard()
    {
        EnterMaze();
        // The tabs list the deck cards by name. Treasures appear with counts, so ring 1 shows
        // "X2". The pet tab shows the pet and the base tab shows card 101. Clicking a listed card
        // opens the upgrade form.
        Run("click btn_Desk");
        Assert.Equal(new[] { "Strike", "Lance", "Meteor" }, Cards);
        Run("click Btn_TreaDesk");
        Assert.Equal(new[] { "Iron ring", "Lucky coin" }, Cards);
        Assert.Equal("X2", Val("CardItem(Clone)/Num"));
        Run("click Btn_PetDesk");
        Assert.Equal(new[] { "Owl" }, Cards);
        Run("click Btn_BaseDesk");
        Assert.Equal(new[] { "Strike" }, Cards);
        Run("click CardItem(Clone)");
        Assert.Contains("UIMaze_CardUp", Forms);
        Run("click Btn_Closed", "click Btn_Ok");
        Assert.DoesNotContain("UICardDesk", Forms);
    }

    [Theory]
    [InlineData("CardUpShow", "71", "Upgrade")]
    [InlineData("CardRemoveShow", "72", "Remove")]
    [InlineData("CardChangeShow", "73", "Change")]
    [InlineData("CardCopyShow", "74", "Copy")]
    [InlineData("CardFristShow", "75", "Set priority 1")]
    public void EachCardUpModeSendsItsKey(string show, string key, string button)
    {
        EnterMaze();
        Run("open UIMaze_CardUp", "send CardUpShow " + show + " CardData {\"CardId\":2,\"CardCfgId\":104,\"Frist\":1}");
        Assert.Equal(button, Val("Btn_OK"));
        Run("click Btn_OK");
        var sent = Assert.Single(Sent, c => c.Key == key);
        Assert.Equal(104, ((CardData)sent.Values).CardCfgId);
        Assert.Equal(key == "71", Sent.Any(c => c.Key == "CardUpFinish"));
        Assert.DoesNotContain("UIMaze_CardUp", Forms);
    }

    [Fact]
    public void PreviewsLeaveTheDeckCardAsItIs()
    {
        EnterMaze();
        // Showing upgrade, shop, upgrade and first-priority previews without pressing OK leaves
        // deck card 2 at 104 with Frist 0.
        Run("open UIMaze_CardUp", "send CardUpShow CardUpShow CardData {\"CardId\":2}", "send CardUpShow CardRankShopShow CardData {\"CardCfgId\":106}",
            "send CardUpShow CardUpShow CardData {\"CardId\":2}", "send CardUpShow CardFristShow CardData {\"CardId\":2,\"CardCfgId\":104,\"Frist\":1}");
        var card = Game.C_PlayerData.Desk.Dic_CardsDeskData[2];
        Assert.Equal((104, 0), (card.CardCfgId, card.Frist));
    }

    [Fact]
    public void ViewOnlyPreviewHidesOkAndUnknownCardsThrow()
    {
        EnterMaze();
        // CardId 0 makes the preview view-only. CfgId 4 shows the "Lucky coin" item. An unknown
        // CardId, here 9, is logged as an error instead of failing the test.
        Run("open UIMaze_CardUp", "send CardUpShow CardNormalShow CardData {\"CardId\":0,\"CardCfgId\":4}");
        Assert.False(Shown("Btn_OK"));
        Assert.Equal(new[] { "Lucky coin" }, Cards);
        Run("send CardUpShow CardRemoveShow CardData {\"CardId\":9}");
        Assert.Contains("error: KeyNotFoundException: The given key '9' was not present in the dictionary.", Log);
    }
}
