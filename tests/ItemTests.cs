/*
 * Checks single UI items and small data helpers. Most tests load one prefab from Resources with
 * Item, call its show method or send it messages, then read its texts, sprites, colour, visibility
 * or sent messages. The tip tests reach the item through the log-on and battle scenes instead. The
 * last two tests call the battle tile helpers and the card copy directly, without any UI.
 */
using UnityEngine;
using UnityEngine.UI;
using WELRINOR;
using Xunit;

public class ItemTests : Play
{
    /// <summary>
    /// Starts a fresh session and listens on the given keys before the prefab is created, so
    /// messages the item sends right away are recorded. It then runs one empty script line before
    /// handing back the component.
    /// </summary>
    T Item<T>(string prefab, params Enum_EvenKey[] listen)
    {
        Start();
        Listen(listen);
        var item = Object.Instantiate(Resources.Load<GameObject>("UIPrefab/" + prefab)).GetComponent<T>();
        Run("");
        return item;
    }

    /// <summary>
    /// Packs the row's inputs into fixed fields: the hero goes in wincount, the level in cards[1],
    /// the treasure count as the length of an empty array, and the card list as the custom JSON
    /// string.
    /// </summary>
    static PlayerRankData Row(int nation, int hero, int level, int treasures, string custom) => new PlayerRankData
    {
        uname = "Ann", score = 120, nation = nation, wincount = hero, cards = new[] { 0, level }, treasure = new int[treasures], custom = custom,
    };

    [Fact]
    public void RankRowShowsTheEntryAndFightSendsItsRank()
    {
        var row = Item<RankPlayerItem>("RankPlayerItem", Enum_EvenKey.Rank);
        row.C_ShowRankPlayerItem(Row(1, 1, 3, 4, "{\"1\":{\"CardCfgId\":101},\"2\":{\"CardCfgId\":104}}"), 2, false, true);
        // The custom JSON holds two cards, so Cards shows "2". Four treasures show "4". The rank
        // argument 2 is shown and is also what Fight later sends.
        Assert.Equal(new[] { "2", "Ann", "120", "Level 3", "4", "2" }, new[] { row.Rank.text, row.Name.text, row.Score.text, row.Level.text, row.Treasure.text, row.Cards.text });
        Assert.Equal(("Nation_1", "Hero_1"), (row.Nation.sprite.name, row.HeroId.sprite.name));
        Run("click Fight");
        Assert.Equal(("Fight", 2), (Sent[0].Key, (int)Sent[0].Values));
    }

    [Theory]
    [InlineData(0, "Novice")]
    [InlineData(9, "Endless 2")]
    public void RankRowOwnOrUnknownHeroHasNoFightAndMissingIconsStayBlank(int level, string shown)
    {
        var row = Item<RankPlayerItem>("RankPlayerItem");
        row.C_ShowRankPlayerItem(Row(7, 5, level, 40, ""), 1, level == 0, true);
        Assert.Equal((shown, "30", "0"), (row.Level.text, row.Treasure.text, row.Cards.text));
        Assert.Null(row.Nation.sprite);
        Assert.Null(row.HeroId.sprite);
        Assert.False(Shown("Fight"));
        // The own-row flag is passed true only for level 0. That row alone is tinted blue and,
        // like the other row, offers no Fight button.
        Assert.Equal(level == 0, row.GetComponent<Image>().color.Equals(Color.blue));
    }

    [Fact]
    public void TreasureIconCountsOnItsKeyAndClosesOnItsId()
    {
        var trea = Item<TreaShowItem>("TreaShowItem");
        // The item shows sprite Treasure_2 and starts its count at "0".
        trea.C_ShowTreaItem(2, 3, 2);
        Assert.Equal(("Treasure_2", "0"), (trea.CardImgae.sprite.name, trea.Num.text));
        // A string message under key 4 sets the count to "5". TreaClose with 1 leaves the item,
        // while TreaClose with 2 below removes it within a second.
        Run("send TreaShow 4 string \"5\"", "send TreaShow TreaClose int 1");
        Assert.Equal("5", trea.Num.text);
        Assert.True(Shown("TreaShowItem(Clone)"));
        Run("send TreaShow TreaClose int 2", "wait 1");
        Assert.False(Shown("TreaShowItem(Clone)"));
    }

    [Fact]
    public void AwardedTreasureScalesInThenGoes()
    {
        var trea = Item<TreaShowItem>("TreaShowItem");
        trea.C_ShowTreaItem(1, 1, 1);
        // As an award, with arguments 1,1,1, the item hides its count. A later count message
        // leaves the text empty, and the item is gone after two seconds.
        Assert.False(Shown("TreaShowItem(Clone)/Num"));
        Run("send TreaShow 1 string \"3\"", "wait 2");
        Assert.Equal("", trea.Num.text);
        Assert.False(Shown("TreaShowItem(Clone)"));
    }

    [Fact]
    public void TipOpensOnEnterAndClosesOnExit()
    {
        Save("SaveCity", "{}");
        Save("SaveMaze", "{\"MapId\":1}");
        Start();
        Listen(Enum_EvenKey.TouchNotile);
        // Continuing into the maze gives the skill button a tip. Entering it opens UITouchNotile
        // and sends the single id 163, and exiting closes the tip.
        Run("click btn_Return", "enter btn_MazeSkShow");
        Assert.Contains("UITouchNotile", Forms);
        Assert.Equal(new[] { 163 }, (int[])Assert.Single(Sent, m => m.Key == "TouchNotileShow").Values);
        Run("exit btn_MazeSkShow");
        Assert.DoesNotContain("UITouchNotile", Forms);
    }

    [Theory]
    [InlineData(false, false)]
    [InlineData(true, true)]
    public void DestroyingAnOpenTipClosesItInARunningBattle(bool gameEnd, bool stays)
    {
        Start();
        Game.C_Scene.LoadScene(SceneEnum.Battle);
        Game.C_TempData.Battle.GameEnd = gameEnd;
        var tip = new GameObject("Tip").AddComponent<TouchShowItem>();
        Run("enter Tip");
        Object.Destroy(tip.gameObject);
        Run("");
        Assert.Equal(stays, System.Array.IndexOf(Forms, "UITouchNotile") >= 0);
    }

    [Theory]
    [InlineData(1, 1, "UesPetCard")]
    [InlineData(2, 1, "UesTalent_PetCard")]
    [InlineData(1, 2, null)]
    public void PetCardClickSendsByMode(int mode, int carp, string key)
    {
        var pet = Item<PetCard>("PetCard", Enum_EvenKey.Player);
        pet.PetMode = mode;
        pet.Carp = carp;
        Run("click PetCard(Clone)");
        Assert.Equal(key, Sent.Count == 0 ? null : Sent[0].Key);
    }

    [Fact]
    public void UsedPetHidesOnlyTheCardOfItsModeAndCarp()
    {
        var pet = Item<PetCard>("PetCard");
        // Neither the talent message nor a used pet with carp 2 matches this card. Only UesPet
        // with 1 hides it.
        Run("send UICard Talent_UesPet int 1", "send UICard UesPet int 2");
        Assert.True(pet.gameObject.activeSelf);
        Run("send UICard UesPet int 1");
        Assert.False(pet.gameObject.activeSelf);
    }

    [Fact]
    public void BattleTilesMapToPositionsAndBack()
    {
        // The point (0.42, 0, 1.4) maps to tile (4, 3), which maps back to (0.4, 1.5). Jump(10, 5)
        // gives 4.5.
        var tile = BattleHelp.TransformToTile(new Vector3(0.42f, 0, 1.4f));
        Assert.Equal((4, 3), (tile._x, tile._z));
        var pos = BattleHelp.TileToTransform(tile);
        Assert.Equal((0.4f, 1.5f), (pos.x, pos.z));
        Assert.Equal(4.5f, BattleHelp.Jump(10, 5));
    }

    [Fact]
    public void CardCopyKeepsOrReplacesItsCarp()
    {
        var card = new BattleCardIniData { UId = 7, CfgId = 104, Carp = 2, Frist = 1, Bless = 105, AddHp = 3, Trigger = true, pos = new Vector3(1, 0, 2) };
        // The copy is a new object with every listed field equal. Passing a number replaces only
        // the Carp, here with 5.
        var same = card.CpoyData();
        Assert.NotSame(card, same);
        Assert.Equal((7, 104, 2, 1, 105, 3, true, 2f), (same.UId, same.CfgId, same.Carp, same.Frist, same.Bless, same.AddHp, same.Trigger, same.pos.z));
        Assert.Equal(5, card.CpoyData(5).Carp);
    }
}
