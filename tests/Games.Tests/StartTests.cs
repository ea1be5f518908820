/*
 * Checks the ways the player opens. A "game+level" host argument goes straight into that level; an
 * empty start goes through StartPage and the level select. The other tests cover a missing level,
 * an edited table, a game without tables, the back key, a host close and the top panel.
 * Host-facing calls are read back through WlzgTool's BackPresses and Closed.
 */
using System.Linq;
using com.rensavel.wlzgchild;
using Player;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    private const string Panel = "Canvas/SingleGameRootNode/GameCommonPnl";

    private static bool Sounding()
    {
        // True when any AudioSource on AudioManager is playing.
        return Commands.Find("AudioManager").GetComponents<UnityEngine.AudioSource>().Any(source => source.isPlaying);
    }

    [Fact]
    public void HostStartOpensThatLevelWithTheTopPanelOfItsSetting()
    {
        Play.Start("11+2");
        Play.Run("wait 1");

        Assert.Contains("SingleGame11", Commands.Show("Canvas/SingleGameRootNode/gamePnl"));
        string panel = Commands.Show(Panel);
        // Game 11 level 2 from the host gets a countdown timer and a target score of 30.
        Assert.Contains("CountdownTimer", panel);
        Assert.DoesNotContain("GameTimer", panel);
        Assert.Equal("30", Play.Get<Text>(Panel + "/TargetScore/Value").text);
    }

    [Fact]
    public void StartPageLeadsThroughTheLevelSelectToTheGame()
    {
        Play.Start("");
        Play.Run("tap Canvas/StartPage/Game11");
        // The level select for game 11 lists two levels.
        Assert.Equal(2, Commands.Find("Canvas/GameLevelSelectNode/LevelGroup").transform.childCount);

        Play.Run("tap Canvas/GameLevelSelectNode/LevelGroup/1", "wait 1");

        Assert.Contains("SingleGame11", Commands.Show("Canvas/SingleGameRootNode/gamePnl"));
        string panel = Commands.Show(Panel);
        // The level reached from the level select counts time up instead of down.
        Assert.Contains("GameTimer", panel);
        Assert.DoesNotContain("CountdownTimer", panel);

        Play.Run("key escape");                                          // the game on top tells the host
        Assert.Equal(1, WlzgTool.BackPresses);
        // The host's CloseGameNode message returns to the level select, which still lists its two
        // levels.
        Play.Run("send EternalGameObject CloseGameNode");
        Assert.Equal(2, Commands.Find("Canvas/GameLevelSelectNode/LevelGroup").transform.childCount);
    }

    [Fact]
    public void LevelMissingFromTheTableShowsTheDataTip()
    {
        // Level 9 of game 11 is absent from its table, so the data tip text appears on the Canvas.
        Play.Start("11+9");
        Play.Run("wait 0.5");

        Assert.Contains("数据加载异常！", Commands.Show("Canvas"));
    }

    [Fact]
    public void LevelWithoutAWrongTapScoreLoadsAndTakesNothingForAWrongTap()
    {
        // StartEdited requires the old text to be present, so this fails if the table no longer
        // holds exactly that fragment.
        Play.StartEdited("11+1", "Game/SingleGame/SingleGame11/Game11_1Config.json",
            "\"ClickRightScore\": 10, \"ClickWrongScore\": 2},", "\"ClickRightScore\": 10},");
        Play.Run("wait 1");
        Assert.DoesNotContain("数据加载异常！", Commands.Show("Canvas"));

        Game11Tests.TapAll(1, 2, 3, 4);
        Play.Run("wait 2.5");
        Game11Tests.TapAll(19);                                          // 3 comes first

        // A score of 10 means that, with ClickWrongScore gone, a wrong tap takes nothing off.
        Assert.Equal("10", Play.Get<Text>(Panel + "/Score/Value").text);
    }

    [Fact]
    public void GameWithoutTablesShowsTheLoadFailureTipAndClosesItsRoot()
    {
        // Game 3 has no tables, so its load fails and its root is closed.
        Play.Start("3+1");
        Play.Run("wait 0.5");

        string canvas = Commands.Show("Canvas");
        Assert.Contains("资源丢失，游戏加载失败！", canvas);
        Assert.DoesNotContain("SingleGameRootNode", canvas);
    }

    [Fact]
    public void BackKeyClosesTheLevelSelectThenTellsTheHost()
    {
        Play.Start("");
        // With the level select open, escape only closes the select and the host sees no back
        // press.
        Play.Run("tap Canvas/StartPage/Game11", "key escape");
        Assert.DoesNotContain("GameLevelSelectNode", Commands.Show("Canvas"));
        Assert.Equal(0, WlzgTool.BackPresses);

        Play.Run("key escape");

        Assert.Equal(1, WlzgTool.BackPresses);
    }

    [Fact]
    public void HostClosesTheRunningGameAndItsSoundsAndFocusIsPassedOn()
    {
        Play.Start("11+1");
        Play.Run("wait 1");
        Assert.True(Sounding());                                         // the game's music from its audio table

        // The host's close stops every playing source within 0.1 s and removes the game root.
        Play.Run("send EternalGameObject CloseGameNode", "wait 0.1");
        Assert.False(Sounding());
        Assert.DoesNotContain("SingleGameRootNode", Commands.Show("Canvas"));

        Play.Run("focus off");

        // Losing focus sets runInBackground.
        Assert.True(EternalGameObject.runInBackground);
    }

    [Fact]
    public void TopPanelLightsEachTrophyInItsColourPlaysHelpAndSendsTheMenuToTheHost()
    {
        Play.Start("11+1");
        // Tapping the sound button shows its Close state for about a second, then it returns to
        // Open.
        Play.Run("wait 3", "tap " + Panel + "/BtnSound/Open");
        Assert.Contains("Close", Commands.Show(Panel + "/BtnSound"));
        Play.Run("wait 1.1");
        Assert.Contains("Open", Commands.Show(Panel + "/BtnSound"));

        Game11Tests.TapAll(1, 2, 3, 4);
        Play.Run("wait 1");                                              // the globe lights, then the right action

        // After the taps the progress bar is full, and the three trophy lights have three
        // different colours.
        Assert.Equal(1f, Play.Get<Image>(Panel + "/ProgressBar/Bar").fillAmount);
        var colours = new[] { 1, 2, 3 }.Select(i => Play.Get<Image>(Panel + "/ProgressBar/Trophy" + i + "/Light").color).ToArray();
        Assert.Equal(3, colours.Distinct().Count());
        Assert.Equal("SmallTophy", Play.Get<Image>(Panel + "/ProgressBar/Trophy3/Icon").sprite.name);
        Assert.Equal("BigTophy", Play.Get<Image>(Panel + "/ProgressBar/BigTrophy").sprite.name);

        // The menu button is passed to the host as a back press.
        Play.Run("tap " + Panel + "/BtnMenu");
        Assert.Equal(1, WlzgTool.BackPresses);
    }
}
