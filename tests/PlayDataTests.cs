/*
 * Drives the player-data object through achievement, team, hero-experience, card and game-level
 * updates, then checks the saved lists, the counters and the event messages each call produces.
 * Every test first runs Begin, which starts the game, sets the hero save's auto-seed flag and
 * listens on the Achieve, SetTalent and UI keys so that sent messages collect in Sent. PlaySave
 * then shows the resulting save.
 */
using WELRINOR;
using Xunit;

public class PlayDataTests : Play
{
    /// <summary>
    /// Re-read from Game on every use, so it follows whatever the game holds after the restart in
    /// the first test.
    /// </summary>
    static PlayData P => Game.C_PlayerData.Play;

    void Begin(bool autoSeed = true)
    {
        Start();
        // Set after Start, so the test without an auto seed has the flag off before any
        // achievement call.
        Game.C_PlayerData.Hero.heroSaveData.m_AutoIniSeed = autoSeed;
        Listen(Enum_EvenKey.Achieve, Enum_EvenKey.SetTalent, Enum_EvenKey.UI);
    }

    [Fact]
    public void AchievementsUnlockOnceAtTheirValueAndSurviveARestart()
    {
        Begin();
        // Values 2 for achievement 1 and 4 for achievement 2 unlock nothing, and both unlock only
        // at 3. The later 9 for achievement 1 adds no second entry and no message.
        P.TryAchieve(1, 2);
        P.TryAchieve(2, 4);
        Assert.Empty(PlaySave.UnLockAchieve);
        P.TryAchieve(1, 3);
        P.TryAchieve(2, 3);
        P.TryAchieve(1, 9);
        Assert.Equal(new[] { 1, 2 }, PlaySave.UnLockAchieve);
        Assert.Equal(new[] { 104, 105 }, PlaySave.UnLockCard);
        Assert.Equal(new object[] { 1, 2 }, Sent.ConvertAll(m => m.Values));
        // Team 999 is ignored and team 3 unlocks once, giving one Apple and one more message, for
        // three in all.
        P.FristTeam(999);
        P.FristTeam(3);
        P.FristTeam(3);
        Assert.Equal(1, PlaySave.Apple);
        Assert.Equal(3, Sent.Count);
        // A second Start reloads from the save, so the unlocks and the Apple count must persist.
        Start();
        Assert.Equal(new[] { 1, 2 }, PlaySave.UnLockAchieve);
        Assert.Equal(new[] { 3 }, PlaySave.UnLockTeam);
        Assert.Equal(1, PlaySave.Apple);
    }

    [Fact]
    public void WithoutAnAutoSeedNoAchievementCounts()
    {
        Begin(autoSeed: false);
        P.TryAchieve(1, 9);
        // This is the same pass call that unlocks 204 when the flag is on.
        P.TryAchievePass(200, 4);
        Assert.Empty(PlaySave.UnLockAchieve);
        Assert.Empty(Sent);
    }

    [Fact]
    public void PassAchievementsAddTheirCardOnlyWhenThereIsOne()
    {
        Begin();
        // Passing 200 with 3 and then 4 unlocks 203 and 204. The repeat adds nothing, and only one
        // of the two brings a card.
        P.TryAchievePass(200, 3);
        P.TryAchievePass(200, 4);
        P.TryAchievePass(200, 4);
        Assert.Equal(new[] { 203, 204 }, PlaySave.UnLockAchieve);
        Assert.Equal(new[] { 106 }, PlaySave.UnLockCard);
        // Carriage returns are stripped so the indented JSON matches on either line ending.
        Assert.Contains("\"UnLockAchieve\": [\n    203,\n    204\n  ]", Read("SavePlay").Replace("\r", ""));
    }

    [Fact]
    public void HeroExpStopsAtTheLastLevel()
    {
        Begin();
        // 480 plus 50 is capped at 500, and a hero already at 600 keeps 600.
        PlaySave.HeroExp[1] = 480;
        P.AddHeroExp(1, 50);
        Assert.Equal(500, PlaySave.HeroExp[1]);
        PlaySave.HeroExp[2] = 600;
        P.AddHeroExp(2, 50);
        Assert.Equal(600, PlaySave.HeroExp[2]);
    }

    [Fact]
    public void CardsComeFromHeroExpAchievementsAndRankCards()
    {
        Begin();
        PlaySave.HeroExp[0] = 500;
        PlaySave.HeroExp[1] = 250;
        PlaySave.HeroExp[2] = 100;
        PlaySave.UnLockAchieve.AddRange(new[] { 1, 203 });
        PlaySave.UnLockRankCard.Add(106);
        PlaySave.UnLockCard.Add(105);
        // The card list is rebuilt rather than extended. The earlier 105 disappears, experience
        // 100 yields no card, and 104 is listed twice, so duplicates are not merged.
        P.UpDataCard();
        Assert.Equal(new[] { 101, 102, 104, 104, 106 }, PlaySave.UnLockCard);
    }

    [Fact]
    public void GameLevelsRebuildTreasuresUpToEightAndStopAtFourteen()
    {
        Begin();
        // With hero 2 already at level 1, one level for hero 1 makes the treasures {1,3} and sends
        // one message carrying 1.
        PlaySave.HeroGameLevel[2] = 1;
        P.AddHeroGameLevel(1);
        Assert.Equal(new[] { 1, 3 }, PlaySave.UnLockTrea);
        Assert.Equal(1, (int)Assert.Single(Sent).Values);
        PlaySave.HeroGameLevel[1] = 7;
        // Raising hero 1 from 7 rebuilds the whole list to nine entries and sends 2. The next
        // level adds neither treasures nor a message.
        P.AddHeroGameLevel(1);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 1, 2, 3 }, PlaySave.UnLockTrea);
        Assert.Equal(2, (int)Sent[1].Values);
        P.AddHeroGameLevel(1);
        Assert.Equal(9, PlaySave.HeroGameLevel[1]);
        Assert.Equal(9, PlaySave.UnLockTrea.Count);
        // At 14 the level stays put and no further message is sent.
        PlaySave.HeroGameLevel[1] = 14;
        P.AddHeroGameLevel(1);
        Assert.Equal(14, PlaySave.HeroGameLevel[1]);
        Assert.Equal(2, Sent.Count);
    }
}
