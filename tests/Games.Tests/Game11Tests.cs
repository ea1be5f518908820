/*
 * Drives game 11 through the Play harness: Start launches a level, Run advances time with "wait"
 * or taps with "tap", and Get finds a component by its scene path. Terms reads the numbers on the
 * active tiles, and Tap finds a tile by its number. Each test waits after Start so the first grid
 * exists before the tiles are read, then checks the score text, the tiles and the settle report
 * from LastSettle.
 */
using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;
using static Player.Kit;
using Object = UnityEngine.Object;

/// <summary>
/// Game 11 舒尔特表: the terms of an arithmetic sequence lie in the grid at random; the child taps them in order.
/// Level 1: FailSwitch 0, rounds 1..4 (2×2) and 3,5..19 (3×3). Level 2: FailSwitch 1, 60 s countdown,
/// no wrong-tap limit, rounds 5,10..20, 2,5..11 and 1,5..33.
/// </summary>
public class Game11Tests
{
    /// <summary>
    /// Tiles are children named by their sibling index, so child i is reached as Grid + "/" + i;
    /// Terms and Tap both depend on that naming.
    /// </summary>
    private const string Grid = "Canvas/SingleGameRootNode/gamePnl/SingleGame11/Map/MapBg/Grid";
    private const string Top = "Canvas/SingleGameRootNode/GameCommonPnl";

    /// <summary>The numbers on the shown tiles, in grid order.</summary>
    private static List<int> Terms()
    {
        // Inactive children are skipped, so tiles the current map does not use are left out; the
        // list is in grid order, not value order, which is why tests sort it.
        var terms = new List<int>();
        Transform grid = Play.Get<Transform>(Grid);
        for (int i = 0; i < grid.childCount; i++)
            if (grid.GetChild(i).gameObject.activeSelf) terms.Add(Play.Get<Game11Item>(Grid + "/" + i).itemNum);
        return terms;
    }

    /// <summary>
    /// Taps the first active tile, in grid order, whose itemNum equals term.
    /// </summary>
    private static void Tap(int term)
    {
        Transform grid = Play.Get<Transform>(Grid);
        for (int i = 0; i < grid.childCount; i++)
            if (grid.GetChild(i).gameObject.activeSelf && Play.Get<Game11Item>(Grid + "/" + i).itemNum == term)
            {
                Play.Run("tap " + Grid + "/" + i);
                return;
            }
        // A term with no shown tile fails the test here instead of tapping nothing.
        throw new KeyNotFoundException("no tile " + term);
    }

    /// <summary>
    /// The taps come one after another with no wait between them, all at the same game time.
    /// </summary>
    internal static void TapAll(params int[] terms)
    {
        foreach (int term in terms) Tap(term);
    }

    [Fact]
    public void Level1PlaysBothRoundsAndSettlesWithCountsAndStars()
    {
        Play.Start("11+1");
        Play.Run("wait 1");
        Tap(2);                                   // before 1: wrong
        Tap(2);                                   // its wrong mark still shows: ignored
        Play.Run("wait 1.1");                     // its wrong mark has gone
        TapAll(1, 2, 3, 4);                       // the globe lights, the round ends
        Play.Run("wait 2.5");
        Assert.Equal("10", Play.Get<UnityEngine.UI.Text>(Top + "/Score/Value").text); // 0 - 2 clamped at 0, then +10
        // The second round, 3,5..19 with step 2, has (19 - 3) / 2 + 1 = 9 terms, so all nine 3×3
        // tiles are shown.
        Assert.Equal(9, Terms().Count);

        TapAll(3, 5, 7, 9, 11);
        Tap(15);                                  // wrong: 13 comes first
        Play.Run("wait 1.1");                     // the wrong mark on 15 has gone
        TapAll(13, 15, 17);
        // The level has not settled while 19, the last term, is still untapped.
        Assert.Null(Play.LastSettle());
        Tap(19);
        Play.Run("wait 2.5");

        var settle = Play.LastSettle();
        Assert.Equal(11, (int)settle["gameId"]);
        Assert.Equal(2, (int)settle["rightcount"]); // one right action a finished grid
        Assert.Equal(2, (int)settle["wrongcount"]);
        Assert.Equal(2, (int)settle["starcount"]);  // quick, but more than one wrong tap
    }

    [Fact]
    public void ASequenceThroughZeroIsTappedPastIt()
    {
        // Edits the level 1 config text so the first round starts at -1, giving the four terms -1,
        // 0, 1 and 2.
        Play.StartEdited("11+1", "Game/SingleGame/SingleGame11/Game11_1PassConfig.json",
            "\"StartingNumber\": 1, \"Eequidiffer\": 1", "\"StartingNumber\": -1, \"Eequidiffer\": 1");
        Play.Run("wait 1");
        Assert.Equal(new[] { -1, 0, 1, 2 }, Terms().OrderBy(n => n));

        TapAll(-1, 0, 1, 2);
        Play.Run("wait 2.5");

        Assert.Equal("10", Play.Get<UnityEngine.UI.Text>(Top + "/Score/Value").text);
        Assert.Equal(9, Terms().Count);
    }

    [Fact]
    public void EachGridHoldsEveryTermOnceAsItsMapSizeAsks()
    {
        Play.Start("11+2");
        Play.Run("wait 1");
        Assert.Equal(new[] { 5, 10, 15, 20 }, Terms().OrderBy(n => n));
        TapAll(5, 10, 15, 20);
        Play.Run("wait 2.5");
        Assert.Equal(new[] { 2, 5, 8, 11 }, Terms().OrderBy(n => n));
        TapAll(2, 5, 8, 11);
        Play.Run("wait 2.5");                     // the 3×3 map reuses the four tiles and adds five
        // The third round is 1 + 4i for i from 0 to 8, that is 1 to 33.
        Assert.Equal(Enumerable.Range(0, 9).Select(i => 1 + 4 * i), Terms().OrderBy(n => n));
    }

    [Fact]
    public void WrongTapsInTheCountdownLevelPlayOnAndTimeUpSettles()
    {
        Play.Start("11+2");
        Play.Run("wait 1");
        // The countdown level shows no wrong-tap counter.
        Assert.DoesNotContain("WrongCount", Commands.Show(Top));
        TapAll(5, 10, 15, 20);
        Play.Run("wait 2.5");
        // The second round starts at 2, so each of these taps is wrong, and the 1.1 s wait after
        // each lets the wrong mark clear so that the next tap counts.
        foreach (int term in new[] { 5, 8, 11, 5 }) { Tap(term); Play.Run("wait 1.1"); }
        Assert.Null(Play.LastSettle());

        // 60 s more is past the countdown, so the level ends on time.
        Play.Run("wait 60");
        var settle = Play.LastSettle();
        Assert.Equal(1, (int)settle["rightcount"]);
        Assert.Equal(4, (int)settle["wrongcount"]);
        Assert.Equal(1, (int)settle["starcount"]); // score 10 - 8, no time left to add
    }

    [Fact]
    public void Step1PlaysTheMapAndTheVoiceThenHandsOn()
    {
        Play.Start("");
        // Step1 is built hidden, so activating it later is what starts its map slide and voice.
        GameObject prefab = EngineLoop.BuildAsset(() =>
        {
            var root = Panel("Game11Teaching", null);
            var teaching = root.AddComponent<BaseTeaching>();
            teaching.Timer = root.AddComponent<Timer>();
            teaching.BtnMenu = Button("BtnMenu", root);
            var step = Hidden(Panel("Step1", root)).AddComponent<Game11Step1>();
            step.teaching = teaching;
            step.soundSources = new List<AudioSource>();
            step.mapCa = UI("Map", step).AddComponent<CommonAnimation>();
            step.mapCa.point = true;
            // The map slides from x 1800 to 0 over 0.5 s.
            step.mapCa.pointList = new List<Vector3> { new Vector3(1800, 0, 0), Vector3.zero };
            step.mapCa.pointTime = 0.5f;
            // gameSteps lists Step1 before Step2, and the test expects Step2 to show when Step1
            // ends.
            teaching.gameSteps = new List<GameObject> { step.gameObject, Hidden(Panel("Step2", root)) };
            return root;
        });
        var go = Object.Instantiate(prefab, Commands.Find("Canvas").transform);
        go.name = prefab.name;
        const string path = "Canvas/Game11Teaching/";
        Commands.Find(path + "Step1").SetActive(true);
        Play.Run("wait 0.1");
        Assert.Contains(Play.Get<AudioManager>("AudioManager").GetComponents<AudioSource>(), s => s.clip && s.clip.name == "Game11_1");

        Play.Run("wait 1.2");                     // the map has come in; the 1 s voice plus 0.5 s not yet over
        Assert.Equal(Vector3.zero, Play.Get<Transform>(path + "Step1/Map").localPosition);
        Assert.True(Commands.Find(path + "Step1").activeSelf);
        // 0.1 + 1.2 + 0.3 = 1.6 s after activation is past the 1.5 s of voice and delay, so the
        // steps have switched.
        Play.Run("wait 0.3");
        Assert.False(Commands.Find(path + "Step1").activeSelf);
        Assert.True(Commands.Find(path + "Step2").activeSelf);
    }
}
