/*
 * Plays the UI through scripted steps and checks that forms opened a second time, or after a scene
 * load, start fresh. The first test ends two runs in a row and expects only the second run's rows;
 * the second test loads saved city and maze data, returns twice, then sends a UI message.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneLoadTests : Play
{
    [Fact]
    public void SecondEndOfARunIsBuiltAfresh()
    {
        Start();
        Run("open UIGameEnd", "send UI GameEndWinUesSeed List<ScoreData> [{\"id\":30001,\"Count\":4},{\"id\":30002,\"Count\":2}]",
            "send UI HeroExp ExpData {\"id\":1,\"OldExp\":500,\"AddExp\":0}", "click Btn_GoOn", "click Btn_Return",
            "open UIGameEnd", "send UI GameEndLoseIntoArea List<ScoreData> [{\"id\":30001,\"Count\":6},{\"id\":30002,\"Count\":5}]",
            "send UI HeroExp ExpData {\"id\":1,\"OldExp\":0,\"AddExp\":50}", "click Btn_GoOn");
        Assert.DoesNotContain(Log, l => l.StartsWith("no active") || l.StartsWith("error"));
        var rows = Engine.FindActive("Scores").transform.Cast<Transform>().Select(t => t.Find("Num").GetComponent<Text>().text);
        // Counts 6 and 5 from the second run show as 37 and 20, summing to 57, with no first-run
        // rows kept.
        Assert.Equal(new[] { "37", "20" }, rows);
        Assert.Equal("57", Val("ScoreSum"));
        Assert.True(Shown("ExpSlider"));
    }

    [Fact]
    public void MessageAfterASceneLoadReachesOnlyTheNewForm()
    {
        Save("SaveCity", "{}");
        Save("SaveMaze", "{\"MapId\":1}");
        Start();
        Run("click btn_Return", "click btn_Return", "send UI newPlayerAnim int 0");
        Assert.DoesNotContain(Log, l => l.StartsWith("error"));
        // Exactly one UILogon exists across all scene roots and their subtrees.
        Assert.Single(Engine.Roots.SelectMany(Engine.Subtree), g => g.name == "UILogon");
        Assert.True(Get<TweenAlpha>("Anim_2").enabled);
    }
}
