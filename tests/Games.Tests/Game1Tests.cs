using System;
using System.Collections.Generic;
using System.Linq;
using Games.SingleGameNodes.Game1.V;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Game 1 独一无二: a square of tiles, exactly one differs by colour, texture or spin; the child taps it.
/// Level 1: teaching. Level 2: FailSwitch 0, round 1 (4 tiles, target 2, wrong taps keep the tiles) and round 2
/// (8 tiles and a filler, target 1, wrong taps rebuild the tiles). Level 3: FailSwitch 1, round 3 (9 tiles),
/// 60 s countdown, 2 wrong taps allowed, target score 30.
/// </summary>
public class Game1Tests
{
    private const string Grid = "Canvas/SingleGameRootNode/gamePnl/SingleGame1/itemsContainer";
    private const string Top = "Canvas/SingleGameRootNode/GameCommonPnl";

    private static List<Game1Item> Tiles()
    {
        Transform grid = Play.Get<Transform>(Grid);
        return Enumerable.Range(0, grid.childCount).Select(i => Play.Get<Game1Item>(Grid + "/" + i)).ToList();
    }

    private static void Tap(Game1ItemType type)
    {
        Play.Run("tap " + Grid + "/" + Tiles().FindIndex(t => t.ItemType == type));
    }

    private static GameModelBase Model
    {
        get { return Play.Get<Game1Node>("Canvas/SingleGameRootNode/gamePnl/SingleGame1").gameModel; }
    }

    /// <summary>
    /// The grid is the smallest square that holds itemCount tiles, the rest fillers; the answer is the only tile
    /// whose look no other tile shares, and it differs in exactly one trait (colour, texture or spin), one of
    /// those the round's DifferentType allows.
    /// </summary>
    private static void AssertOneUnique(int itemCount, params string[] traits)
    {
        var tiles = Tiles();
        int side = (int)Math.Ceiling(Math.Sqrt(itemCount));
        Assert.Equal(side * side, tiles.Count);
        var shown = tiles.Where(t => t.ItemType != Game1ItemType.Placeholder).ToList();
        Assert.Equal(itemCount, shown.Count);
        var looks = shown.GroupBy(t => t.icon.color + t.icon.sprite.name + t.RotateType).ToList();
        var answer = Assert.Single(looks, g => g.Count() == 1).Single();
        Assert.Equal(Game1ItemType.Answer, answer.ItemType);
        var others = shown.Where(t => t != answer).ToList();
        var differs = new Dictionary<string, bool>
        {
            ["colour"] = others.All(t => t.icon.color != answer.icon.color),
            ["texture"] = others.All(t => t.icon.sprite.name != answer.icon.sprite.name),
            ["spin"] = others.All(t => t.RotateType != answer.RotateType)
        };
        Assert.Contains(Assert.Single(differs, d => d.Value).Key, traits);
    }

    [Fact]
    public void Level2PlaysBothRoundsAndSettlesWithCountsAndStars()
    {
        Play.Start("1+2");
        Play.Run("wait 1");
        AssertOneUnique(4, "colour");
        Tap(Game1ItemType.IncorrectAnswer);
        Play.Run("wait 1");
        Tap(Game1ItemType.Answer);
        Play.Run("wait 1.5");
        Assert.Equal("10", Play.Get<Text>(Top + "/Score/Value").text);
        Assert.Equal(0.5f, Play.Get<Image>(Top + "/ProgressBar/Bar").fillAmount);
        AssertOneUnique(4, "colour");
        Tap(Game1ItemType.Answer);
        Play.Run("wait 1.5");

        AssertOneUnique(8, "texture", "spin");   // the second round
        Tap(Game1ItemType.IncorrectAnswer);
        Play.Run("wait 2");
        Tap(Game1ItemType.Answer);
        Play.Run("wait 1");

        Assert.Equal("25", Play.Get<Text>(Top + "/Score/Value").text);
        var settle = Play.LastSettle();
        Assert.Equal(2, (int)settle["gameLevel"]);
        Assert.Equal(3, (int)settle["rightcount"]);
        Assert.Equal(2, (int)settle["wrongcount"]);
        Assert.Equal(2, (int)settle["starcount"]);      // fast, but 2 wrong taps
    }

    [Fact]
    public void TeachingPlaysItsVoiceStepsAndTheTapOnTheTileSettles()
    {
        const string Teaching = "Canvas/SingleGameRootNode/gamePnl/Game1Teaching";
        Play.Start("1+1");
        Play.Run("wait 1");
        Assert.Contains("Step1", Commands.Show(Teaching));
        Play.Run("wait 3");
        Assert.Contains("Step3", Commands.Show(Teaching));
        Play.Run("tap " + Teaching + "/Step3/Item");          // step 3 still speaks: no tap yet
        Assert.DoesNotContain("Finger", Commands.Show(Teaching));
        Assert.Null(Play.LastSettle());

        Play.Run("wait 3");
        Assert.Contains("Finger", Commands.Show(Teaching));
        Play.Run("tap " + Teaching + "/Step3/Item", "wait 1", "tap " + Teaching + "/Step3/Item", "wait 1");
        Assert.Equal(1, com.rensavel.wlzgchild.WlzgTool.Settles.Count);
        var settle = Play.LastSettle();
        Assert.Equal(1, (int)settle["gameLevel"]);
        Assert.Equal(3, (int)settle["starcount"]);
    }

    [Fact]
    public void WrongTapsLockInputAndKeepOrRebuildTheTilesAsTheRoundSaysFillersDoNothing()
    {
        Play.Start("1+2");
        Play.Run("wait 1");
        var tiles = Tiles();
        Tap(Game1ItemType.IncorrectAnswer);
        Tap(Game1ItemType.Answer);               // locked until the wrong animation ends
        Assert.Equal(0, Model.allRightCount);
        Play.Run("wait 1");
        Assert.Equal(tiles, Tiles());
        Tap(Game1ItemType.IncorrectAnswer);      // open again, same tiles
        Assert.Equal(2, Model.allWrongCount);
        Play.Run("wait 1");
        Tap(Game1ItemType.Answer);
        Play.Run("wait 1.5");
        Tap(Game1ItemType.Answer);
        Play.Run("wait 1.5");

        Tap(Game1ItemType.Placeholder);
        Assert.Equal(new[] { 2, 2 }, new[] { Model.allRightCount, Model.allWrongCount });
        for (int i = 0; i < 4; i++)
        {
            tiles = Tiles();
            Tap(Game1ItemType.IncorrectAnswer);
            Play.Run("wait 0.8");
            Tap(Game1ItemType.Answer);           // locked until the tiles are rebuilt at 1.5 s
            Play.Run("wait 0.8");
            Assert.All(tiles, t => Assert.False(t));
            AssertOneUnique(8, "texture", "spin");
        }
        Assert.Equal(new[] { 2, 6 }, new[] { Model.allRightCount, Model.allWrongCount });
    }

    [Fact]
    public void FailSwitchLevelEndsOnlyByTooManyWrongTapsOrTimeUpAndAddsTheTimeLeft()
    {
        Play.Start("1+3");
        Play.Run("wait 1");
        for (int i = 0; i < 3; i++)              // up to the target score 30: play goes on, the tiles rebuild
        {
            AssertOneUnique(9, "colour", "spin");
            Tap(Game1ItemType.Answer);
            Play.Run("wait 1.2");
        }
        Assert.Null(Play.LastSettle());
        for (int i = 0; i < 3; i++)
        {
            Assert.Null(Play.LastSettle());
            Tap(Game1ItemType.IncorrectAnswer);
            Play.Run("wait 0.6");
        }
        Assert.Equal("3/2", Play.Get<Text>(Top + "/WrongCount/Value").text);
        var settle = Play.LastSettle();
        Assert.Equal(3, (int)settle["rightcount"]);
        Assert.Equal(3, (int)settle["wrongcount"]);
        Assert.Equal(2, (int)settle["starcount"]);      // 30 - 15 + about 50 s left: at least 30, under 100

        Play.Start("1+3");
        Play.Run("wait 61");
        settle = Play.LastSettle();
        Assert.Equal(0.0, (double)settle["timer"]);
        Assert.Equal(0, (int)settle["rightcount"]);
    }
}
