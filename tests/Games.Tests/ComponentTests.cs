using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests
{
    /// <summary>
    /// Reads one vertex back by index through PopulateUIVertex and keeps only its position.
    /// </summary>
    private static Vector3 Vertex(VertexHelper mesh, int index)
    {
        var vertex = new UIVertex();
        mesh.PopulateUIVertex(ref vertex, index);
        return vertex.position;
    }

    /// <summary>
    /// Passes when the x and y differences sum to less than 0.01 and ignores z; used where a
    /// position comes from trigonometry or a timed move and need not match exactly.
    /// </summary>
    private static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Mathf.Abs(expected.x - actual.x) + Mathf.Abs(expected.y - actual.y) < 0.01f, expected + " != " + actual);
    }

    /// <summary>
    /// The view is 600 by 1000 and the content 600 by 2000; each drag takes Grip to Up, which sits
    /// at local y 700 in the Canvas, and releases it there.
    /// </summary>
    [Fact]
    public void PagedScrollAsksForTheNextPageOnceWhenReleasedPastTheThreshold()
    {
        Play.Start("");
        var canvas = Commands.Find("Canvas");
        var scroll = Kit.UI("Scroll", canvas, 600, 1000);
        var paged = scroll.AddComponent<ScrollRectPaged>();
        paged.content = (RectTransform)Kit.UI("Content", scroll, 600, 2000).transform;
        paged.content.gameObject.AddComponent<ContentSizeFitter>();
        Kit.UI("Grip", scroll, 10, 10);
        Kit.UI("Up", canvas, 10, 10).transform.localPosition = new Vector3(0, 700, 0);
        var hints = new List<bool>();
        int pages = 0;
        paged.SetActions(() => pages++, hints.Add);

        // The first release gives the hint callback true and then false, and asks for one page.
        Play.Run("drag Canvas/Scroll/Grip Canvas/Up");
        Assert.Equal(new[] { true, false }, hints);
        Assert.Equal(1, pages);

        // Until PageLoadComplete is called, another release past the threshold adds only false and
        // asks for no page.
        Play.Run("drag Canvas/Scroll/Grip Canvas/Up");
        Assert.Equal(new[] { true, false, false }, hints);
        Assert.Equal(1, pages);

        // After PageLoadComplete the next release repeats the first one's true, false and page
        // request, so pages reaches 2.
        paged.PageLoadComplete();
        Play.Run("drag Canvas/Scroll/Grip Canvas/Up");
        Assert.Equal(new[] { true, false, false, true, false }, hints);
        Assert.Equal(2, pages);
    }

    /// <summary>
    /// At full fill the 200 by 100 rect gives 41 vertices and 40 triangles, and every triangle
    /// checked shares vertex 0 as the apex of the fan.
    /// </summary>
    [Fact]
    public void CircleImageIsAFanOfItsSegmentsClosedOnlyWhenFull()
    {
        var circle = Kit.UI("Circle", null, 200, 100).AddComponent<CircleImage>();

        circle.Rebuild(CanvasUpdate.PreRender);
        Assert.Equal(41, circle.builtMesh.currentVertCount);
        Assert.Equal(40 * 3, circle.builtMesh.triangles.Count);
        // The last two triangles are (39, 0, 40) and (40, 0, 1); the second one closes the fan
        // back to vertex 1.
        Assert.Equal(new[] { 39, 0, 40, 40, 0, 1 }, circle.builtMesh.triangles.Skip(38 * 3));
        // Vertex 1 lies at (50, 0) and vertex 11, ten of 40 segments or a quarter turn later, near
        // (0, 50).
        Assert.Equal(new Vector3(50, 0, 0), Vertex(circle.builtMesh, 1));
        Near(new Vector3(0, 50, 0), Vertex(circle.builtMesh, 11));

        // At half fill there are 21 vertices and only 19 triangles between neighbours with no
        // closing one, so the last triangle is (19, 0, 20).
        circle.fillPercent = 0.5f;
        circle.Rebuild(CanvasUpdate.PreRender);
        Assert.Equal(21, circle.builtMesh.currentVertCount);
        Assert.Equal(19 * 3, circle.builtMesh.triangles.Count);
        Assert.Equal(new[] { 19, 0, 20 }, circle.builtMesh.triangles.Skip(18 * 3));
    }

    [Fact]
    public void BrokenLineImageFillsUnderItsLineScaledToTheRect()
    {
        // Points are given in a 100 by 100 space and scaled to the 200 by 200 rect about its
        // centre: (0, 0) becomes (-100, -100), and (50, 100) becomes 2 * (50, 100) - 100 = (0,
        // 100).
        var line = Kit.UI("Line", null, 200, 200).AddComponent<BrokenLineImage>();
        line.width = line.height = 100;
        line.allPoints.AddRange(new[] { new Vector2(0, 0), new Vector2(0, 50), new Vector2(50, 100), new Vector2(100, 50), new Vector2(100, 0) });

        line.Rebuild(CanvasUpdate.PreRender);

        // Five points give six vertices; vertex 5 at (0, -100) lies on the bottom edge below the
        // peak, and the four triangles fill down to it.
        Assert.Equal(6, line.builtMesh.currentVertCount);
        Assert.Equal(new Vector3(-100, -100, 0), Vertex(line.builtMesh, 0));
        Assert.Equal(new Vector3(0, 100, 0), Vertex(line.builtMesh, 2));
        Assert.Equal(new Vector3(0, -100, 0), Vertex(line.builtMesh, 5));
        Assert.Equal(new[] { 3, 4, 5, 3, 5, 2, 2, 5, 0, 2, 0, 1 }, line.builtMesh.triangles);
    }

    [Fact]
    public void MaskSizesItselfToTheCanvasAndMovesItsChildrenUnlessBackground()
    {
        Play.Start("");
        var mask = Kit.Hidden(Kit.UI("Mask", Commands.Find("Canvas")));
        mask.AddComponent<MaskSize>();
        var background = Kit.Hidden(Kit.UI("Background", Commands.Find("Canvas")));
        background.AddComponent<MaskSize>().isBackGround = true;
        foreach (var go in new[] { mask, background })
        {
            // Each child is added before its parent is activated.
            Kit.UI("Child", go).transform.localPosition = new Vector3(0, 100, 0);
            go.SetActive(true);
        }

        // The mask is resized to 1080 by 2880 and moved to y 36; its child, set to y 100, ends at
        // 64, which is 100 minus the mask's 36.
        Assert.Equal(new Vector2(1080, 2880), ((RectTransform)mask.transform).sizeDelta);
        Assert.Equal(new Vector3(0, 36, 0), mask.transform.localPosition);
        Assert.Equal(new Vector3(0, 64, 0), mask.transform.GetChild(0).localPosition);
        // The background moves the same way but leaves its child at 100.
        Assert.Equal(new Vector3(0, 36, 0), background.transform.localPosition);
        Assert.Equal(new Vector3(0, 100, 0), background.transform.GetChild(0).localPosition);
    }

    [Fact]
    public void SnowFlakeShowsAPooledOrNewFlakeHighUpAfterASecond()
    {
        Play.Start("");
        var go = Kit.UI("Snow", Commands.Find("Canvas"));
        var snow = go.AddComponent<Game6SnowFlake>();
        snow.SnowGame = Kit.Hidden(Kit.Image("Flake", go).gameObject);
        snow.SnowParent = Kit.UI("Sky", go).transform;

        snow.Init();
        // No flake appears within 0.9 s of Init; one does by 1.1 s, at world x 50, y between 1500
        // and 1900 and a scale between 0.3 and 1.
        Play.Run("wait 0.9");
        Assert.Equal(0, snow.SnowParent.childCount);
        Play.Run("wait 0.2");
        var flake = snow.SnowParent.GetChild(0);
        Assert.True(flake.gameObject.activeSelf);
        Assert.Equal(50, flake.position.x);
        Assert.InRange(flake.position.y, 1500, 1900);
        Assert.InRange(flake.localScale.x, 0.3f, 1);

        // The flake is hidden, moved to the origin and put back in GameQueue; the next Init reuses
        // it, so there is still one child and it is shown high up again.
        flake.gameObject.SetActive(false);
        flake.position = Vector3.zero;
        snow.GameQueue.Enqueue(flake.gameObject);
        snow.Init();
        Play.Run("wait 1.1");
        Assert.Equal(1, snow.SnowParent.childCount);
        Assert.True(flake.gameObject.activeSelf);
        Assert.InRange(flake.position.y, 1500, 1900);
    }

    [Fact]
    public void SnowKeepsFallingFromItsPoolWhileEnabled()
    {
        Play.Start("");
        var canvas = Commands.Find("Canvas");
        var start = Kit.UI("Start", canvas, 1000, 10);
        start.transform.localPosition = new Vector3(0, 900, 0);
        var flake = Kit.Hidden(Kit.Image("Flake", canvas).gameObject);
        var fall = flake.AddComponent<CommonAnimationNew>();
        fall.point = fall.isAutoPlay = fall.isDisappear = true;
        fall.pointAnimationList.Add(new CommonAnimationPoint { pointList = { Vector3.zero, Vector3.zero } });
        fall.angleAnimationList.Add(new CommonAnimationAngle());
        var sky = Kit.Hidden(Kit.UI("Sky", canvas));
        var snow = sky.AddComponent<Game6SnowFlakeItem>();
        snow.caItems = flake.transform;
        snow.startPos = start.transform;
        // Equal minimum and maximum make these values the same for every flake.
        snow.poseMin = snow.poseMax = 1;
        snow.minTime = snow.maxTime = 0.1f;
        snow.k = 2;

        sky.SetActive(true);
        // A flake exists right after activation; its path starts where it stands, at y 1860 and x
        // 530 to 550, and ends 930 to the left at y -1960.
        var first = sky.transform.GetChild(0);
        var path = first.GetComponent<CommonAnimationNew>().pointAnimationList[0].pointList;
        Assert.Equal(first.position, path[0]);
        Assert.Equal(1860, first.position.y);
        Assert.InRange(first.position.x, 530, 550);
        Near(new Vector3(first.position.x - 930, -1960, 0), path[1]);

        // After 0.5 s its y equals the path interpolated at 0.5.
        Play.Run("wait 0.5");
        Assert.Equal(Vector3.Lerp(path[0], path[1], 0.5f).y, first.position.y, 0);
        // After 3 s in all, 9 to 12 children exist and 9 to 11 of them carry the animation.
        Play.Run("wait 2.5");
        Assert.InRange(sky.transform.childCount, 9, 12);
        Assert.InRange(sky.GetComponentsInChildren<CommonAnimationNew>().Length, 9, 11);

        // Disabling and enabling again leaves a single CommonAnimationNew among the children.
        sky.SetActive(false);
        sky.SetActive(true);
        Assert.Single(sky.GetComponentsInChildren<CommonAnimationNew>());
    }

    /// <summary>
    /// Path of the single-game root node under the Canvas, used to find LightScreen.
    /// </summary>
    private const string Root = "Canvas/SingleGameRootNode";

    [Fact]
    public void ShakeMovesTheCurrentPageAndFlashesRedOrWhiteForATenthOfASecond()
    {
        Play.Start("11+1");
        Play.Run("wait 1");
        var page = PageManager.Instance.currentPage.transform;
        var flash = Play.Get<Image>(Root + "/LightScreen");

        // ShakeScreen() at once offsets the current page to (4, 4) and shows LightScreen in red.
        RuntimeTool.ShakeScreen();
        Assert.Equal(new Vector3(4, 4, 0), page.localPosition);
        Assert.True(flash.gameObject.activeSelf);
        Assert.Equal(Color.red, flash.color);
        // After 0.1 s the page is near (-4, -4); by 0.15 s the flash is hidden, and by 0.45 s the
        // page is back at zero with no CommonAnimation left on it.
        Play.Run("wait 0.1");
        Near(new Vector3(-4, -4, 0), page.localPosition);
        Play.Run("wait 0.05");
        Assert.False(flash.gameObject.activeSelf);
        Play.Run("wait 0.3");
        Assert.Equal(Vector3.zero, page.localPosition);
        Assert.Null(page.GetComponent<CommonAnimation>());

        // With the arguments (true, false, false) the flash is white instead of red.
        RuntimeTool.ShakeScreen(true, false, false);
        Assert.True(flash.gameObject.activeSelf);
        Assert.Equal(Color.white, flash.color);
    }

    [Fact]
    public void AfterClearGameResetAndExitLeaveTheGameAlone()
    {
        Play.Start("11+1");
        Play.Run("wait 1");
        var played = SingleGameManager.Instance.currentGame;

        // After Clear, currentGame is null, and GameReset and GameExit leave the game played
        // before it in place: after 0.1 s it still converts to true and the root node is still
        // under the Canvas.
        SingleGameManager.Instance.Clear();
        Assert.Null(SingleGameManager.Instance.currentGame);
        SingleGameManager.Instance.GameReset();
        SingleGameManager.Instance.GameExit();
        Play.Run("wait 0.1");
        Assert.True(played);
        Assert.Contains("SingleGameRootNode", Commands.Show("Canvas"));
    }
}

