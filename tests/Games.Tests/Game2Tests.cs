/*
 * Drives game 2 through the Play harness. Models reads the item models in a group, and Twin names
 * the button for the group that holds the centre's model. Send taps that button, or the other one,
 * and waits 0.5 s for the next centre. The tests check the score text, the group sizes, the wrong
 * counter and the settle report.
 */
using System.Collections.Generic;
using System.Linq;
using Player;
using Xunit;

/// <summary>Game 2 分门别类: the centre element is sent left or right to the group that holds its twin.</summary>
public class Game2Tests
{
    private const string P = "Canvas/SingleGameRootNode/gamePnl/SingleGame2";
    private const string Top = "Canvas/SingleGameRootNode/GameCommonPnl";
    private const string Teach = "Canvas/SingleGameRootNode/gamePnl/Game2Teaching/Step3";

    /// <summary>
    /// Models are read in sibling order; Contains, SequenceEqual and Except compare them with the
    /// model type's equality.
    /// </summary>
    private static List<Game2ItemModel> Models(string group)
    {
        var parent = Commands.Find(P + "/" + group).transform;
        var models = new List<Game2ItemModel>();
        for (int i = 0; i < parent.childCount; i++) models.Add(parent.GetChild(i).GetComponent<Game2Item>().model);
        return models;
    }

    /// <summary>The button that sends the centre to the group holding its twin.</summary>
    private static string Twin()
    {
        // Any centre whose model is not in LeftGroup gives RightBtn.
        return Models("LeftGroup").Contains(Play.Get<Game2Item>(P + "/CenterTran/0").model) ? "LeftBtn" : "RightBtn";
    }

    private static void Send(bool right)
    {
        string twin = Twin();
        // right true with twin LeftBtn taps LeftBtn; right false with twin LeftBtn taps RightBtn;
        // right true with twin RightBtn taps RightBtn. Twin is read before the tap, while the old
        // centre still shows.
        Play.Run("tap " + P + "/" + (right == (twin == "LeftBtn") ? "LeftBtn" : "RightBtn"), "wait 0.5");
    }

    [Fact]
    public void Level2PlaysBothRoundsToTheSettleReport()
    {
        Play.Start("2+2");
        Play.Run("wait 1");
        Assert.Equal(2, Models("LeftGroup").Count);

        Send(true);
        Send(false);
        Send(true);
        // Two right sends and one wrong send give a score of 15.
        Assert.Contains("\"15\"", Commands.Show(Top + "/Score/Value"));
        Send(true);
        // The fourth send ends round 1; round 2 holds three models in each group.
        Assert.Equal(3, Models("LeftGroup").Count);
        Assert.Equal(3, Models("RightGroup").Count);
        Assert.Null(Play.LastSettle());

        Send(true);
        Send(true);
        Send(true);

        var settle = Play.LastSettle();
        Assert.Equal(2, (int)settle["gameLevel"]);
        Assert.Equal(6, (int)settle["rightcount"]);
        Assert.Equal(1, (int)settle["wrongcount"]);
        Assert.Equal(3, (int)settle["starcount"]);
    }

    [Fact]
    public void TeachingPlaysItsVoiceStepsAndTheRightArrowSettles()
    {
        Play.Start("2+1");
        Play.Run("wait 1");
        Assert.Contains("Step1", Commands.Show("Canvas/SingleGameRootNode/gamePnl"));
        Play.Run("wait 1.5");
        Assert.Contains("Step2", Commands.Show("Canvas/SingleGameRootNode/gamePnl"));
        Play.Run("wait 2.5");
        Assert.Contains("Finger", Commands.Show(Teach));

        // A wrong arrow shows WrongImg for under 0.5 s and does not settle.
        Play.Run("tap " + Teach + "/LeftArrow", "wait 0.1");
        Assert.Contains("WrongImg", Commands.Show(Teach));
        Play.Run("wait 0.5");
        Assert.DoesNotContain("WrongImg", Commands.Show(Teach));
        Assert.Null(Play.LastSettle());

        Play.Run("tap " + Teach + "/RightArrow", "wait 1");
        var settle = Play.LastSettle();
        Assert.Equal(1, (int)settle["gameLevel"]);
        Assert.Equal(3, (int)settle["starcount"]);
    }

    [Fact]
    public void TheWrongGroupIsAWrongActionAndTheWrongLimitEndsTheLevel()
    {
        Play.Start("2+3");
        Play.Run("wait 1");
        var centre = Play.Get<Game2Item>(P + "/CenterTran/0").model;
        string wrong = Twin() == "LeftBtn" ? "RightBtn" : "LeftBtn";

        // The second tap falls inside the shake and is not counted.
        Play.Run("tap " + P + "/" + wrong, "tap " + P + "/" + wrong);
        Assert.Contains("WrongIcon", Commands.Show(P));
        Assert.Contains("\"1/2\"", Commands.Show(Top + "/WrongCount/Value"));
        Play.Run("wait 0.5");
        Assert.DoesNotContain("WrongIcon", Commands.Show(P));
        // The same model object stays in the centre, so a wrong send does not replace it.
        Assert.Same(centre, Play.Get<Game2Item>(P + "/CenterTran/0").model);

        Send(false);
        Assert.Null(Play.LastSettle());
        // The third wrong send is past the limit of two and settles the level.
        Send(false);
        var settle = Play.LastSettle();
        Assert.Equal(0, (int)settle["rightcount"]);
        Assert.Equal(3, (int)settle["wrongcount"]);
        // Score 0 plus about 58 seconds left at 1 a second: two stars (40).
        Assert.Equal(2, (int)settle["starcount"]);
    }

    [Fact]
    public void TimeUpEndsTheCountdownLevel()
    {
        Play.Start("2+3");
        Play.Run("wait 1");
        Send(true);
        // 1 + 58.5 = 59.5 s is still inside the 60 s countdown; the next wait goes to 60.5 s.
        Play.Run("wait 58.5");
        Assert.Null(Play.LastSettle());
        Play.Run("wait 1");

        var settle = Play.LastSettle();
        Assert.Equal(0.0, (double)settle["timer"]);
        Assert.Equal(1, (int)settle["rightcount"]);
        Assert.Equal(1, (int)settle["starcount"]);
    }

    [Fact]
    public void AnExchangeMovesOneTargetEachWayAndTheTwinIsFoundInItsNewGroup()
    {
        Play.Start("2+2");
        Play.Run("wait 1");
        var left = Models("LeftGroup");
        var right = Models("RightGroup");
        string before = Twin();
        int exchanges = 0;
        // Polls every 0.5 s, for at most 60 s, until the twin changes side; any poll where
        // LeftGroup changed must be one exchange.
        for (int i = 0; i < 120 && Twin() == before; i++)
        {
            Play.Run("wait 0.5");
            var newLeft = Models("LeftGroup");
            if (newLeft.SequenceEqual(left)) continue;
            exchanges++;
            var newRight = Models("RightGroup");
            Assert.Equal(left.Count, newLeft.Count);
            Assert.Equal(right.Count, newRight.Count);
            // The model that left RightGroup is the one that joined LeftGroup, and the reverse.
            Assert.Equal(right.Except(newRight).Single(), newLeft.Except(left).Single());
            Assert.Equal(left.Except(newLeft).Single(), newRight.Except(right).Single());
            left = newLeft;
            right = newRight;
        }
        Assert.NotEqual(before, Twin());
        Assert.True(exchanges >= 1);

        Play.Run("wait 0.5");
        // After the move, Send finds the twin in its new group, and that right send scores 10.
        Send(true);
        Assert.Contains("\"10\"", Commands.Show(Top + "/Score/Value"));
    }
}
