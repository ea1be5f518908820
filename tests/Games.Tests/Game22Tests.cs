using System.Globalization;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Game 22 小兔快跑: the bombs show, turn back, the board may flip or turn; the child draws a path from the rabbit
/// (start) to the carrot (end). Map 1 (3×3): "2,0,0/1,1,0/3,0,0" (2 bombs) or "2,1,3/0,0,0/0,0,0" (1 bomb); map 2
/// (4×4): "2,0,0,0/1,1,1,0/0,0,0,0/3,0,0,0". Level 1: FailSwitch 0, rounds 1,2 (no flips, a wrong path rebuilds
/// the board). Level 2: rounds 3 (three turns of modes 2,0) and 4. Level 3: FailSwitch 1, 60 s, no wrong path
/// allowed, rounds 5 (two random turns, map 2) and 6 (one vertical flip).
/// </summary>
public class Game22Tests
{
    private const string Game = "Canvas/SingleGameRootNode/gamePnl/SingleGame22";
    private const string Top = "Canvas/SingleGameRootNode/GameCommonPnl";

    /// <summary>One finger drawn over the cells of the grid, in order.</summary>
    private static void Draw(params int[] cells)
    {
        string command = "drag";
        foreach (int cell in cells) command += " " + Game + "/Map/Grid/" + cell;
        Play.Run(command);
    }

    private static bool Shows(int cell, string part)
    {
        return Play.Get<Transform>(Game + "/Map/Grid/" + cell + "/main/" + part).gameObject.activeSelf;
    }

    /// <summary>Whether the screen flashes red within the next two seconds.</summary>
    private static bool FlashesRed()
    {
        for (int i = 0; i < 40; i++)
        {
            Play.Run("wait 0.05");
            var light = Play.Get<Image>("Canvas/SingleGameRootNode/LightScreen");
            if (light.gameObject.activeSelf && light.color == Color.red) return true;
        }
        return false;
    }

    [Fact]
    public void Level1RebuildsAfterABombAndSettlesTwoCleanPathsWithAShake()
    {
        Play.Start("22+1");
        Play.Run("wait 3.5");
        Assert.True(Shows(0, "target"));
        Assert.True(Shows(6, "End"));
        Assert.False(Shows(3, "bomb"));

        Draw(0, 3, 6);                            // through the bomb at 3: a new board, not a wrong answer
        Play.Run("wait 5.5");
        Assert.Equal("0", Play.Get<Text>(Top + "/Score/Value").text);
        Assert.True(Shows(0, "target"));

        Draw(0, 1, 2, 5, 8, 7, 6);
        Assert.True(FlashesRed());
        Assert.Equal("10", Play.Get<Text>(Top + "/Score/Value").text);
        Play.Run("wait 4.5");

        Draw(0, 3, 4, 5, 2);                      // round 2 goes round the bomb at 1
        Assert.Null(Play.LastSettle());
        Assert.True(FlashesRed());                // each clean path shakes the screen, not only the first
        Play.Run("wait 3");

        var settle = Play.LastSettle();
        Assert.Equal(22, (int)settle["gameId"]);
        Assert.Equal(2, (int)settle["rightcount"]);
        Assert.Equal(0, (int)settle["wrongcount"]);
        Assert.Equal(3, (int)settle["starcount"]);
    }

    [Fact]
    public void AFractionalObserveTimeIsReadAlikeWhereTheCommaIsTheDecimalMark()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Play.StartEdited("22+1", "Game/SingleGame/SingleGame22/Game22_1PassConfig.json",
                "\"RoundId\": 1, \"ObserveTime\": 2,", "\"RoundId\": 1, \"ObserveTime\": \"1.5\",");
            Play.Run("wait 1.5");
            Assert.Contains("bomb", Commands.Show(Game + "/Map/Grid"));
            Play.Run("wait 1.5");                 // 1.5 s, not 15 s
            Assert.DoesNotContain("bomb", Commands.Show(Game + "/Map/Grid"));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void Level3MarksTheBombOnAWrongPathAndEndsTheRound()
    {
        Play.Start("22+3");
        Play.Run("wait 6.5");                     // after two turns of the board
        Draw(0, 1, 2, 3, 7, 11, 10, 9, 8, 12);
        Play.Run("wait 7.5");
        Assert.Equal("10", Play.Get<Text>(Top + "/Score/Value").text);

        Draw(0, 3, 6);
        Assert.True(Shows(3, "wrong"));           // the bomb on the path
        Assert.False(Shows(3, "bomb"));
        Assert.True(Shows(4, "bomb"));            // the other bomb is only shown
        Assert.False(Shows(6, "resulRight"));
        Play.Run("wait 1.1");
        Assert.Equal("1/0", Play.Get<Text>(Top + "/WrongCount/Value").text);
        Assert.Equal("5", Play.Get<Text>(Top + "/Score/Value").text);
        Play.Run("wait 2");

        var settle = Play.LastSettle();
        Assert.Equal(1, (int)settle["rightcount"]);
        Assert.Equal(1, (int)settle["wrongcount"]);
        Assert.Equal(1, (int)settle["starcount"]); // 5 points, under the 10 of two stars
    }

    [Fact]
    public void GoingBackOverThePathCutsItBackAndAFreshPathStartsOnlyAtTheRabbit()
    {
        Play.Start("22+1");
        Play.Run("wait 3.5");
        Draw(1, 2, 5, 8, 7, 6);                   // not from the start: nothing is drawn
        Assert.Equal("0", Play.Get<Text>(Top + "/Score/Value").text);
        Assert.False(Shows(1, "select"));

        Draw(0, 1, 4, 1, 2, 5, 8, 7, 6);          // back over 1 drops the bomb at 4 from the path
        Assert.True(Shows(4, "bomb"));
        Assert.False(Shows(4, "wrong"));
        Assert.True(Shows(6, "resulRight"));
        Play.Run("wait 1.1");
        Assert.Equal("10", Play.Get<Text>(Top + "/Score/Value").text);
    }

    [Fact]
    public void TheBoardTurnsInTheOrderOfFlipMode()
    {
        Play.Start("22+2");                       // modes 2,0 three times: clockwise, horizontal, clockwise
        Play.Run("wait 4.5");
        var map = Play.Get<Transform>(Game + "/Map");
        Assert.Equal(new Vector3(0, 0, -90), map.localEulerAngles);
        Play.Run("wait 1.5");
        Assert.Equal(new Vector3(0, 180, -90), map.localEulerAngles);
        Play.Run("wait 1.5");
        Assert.Equal(new Vector3(0, 180, -180), map.localEulerAngles);
    }
}
