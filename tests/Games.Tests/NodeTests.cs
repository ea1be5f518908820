/*
 * Opens each shared UI node the way its caller does, through static openers or NodeManager, over a
 * running game 11 or an empty start. The tests then read state from the text of Commands.Show. The
 * settle and menu tests check that reset swaps in a new game object, and that exit sets
 * WlzgTool.Closed and removes the game root.
 */
using com.rensavel.wlzgchild;
using Player;
using UnityEngine;
using Xunit;

/// <summary>The settle, menu, start countdown and teaching nodes, each opened as its caller would.</summary>
public class NodeTests
{
    /// <summary>
    /// Unlike the game 7 paths, Game has no trailing slash.
    /// </summary>
    private const string Game = "Canvas/SingleGameRootNode/gamePnl/SingleGame11", Settle = "Canvas/GameSettleNode";

    private static int LitStars()
    {
        // Split gives one more piece than there are matches. For example, "a sprite=StarOn b
        // sprite=StarOn" splits into 3 pieces, which is 2 lit stars.
        return Commands.Show(Settle + "/Stars").Split("sprite=StarOn").Length - 1;
    }

    [Fact]
    public void SettleShowsTimeAndStarsThenReplaysGoesOnOrLeavesTheGame()
    {
        Play.Start("11+1");
        Play.Run("wait 1");
        // The fourth argument decides the stars in these calls: 0.6 lights two here, 1 lights
        // three later and 0.5 lights one.
        GameSettleNode.OpenSettle(11, 1, 12.5f, 0.6f, 2);
        Assert.Contains("Time \"12.5s\"", Commands.Show(Settle));
        Assert.Equal(2, LitStars());

        // The old game component is held so it can be checked after the reset.
        var played = Play.Get<SingleGameBase>(Game);
        Play.Run("tap " + Settle + "/BtnReset", "wait 1");
        Assert.DoesNotContain("GameSettleNode", Commands.Show("Canvas"));
        // Unity's bool conversion is false for a destroyed object, so the reset replaced the game
        // rather than reusing it.
        Assert.False(played);
        Assert.Equal(1, Play.Get<SingleGameBase>(Game).gameLevel);

        GameSettleNode.OpenSettle(11, 1, 30f, 1f, 2);
        Assert.Equal(3, LitStars());
        Play.Run("tap " + Settle + "/BtnNext", "wait 1");
        Assert.Equal(2, Play.Get<SingleGameBase>(Game).gameLevel);

        GameSettleNode.OpenSettle(11, 2, 40f, 0.5f, 2);
        Assert.Equal(1, LitStars());
        // On level 2, BtnNext is shown but not interactable, and tapping it leaves the settle node
        // open.
        Assert.Contains("BtnNext sprite=BtnNext interactable=false", Commands.Show(Settle));
        Play.Run("tap " + Settle + "/BtnNext", "wait 1");
        Assert.Contains("GameSettleNode", Commands.Show("Canvas"));

        // Escape on the settle node closes the player through WlzgTool and removes the game root.
        Play.Run("key escape");
        Assert.True(WlzgTool.Closed);
        Assert.DoesNotContain("SingleGameRootNode", Commands.Show("Canvas"));
    }

    [Fact]
    public void MenuResetReloadsTheLevelAndExitQuits()
    {
        Play.Start("11+2");
        Play.Run("wait 1");
        var played = Play.Get<SingleGameBase>(Game);
        NodeManager.OpenNode<GameMenuNode>(path: "UIResources/Node");

        Play.Run("tap Canvas/GameMenuNode/BtnReset", "wait 1");
        Assert.DoesNotContain("GameMenuNode", Commands.Show("Canvas"));
        // The menu's reset destroys the old game, and the new one keeps level 2.
        Assert.False(played);
        Assert.Equal(2, Play.Get<SingleGameBase>(Game).gameLevel);

        NodeManager.OpenNode<GameMenuNode>(path: "UIResources/Node");
        Play.Run("tap Canvas/GameMenuNode/BtnExitGame");
        Assert.True(WlzgTool.Closed);
        string shown = Commands.Show("Canvas");
        Assert.DoesNotContain("GameMenuNode", shown);
        Assert.DoesNotContain("SingleGameRootNode", shown);
    }

    [Fact]
    public void CountDownShowsThreeTwoOneThenClosesAndRunsTheAction()
    {
        Play.Start("11+1");
        Play.Run("wait 1");
        bool ended = false;
        GameStartCountDownNode.OpenCountDown(() => ended = true);
        // Opening the countdown plays the GameCountDown clip on one of AudioManager's sources.
        Assert.Contains(Commands.Find("AudioManager").GetComponents<AudioSource>(), s => s.clip && s.clip.name == "GameCountDown");

        const string Node = "Canvas/GameStartCountDownNode";
        // The numbers show at 0.5 s, 1.5 s and 2.5 s after opening. The Start badge is at zero
        // scale at 2.5 s and growing by 3.2 s. The action runs between 3.2 s and 3.7 s, and the
        // node closes by then.
        Play.Run("wait 0.5");
        Assert.Contains("Number \"3\"", Commands.Show(Node));
        Play.Run("wait 1");
        Assert.Contains("Number \"2\"", Commands.Show(Node));
        Play.Run("wait 1");
        Assert.Contains("Number \"1\"", Commands.Show(Node));
        Assert.Equal(Vector3.zero, Play.Get<Transform>(Node + "/Content/Start").localScale);
        Play.Run("wait 0.7");
        Assert.True(Play.Get<Transform>(Node + "/Content/Start").localScale.x > 0);
        Assert.False(ended);
        Play.Run("wait 0.5");
        Assert.True(ended);
        Assert.DoesNotContain("GameStartCountDownNode", Commands.Show("Canvas"));
    }

    [Fact]
    public void TeachingStepsAdvanceThenTheEndPageReplaysOrFinishes()
    {
        Play.Start("");
        GameTeachingNode.OpenGameTeaching(11);
        const string Teaching = "Canvas/GameTeachingNode/GameTeachNode/Game11Teaching";
        const string Steps = Teaching + "/StepNode";
        Assert.Contains("NextTips", Commands.Show(Steps + "/Step1"));

        Play.Run("tap " + Steps + "/Step1/BtnNext");
        // Each step's BtnNext removes that step from StepNode.
        Assert.DoesNotContain("Step1", Commands.Show(Steps));
        Play.Run("tap " + Steps + "/Step2/BtnNext");
        Assert.DoesNotContain("Step2", Commands.Show(Steps));
        string shown = Commands.Show(Steps + "/End");
        Assert.Contains("Tips", shown);
        // The End page shows its tips first; its buttons appear only after 0.5 s.
        Assert.DoesNotContain("BtnRePlay", shown);
        Play.Run("wait 0.5");
        shown = Commands.Show(Steps + "/End");
        Assert.Contains("BtnRePlay", shown);
        Assert.Contains("BtnFinish", shown);

        // Replay brings back Step1 and removes End.
        Play.Run("tap " + Steps + "/End/BtnRePlay");
        shown = Commands.Show(Steps);
        Assert.Contains("Step1", shown);
        Assert.DoesNotContain("End", shown);

        Play.Run("tap " + Steps + "/Step1/BtnNext", "tap " + Steps + "/Step2/BtnNext", "wait 0.7", "tap " + Steps + "/End/BtnFinish");
        Assert.DoesNotContain("GameTeachingNode", Commands.Show("Canvas"));

        GameTeachingNode.OpenGameTeaching(11);
        // BtnSkip closes the teaching node straight from the first step.
        Play.Run("tap " + Teaching + "/BtnSkip");
        Assert.DoesNotContain("GameTeachingNode", Commands.Show("Canvas"));
    }
}
