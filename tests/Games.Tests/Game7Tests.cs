/*
 * Plays game 7's digit board through typed commands, much as a user would, and reads the board
 * back from the Game7Item components under itemParent. Cells, Open, Put and Top are small readers
 * and actions that the tests share: Open lists the cells still to fill, and Put enters a digit by
 * tapping. AssertValidBoard checks the rules of a finished board: digits once per line, joined
 * groups and shown givens. Every test calls Play.Start first, and that seeds Random, so the board
 * drawn for a given start string repeats from run to run.
 */
using System.Collections.Generic;
using System.Linq;
using Player;
using Xunit;

/// <summary>Game 7 动物数独: sudoku boards from the host's start, the teaching level, and the board's rules.</summary>
public class Game7Tests
{
    /// <summary>
    /// Game ends in a slash, so Board and the numsTf paths append to it directly; Play.Get is also
    /// handed this string unchanged.
    /// </summary>
    private const string Game = "Canvas/SingleGameRootNode/gamePnl/SingleGame7/";
    private const string Board = Game + "gamePnl/itemParent";

    /// <summary>
    /// Reads the children in child order, so a list position is the same index that the
    /// "{Board}/{index}" tap paths use. Each call reads afresh, which matters once the second board
    /// replaces the first.
    /// </summary>
    private static List<Game7Item> Cells()
    {
        var board = Commands.Find(Board).transform;
        var cells = new List<Game7Item>();
        for (int i = 0; i < board.childCount; i++) cells.Add(board.GetChild(i).GetComponent<Game7Item>());
        return cells;
    }

    /// <summary>The open cells as (child index, answer), in board order.</summary>
    private static List<(int index, int answer)> Open()
    {
        var cells = Cells();
        // Select pairs each cell with its index before Where filters, so the index stays the child
        // index. For example, if children 0 and 1 are given and child 2 is open, the result starts
        // with (2, answer), not (0, answer).
        return cells.Select((c, i) => (i, c.answerNum)).Where(p => !cells[p.i].isInnate).ToList();
    }

    private static void Put(int index, int number)
    {
        // One Run call taps the cell and then the digit button, in that order.
        Play.Run($"tap {Board}/{index}", $"tap {Game}numsTf/Num{number}");
    }

    private static string Top(string item)
    {
        // Returns Commands.Show text for a top-panel item; callers search it for a state name or a
        // quoted value such as "\"10\"".
        return Commands.Show("Canvas/SingleGameRootNode/GameCommonPnl/" + item);
    }

    /// <summary>
    /// Every row, column and group holds each digit once, the groups are joined cells, and exactly known
    /// cells are given, showing their digit.
    /// </summary>
    private static void AssertValidBoard(int size, int known)
    {
        var cells = Cells();
        // The board has size² cells: 16 for size 4, 36 for size 6.
        Assert.Equal(size * size, cells.Count);
        var all = Enumerable.Range(1, size);
        // Rows, columns and groups form one sequence of groupings. Each one's sorted answers must
        // equal 1..size element by element, which rules out both repeats and gaps.
        foreach (var line in cells.GroupBy(c => c.row).Concat(cells.GroupBy(c => c.column)).Concat(cells.GroupBy(c => c.groupIndex)))
            Assert.Equal(all, line.Select(c => c.answerNum).OrderBy(n => n));
        foreach (var group in cells.GroupBy(c => c.groupIndex))
        {
            var joined = new HashSet<Game7Item> { group.First() };
            // This is a flood fill from the group's first cell. Each pass adds every group cell
            // that is orthogonally next to a joined cell (Manhattan distance 1), and the loop
            // stops when a pass adds nothing. grown starts at 0 against a count of 1, so at least
            // one pass runs.
            for (int grown = 0; grown != joined.Count;)
            {
                grown = joined.Count;
                joined.UnionWith(group.Where(c => joined.Any(j => System.Math.Abs(j.row - c.row) + System.Math.Abs(j.column - c.column) == 1)));
            }
            // The group already holds size cells, so reaching size means it is connected. An L of
            // four cells reaches 4; two separate pairs stop at 2.
            Assert.Equal(size, joined.Count);
        }
        var given = cells.Where(c => c.isInnate).ToList();
        Assert.Equal(known, given.Count);
        Assert.All(given, c => Assert.Equal(c.answerNum, c.inputNum));
        Assert.All(given, c => Assert.Equal("Animal" + c.answerNum, c.HeadImg.sprite.name));
    }

    [Fact]
    public void Level2PlaysTwoBoardsAndSettles()
    {
        // The host argument "7+2" opens game 7 at level 2.
        Play.Start("7+2");
        Play.Run("wait 2");
        Assert.Contains("Open", Top("BtnSound"));
        // The 4×4 board has 12 givens, which leaves 4 cells to fill.
        AssertValidBoard(4, 12);
        // The groups are 2×2 quadrants. For example, row 3, column 1 gives 3/2*2 + 1/2 = 2 + 0 =
        // 2.
        Assert.All(Cells(), c => Assert.Equal(c.row / 2 * 2 + c.column / 2, c.groupIndex));
        // The number buttons run up to the board size, so Num4 is shown and Num5 is not.
        Assert.Contains("Num4", Commands.Show(Game + "numsTf"));
        Assert.DoesNotContain("Num5", Commands.Show(Game + "numsTf"));
        var first = Open();
        foreach (var (index, answer) in first) Put(index, answer);
        // The first board scores 10, but no settle comes yet; the level goes on to a second board.
        Assert.Contains("\"10\"", Top("Score"));
        Assert.Null(Play.LastSettle());

        Play.Run("wait 1");
        Assert.Equal(16, Cells().Count);
        // After the board change, a cell shows its head image only when it holds an input, and
        // every cell's FixedImg uses the SeleteAdd sprite.
        Assert.All(Cells(), c => Assert.Equal(c.inputNum > 0, c.HeadImg.gameObject.activeSelf));
        Assert.All(Cells(), c => Assert.Equal("SeleteAdd", c.FixedImg.sprite.name));
        var second = Open();
        foreach (var (index, answer) in second) Put(index, answer);
        Assert.Equal(first.Count + second.Count, Play.Get<Game7Node>(Game).RightCount);   // cells right on the first board count again
        Play.Run("wait 1");

        var settle = Play.LastSettle();
        Assert.Equal(7, (int)settle["gameId"]);
        // The settle's rightcount is 2 for two solved boards, unlike the per-cell RightCount
        // checked above.
        Assert.Equal(2, (int)settle["rightcount"]);
        Assert.Equal(0, (int)settle["wrongcount"]);
        Assert.Equal(3, (int)settle["starcount"]);
    }

    [Fact]
    public void Level3GrowsGroupsOnTheSecondBoardAndCountsItsStarsByTheTimeTaken()
    {
        Play.Start("7+3");
        Play.Run("wait 1");
        // Level 3 shows a timer that counts up, with no countdown.
        string top = Commands.Show("Canvas/SingleGameRootNode/GameCommonPnl");
        Assert.Contains("GameTimer", top);
        Assert.DoesNotContain("CountdownTimer", top);
        foreach (var (index, answer) in Open()) Put(index, answer);

        Play.Run("wait 1");
        // The second board is 6×6 with 30 givens, so 6 cells are left open.
        AssertValidBoard(6, 30);
        Assert.Contains("\"10\"", Top("Score"));
        Play.Run("wait 30");
        Assert.Null(Play.LastSettle());            // no countdown: only a solved board ends the level
        foreach (var (index, answer) in Open()) Put(index, answer);
        Play.Run("wait 1");

        var settle = Play.LastSettle();
        Assert.Equal(2, (int)settle["rightcount"]);
        Assert.Equal(2, (int)settle["starcount"]);   // over 30 s, under 60 s
    }

    [Fact]
    public void TeachingPlaysItsVoiceThenTheRightTileSettles()
    {
        Play.Start("7+1");
        // A tap on Num1 0.5 s after the start puts no head on the teaching board; the same tap a
        // second later shows Animal1.
        Play.Run("wait 0.5", "tap Canvas/SingleGameRootNode/gamePnl/Game7Teaching/Step1/Num1");
        Assert.DoesNotContain("HeadImg", Commands.Show("Canvas/SingleGameRootNode/gamePnl/Game7Teaching"));

        Play.Run("wait 1", "tap Canvas/SingleGameRootNode/gamePnl/Game7Teaching/Step1/Num1");
        Assert.Contains("HeadImg sprite=Animal1", Commands.Show("Canvas/SingleGameRootNode/gamePnl/Game7Teaching"));
        // Tapping the cell's WrongImg takes the placed tile back off.
        Play.Run("tap Canvas/SingleGameRootNode/gamePnl/Game7Teaching/Step1/Cell/WrongImg");
        Assert.DoesNotContain("HeadImg", Commands.Show("Canvas/SingleGameRootNode/gamePnl/Game7Teaching"));
        // Num2 is the tile that stays, as shown by Animal2 at the end; the settle arrives only
        // after the following wait.
        Play.Run("tap Canvas/SingleGameRootNode/gamePnl/Game7Teaching/Step1/Num2", "tap Canvas/SingleGameRootNode/gamePnl/Game7Teaching/Step1/Num3");
        Assert.Null(Play.LastSettle());

        Play.Run("wait 1");
        var settle = Play.LastSettle();
        Assert.Equal(7, (int)settle["gameId"]);
        Assert.Equal(3, (int)settle["starcount"]);
        Assert.Contains("HeadImg sprite=Animal2", Commands.Show("Canvas/SingleGameRootNode/gamePnl/Game7Teaching"));
    }

    [Fact]
    public void ClashesAreMarkedAndOnlyAFullCorrectBoardWins()
    {
        Play.Start("7+2");
        Play.Run("wait 1");
        var open = Open();
        var first = Cells()[open[0].index];
        // This takes the digit of a given cell in the same row as the first open cell, so entering
        // it always clashes.
        int clash = Cells().First(c => c.isInnate && c.row == first.row).answerNum;
        Put(open[0].index, clash);
        Assert.True(first.WrongImg.gameObject.activeSelf);
        Assert.All(Cells().Where(c => c.isInnate), c => Assert.False(c.WrongImg.gameObject.activeSelf));

        // With every other cell right but one cell clashing, the full board scores 0 and counts as
        // no solved board.
        foreach (var (index, answer) in open.Skip(1)) Put(index, answer);
        Assert.Contains("\"0\"", Top("Score"));
        Assert.Equal(0, Play.Get<Game7Node>(Game).gameModel.allRightCount);

        // Entering the right digit clears the mark and the score becomes 10.
        Put(open[0].index, open[0].answer);
        Assert.False(first.WrongImg.gameObject.activeSelf);
        Assert.Contains("\"10\"", Top("Score"));
    }

    [Fact]
    public void DraggingADigitInCountsItAndDraggingItOutTakesItBack()
    {
        Play.Start("7+2");
        Play.Run("wait 1");
        var (index, answer) = Open()[0];
        var node = Play.Get<Game7Node>(Game);
        // Dropping a digit onto the cell's FixedImg enters it, the same as tapping does.
        Play.Run($"drag {Game}numsTf/Num{answer} {Board}/{index}/FixedImg");
        Assert.Equal(answer, Cells()[index].inputNum);
        Assert.Equal(1, node.RightCount);

        // Dragging the cell back to the number row clears its input and lowers RightCount.
        Play.Run($"drag {Board}/{index} {Game}numsTf");
        Assert.Equal(0, Cells()[index].inputNum);
        Assert.Equal(0, node.RightCount);
        Assert.DoesNotContain("HeadImg", Commands.Show($"{Board}/{index}"));

        Put(index, answer);                       // the delete badge takes it back as dragging out does
        Play.Run($"tap {Board}/{index}/HeadImg", $"tap {Board}/{index}/WrongImg");
        Assert.Equal(0, Cells()[index].inputNum);
        Assert.Equal(0, node.RightCount);
    }
}
