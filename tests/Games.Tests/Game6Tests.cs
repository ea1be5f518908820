using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Player;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Game 6 积少成多: a target number and a grid of number tiles; the child taps tiles whose sum is the target.
/// Level 1: teaching. Level 2: FailSwitch 0, rounds 2 (two parts, 3 decoys, rebuilt after a wrong sum) and
/// 3 (three parts, 4 decoys), two right sums each. Level 3: FailSwitch 1, 60 s countdown, no wrong-sum
/// limit, target score 50, round 4 (three parts, 5 decoys, kept after a wrong sum), ten right sums.
/// </summary>
public class Game6Tests
{
    private const string Game = "Canvas/SingleGameRootNode/gamePnl/SingleGame6";
    private const string Top = "Canvas/SingleGameRootNode/GameCommonPnl";

    private static Game6Node Node
    {
        get { return Play.Get<Game6Node>(Game); }
    }

    private static void Tap(Game6Item tile)
    {
        Play.Run("tap " + Game + "/Map/Grid/" + tile.transform.GetSiblingIndex());
    }

    /// <summary>Taps the answer tiles, the first FormTargetCount ones placed, after checking they make the target.</summary>
    private static void TapAnswer()
    {
        var node = Node;
        Assert.True(node.isPlaying);
        var answer = node.currentTargetItems.Take(node.game17DataModel.currentConfig.formTargetCount).ToList();
        Assert.Equal(node.currentTargetNum, answer.Sum(tile => tile.num));
        Assert.Equal(node.currentTargetNum.ToString(), Play.Get<Text>(Game + "/Target/TargetNum").text);
        foreach (var tile in answer) Tap(tile);
    }

    /// <summary>Tiles to tap in order so that no partial sum is the target and the last one goes over it.</summary>
    private static List<Game6Item> Overshoot(List<Game6Item> tiles, int sum, int target)
    {
        foreach (var tile in tiles)
        {
            int next = sum + tile.num;
            if (next == target) continue;
            if (next > target) return new List<Game6Item> { tile };
            var rest = Overshoot(tiles.Where(t => t != tile).ToList(), next, target);
            if (rest != null) return rest.Prepend(tile).ToList();
        }
        return null;
    }

    /// <summary>Taps an overshooting sequence; returns the tiles tapped.</summary>
    private static List<Game6Item> TapOver()
    {
        var node = Node;
        var tiles = Overshoot(node.currentTargetItems, 0, node.currentTargetNum);
        for (int i = 0; i < tiles.Count; i++)
        {
            Assert.Equal(0, node.gameModel.allWrongCount);
            Tap(tiles[i]);
        }
        return tiles;
    }

    [Fact]
    public void Level2PlaysBothRoundsWithAWrongSumAndSettles()
    {
        Play.Start("6+2");
        Play.Run("wait 1");
        Assert.Equal(5, Node.currentTargetItems.Count);
        TapOver();                                 // the round is rebuilt with a new target
        Play.Run("wait 1");
        Assert.Equal(1, Node.gameModel.allWrongCount);
        TapAnswer();
        Play.Run("wait 1.5");                      // the next sum of the same round
        Assert.Equal("10", Play.Get<Text>(Top + "/Score/Value").text);
        Assert.Equal(0.5f, Play.Get<Image>(Top + "/ProgressBar/Bar").fillAmount);
        TapAnswer();
        Play.Run("wait 1.5");

        Assert.Equal(3, Node.game17DataModel.currentConfig.passID);   // the second round
        Assert.Equal(7, Node.currentTargetItems.Count);
        Assert.Equal(12, Play.Get<UnityEngine.Transform>(Game + "/Map/Grid").childCount);
        TapAnswer();
        Play.Run("wait 1.5");
        Assert.Null(Play.LastSettle());
        TapAnswer();
        Play.Run("wait 1");

        var settle = Play.LastSettle();
        Assert.Equal(6, (int)settle["gameId"]);
        Assert.Equal(2, (int)settle["gameLevel"]);
        Assert.Equal(4, (int)settle["rightcount"]);
        Assert.Equal(1, (int)settle["wrongcount"]);
        Assert.Equal(3, (int)settle["starcount"]);   // under 60 s with one wrong sum
        Assert.Equal("40", Play.Get<Text>(Top + "/Score/Value").text);
    }

    [Fact]
    public void TeachingLevelPlaysItsVoiceStepsAndItsLastTapSettles()
    {
        const string Teaching = "Canvas/SingleGameRootNode/gamePnl/Game6Teaching";
        Play.Start("6+1");
        Play.Run("wait 2");
        Assert.Contains("Step2", Commands.Show(Teaching));
        Play.Run("wait 2.6");
        Assert.Contains("Finger", Commands.Show(Teaching + "/Step3"));
        Play.Run("tap " + Teaching + "/Step3/Item", "wait 0.5");
        Assert.Contains("Step4", Commands.Show(Teaching));
        Play.Run("tap " + Teaching + "/Step4/Item", "wait 0.5");
        Assert.Null(Play.LastSettle());            // the tile answers only after the voice
        Play.Run("wait 0.6", "tap " + Teaching + "/Step4/Item", "wait 0.5");

        var settle = Play.LastSettle();
        Assert.Equal(6, (int)settle["gameId"]);
        Assert.Equal(1, (int)settle["gameLevel"]);
        Assert.Equal(3, (int)settle["starcount"]);
    }

    [Fact]
    public void AnOvershootIsWrongAtOnceAndTheAnswerTilesAlwaysMakeTheTarget()
    {
        Play.Start("6+3");
        Play.Run("wait 1");
        int target = Node.currentTargetNum;
        var tapped = TapOver();
        Assert.Equal(1, Node.gameModel.allWrongCount);  // at the tap that went over
        Assert.DoesNotContain("WrongCount", Commands.Show(Top));
        Play.Run("wait 1");
        Assert.Equal(target, Node.currentTargetNum);      // kept: the tapped tiles come back
        Assert.All(tapped, tile => Assert.True(tile.GetComponent<Button>().interactable));

        for (int i = 0; i < 10; i++)
        {
            Assert.Null(Play.LastSettle());
            TapAnswer();
            Play.Run("wait 1.5");
        }

        var settle = Play.LastSettle();
        Assert.Equal(10, (int)settle["rightcount"]);
        Assert.Equal(1, (int)settle["wrongcount"]);
        Assert.Equal(3, (int)settle["starcount"]);    // 100 points and bonuses
    }

    [Fact]
    public async Task TheLowestTargetOfThreePartsIsSplitEveryTime()
    {
        Play.StartEdited("6+3", "Game/SingleGame/SingleGame6/Game6_1PassConfig.json",
            "\"TargetMin\": 10, \"TargetMax\": 20, \"FormTargetCount\": 3, \"InterfereCount\": 5",
            "\"TargetMin\": 6, \"TargetMax\": 6, \"FormTargetCount\": 3, \"InterfereCount\": 2");
        var play = Task.Run(() =>                 // a split that can never end freezes the game
        {
            Play.Run("wait 1");
            for (int i = 0; i < 10; i++)
            {
                TapAnswer();                      // 1, 2 and 3, whatever part was drawn first
                Play.Run("wait 1.5");
            }
        });

        Assert.Same(play, await Task.WhenAny(play, Task.Delay(30000)));
        await play;
        Assert.Equal(10, (int)Play.LastSettle()["rightcount"]);
    }
}
