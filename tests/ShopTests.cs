/*
 * Opens the hero shop, the rank-card shop and the treasure desk from the log-on screen, then
 * checks purchases, gold checks, saved data and listed rows. Rows reads the card items of the most
 * recently opened form and marks each one whose lock is active. IAPButton.Paid decides whether a
 * hero purchase succeeds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using WELRINOR;
using Xunit;

public class ShopTests : Play
{
    /// <summary>
    /// Recomputed on each read, so after a click it reflects the rows currently built.
    /// </summary>
    static string[] Rows => Game.C_UI.OpenForms.Last().gameObject.GetComponentsInChildren<CardItem>()
        .Select(c => c.Name.text + (c.Lock.gameObject.activeSelf ? " locked" : "")).ToArray();

    [Fact]
    public void HeroShopRefusesUnpaidAndShowsTheFailureForTwoSeconds()
    {
        Start();
        Listen(Enum_EvenKey.HeroShop);
        // An unpaid buy still sends BuyHero but marks nothing owned and stores nothing.
        Run("click Btn_ReADS", "click Btn_Buy_1");
        Assert.Contains(Sent, m => m.Key == "BuyHero");
        Assert.False(Shown("Mask") || Shown("Filish_1"));
        Assert.True(Shown("Btn_Buy_1/Pire"));
        Assert.Equal("Purchase failed", Val("TextShow(Clone)"));
        Assert.Empty(PlaySave.HeroShop);
        // The failure text lasts two seconds, so waiting 2.1 hides it.
        Run("wait 2.1");
        Assert.False(Shown("TextShow(Clone)"));
        Run("click btn_Closed");
        Assert.DoesNotContain("UIHeroShop", Forms);
    }

    [Fact]
    public void PaidHeroIsStoredOnceAndShownOwned()
    {
        Start();
        IAPButton.Paid = true;
        // Clicking buy twice still stores the hero once, in the form Tools.idToSave gives.
        Run("click Btn_ReADS", "click Btn_Buy_1", "click Btn_Buy_1");
        Assert.Equal(new[] { Tools.idToSave(1) }, PlaySave.HeroShop);
        Assert.Contains(Tools.idToSave(1).ToString(), Read("SavePlay"));
        Assert.True(Shown("Filish_1") && Shown("Btn_Buy_0/Pire"));
        Assert.False(Shown("Filish_0") || Shown("Btn_Buy_1/Pire") || Get<Image>("Btn_Buy_1").enabled);
        Assert.Equal("Purchase complete", Val("TextShow(Clone)"));
    }

    [Fact]
    public void RankShopSellsLockedCardsForGoldRAndSavesTheBuy()
    {
        Start();
        PlaySave.Gold_R = 149;
        // With 105 already owned the shop lists only two cards. Buying the first takes 149 down to
        // 119, saves that at once and records 104 among the rank cards.
        PlaySave.UnLockCard.Add(105);
        Run("click Btn_CardRank");
        Assert.Equal(new[] { "Lance", "Meteor" }, Rows);
        Assert.Equal("149", Val("GoldVal"));
        Run("click CardItem(Clone)", "click Btn_OK");
        Assert.DoesNotContain("UIMaze_CardUp", Forms);
        Assert.Equal(new[] { "Meteor" }, Rows);
        Assert.Equal("119", Val("GoldVal"));
        Assert.Contains("\"Gold_R\": 119", Read("SavePlay"));
        Assert.Equal(new[] { 104 }, PlaySave.UnLockRankCard);
        // With 119 left, the remaining card offers no OK button.
        Run("click CardItem(Clone)");
        Assert.False(Shown("Btn_OK"));
        // Closing the shop and confirming the next form returns to the log-on screen alone.
        Run("click Btn_Closed", "click Btn_Ok");
        Assert.Equal(new[] { "UILogon" }, Forms);
    }

    [Fact]
    public void ShortGoldIsCheckedAgainOnConfirm()
    {
        Start();
        // 30 covers the price when the card is chosen, but dropping to 29 before OK makes the
        // confirm fail. The form stays open and no card is unlocked.
        PlaySave.Gold_R = 30;
        Run("click Btn_CardRank", "click CardItem(Clone)");
        PlaySave.Gold_R = 29;
        Run("click Btn_OK");
        Assert.Contains("UIMaze_CardUp", Forms);
        Assert.Empty(PlaySave.UnLockCard);
    }

    [Fact]
    public void TreasureDeskFiltersByClassAndClearsOldRows()
    {
        Start();
        PlaySave.UnLockTrea.Add(3);
        Run("click btn_Treasure");
        Assert.Equal(new[] { "Old map", "Iron ring", "Moon amulet locked" }, Rows);
        // Switching class replaces the rows instead of appending to them, and class 4 lists none.
        Run("click Btn_Class2");
        Assert.Equal(new[] { "Lucky coin", "Dragon scale locked" }, Rows);
        Run("click Btn_Class4");
        Assert.Empty(Rows);
        Run("click Btn_ClassOther", "click Btn_Ok");
        Assert.DoesNotContain("UIAllTreaDesk", Forms);
    }

    [Theory]
    [InlineData(0, new int[0], false)]
    [InlineData(5, new int[0], true)]
    [InlineData(5, new[] { 104, 105, 106 }, false)]
    public void RankBadgeFollowsTheSave(int goldR, int[] unlocked, bool badge)
    {
        Start();
        PlaySave.Gold_R = goldR;
        PlaySave.UnLockCard.AddRange(unlocked);
        Run("send UI UpdataApple int 0");
        Assert.Equal(badge, Shown("Rank_M"));
    }
}
