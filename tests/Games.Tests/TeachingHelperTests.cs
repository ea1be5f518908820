/*
 * Builds each teaching helper in code with Kit's UI, Image, Text, Panel, Hidden and Scale helpers
 * and EngineLoop.BuildAsset. Spawn instantiates it under the Canvas, and the test drives its
 * public methods. Timing is checked with wait commands placed just before and just after an
 * expected callback. Layout is checked in the parent's local space, against edges at ±540
 * horizontally and ±960 vertically.
 */
using System;
using System.Collections.Generic;
using Player;
using UnityEngine;
using UnityEngine.Events;
using Xunit;
using static Player.Kit;
using Object = UnityEngine.Object;

/// <summary>The teaching helpers, each built with the objects its fields name, as a teaching prefab holds them.</summary>
public class TeachingHelperTests
{
    /// <summary>
    /// Starts an empty player first so that Canvas exists. The clone is renamed to the prefab's
    /// name so that paths like "Canvas/Finger" find it, since Instantiate appends "(Clone)".
    /// </summary>
    private static T Spawn<T>(Func<GameObject> build) where T : Component
    {
        Play.Start("");
        GameObject prefab = EngineLoop.BuildAsset(build);
        GameObject go = Object.Instantiate(prefab, Commands.Find("Canvas").transform);
        go.name = prefab.name;
        return go.GetComponent<T>();
    }

    [Fact]
    public void FingerGesturesRunTheirCountOrForeverThenCallBack()
    {
        var finger = Spawn<FingerTeaching>(() =>
        {
            var root = UI("Finger", null);
            var move = root.AddComponent<CommonAnimation>();
            // The chained assignment sets both point and isWorldPoint to true.
            move.point = move.isWorldPoint = true;
            move.pointTime = 0.5f;                // a drag's move; PlayMove sets its own
            var hand = UI("Hand", root);
            // The Down image scales 1 → 0.8 over 0.25 s and Up scales 0.8 → 1, so one press and
            // release take 0.5 s.
            Scale(Image("Down", hand, "FingerDown").gameObject, 0.25f, Vector3.one, Vector3.one * 0.8f);
            Scale(Image("Up", hand, "FingerUp").gameObject, 0.25f, Vector3.one * 0.8f, Vector3.one);
            var teaching = root.AddComponent<FingerTeaching>();
            teaching.fingerMoveAnim = move;
            teaching.fingerState = hand;
            return root;
        });
        int calls = 0;
        UnityAction called = () => calls++;
        Vector3 from = new Vector3(300, 500, 0), to = new Vector3(700, 900, 0);

        // Two clicks take 1 s: no callback at 0.9 s, and exactly one by 1.15 s.
        finger.PlayClick(2, called);              // a press and a release, 0.5 s a click
        Play.Run("wait 0.9");
        Assert.Equal(0, calls);
        Play.Run("wait 0.25");
        Assert.Equal(1, calls);

        // Two drags take 2 s: still one call in total at 1.9 s, and the second by 2.2 s.
        finger.PlayDrag(from, to, 2, called);     // press, 0.5 s move, release: 1 s a drag
        Play.Run("wait 1.9");
        Assert.Equal(1, calls);
        Play.Run("wait 0.3");
        Assert.Equal(2, calls);
        // Vector3's == compares within a small tolerance, unlike the exact Equals that
        // Assert.Equal would use.
        Assert.True(to == finger.transform.position);

        finger.PlayMove(to, from, 0.5f, called);
        Play.Run("wait 0.6");
        Assert.True(from == finger.transform.position);
        finger.PlayDown(called);
        Play.Run("wait 0.3");
        finger.PlayUp(called);
        Play.Run("wait 0.3");
        // Move, down and up each call back once, bringing the total to 5.
        Assert.Equal(5, calls);

        // A count of -1 never calls back. Sampling 30 frames of about 1/60 s each, one click
        // cycle, must show more than two Down scales, so the animation is still running after 5 s.
        finger.PlayClick(-1, called);
        Play.Run("wait 5");
        var pressed = new HashSet<float>();
        for (int i = 0; i < 30; i++)
        {
            Play.Run("wait 0.0167");
            pressed.Add(Play.Get<Transform>("Canvas/Finger/Hand/Down").localScale.x);
        }
        Assert.Equal(5, calls);
        Assert.True(pressed.Count > 2);
    }

    [Fact]
    public void ForcedGuideLeavesAHoleOverTheTargetAndATapOnItCallsBackOnce()
    {
        var force = Spawn<ForceTeaching>(() =>
        {
            var root = Hidden(Panel("ForceTeaching", null));
            var guide = root.AddComponent<ForceTeaching>();
            // Each mask's pivot sits on its outer edge: Top hangs from y 960, Bottom rises from y
            // -960, and Left and Right start from x 0 at their outer sides.
            guide.masks = new[] { Mask(root, "Top", 0.5f, 1, 960), Mask(root, "Left", 0, 0.5f, 0), Mask(root, "Bottom", 0.5f, 0, -960), Mask(root, "Right", 1, 0.5f, 0) };
            guide.Option = Image("Option", root).transform;
            return root;
        });
        // A 200×100 target centred at (100, 200) leaves the hole x 0..200, y 150..250, which is
        // Rect(0, 150, 200, 100).
        var target = UI("Target", force.transform.parent, 200, 100);
        target.transform.localPosition = new Vector3(100, 200, 0);
        int calls = 0;

        force.ShowOption(target, () => calls++);
        AssertHole(new Rect(0, 150, 200, 100));
        Play.Run("tap Canvas/ForceTeaching/Option");
        Assert.Equal(1, calls);
        Assert.DoesNotContain("ForceTeaching", Commands.Show("Canvas"));

        // The first vector is the hole's size and the second its centre: (300, 400) at (-200,
        // -300) gives x -350..-50, y -500..-100. With no callback given, calls stays 1.
        force.ShowOption(new Vector3(300, 400, 0), new Vector3(-200, -300, 0));
        AssertHole(new Rect(-350, -500, 300, 400));
        Play.Run("tap Canvas/ForceTeaching/Option");
        Assert.Equal(1, calls);
        Assert.DoesNotContain("ForceTeaching", Commands.Show("Canvas"));

        // The second ShowOption is called from inside the first one's callback, so two taps give
        // exactly one call.
        force.ShowOption(target, () => force.ShowOption(target, () => calls++));   // a guide that shows the next
        Play.Run("tap Canvas/ForceTeaching/Option", "tap Canvas/ForceTeaching/Option");
        Assert.Equal(2, calls);
    }

    private static Transform Mask(GameObject root, string name, float pivotX, float pivotY, float y)
    {
        // The mask is 1080 wide and 0 high; the pivot decides which edge localPosition places.
        var rect = (RectTransform)Image(name, root, "Mask", 1080, 0).transform;
        rect.pivot = new Vector2(pivotX, pivotY);
        rect.localPosition = new Vector3(0, y, 0);
        return rect;
    }

    /// <summary>The masks reach the hole's edges from the screen's, and Option fills the hole.</summary>
    private static void AssertHole(Rect hole)
    {
        // Moves the local rect by localPosition to get its edges in the parent's space; scale and
        // rotation are ignored.
        Rect Edges(string name)
        {
            var rect = Play.Get<RectTransform>("Canvas/ForceTeaching/" + name);
            Rect r = rect.rect;
            return new Rect(r.x + rect.localPosition.x, r.y + rect.localPosition.y, r.width, r.height);
        }
        Rect top = Edges("Top"), left = Edges("Left"), bottom = Edges("Bottom"), right = Edges("Right");
        // Top spans from the screen top down to the hole's top, and Bottom from the screen bottom
        // up to the hole's bottom. Left and Right fill the hole's height, out to -540 and 540.
        Assert.Equal(new[] { 960f, hole.yMax }, new[] { top.yMax, top.yMin });
        Assert.Equal(new[] { -960f, hole.yMin }, new[] { bottom.yMin, bottom.yMax });
        Assert.Equal(new[] { -540f, hole.xMin, hole.yMin, hole.yMax }, new[] { left.xMin, left.xMax, left.yMin, left.yMax });
        Assert.Equal(new[] { 540f, hole.xMax, hole.yMin, hole.yMax }, new[] { right.xMax, right.xMin, right.yMin, right.yMax });
        Assert.Equal(hole, Edges("Option"));
    }

    [Fact]
    public void TalkShowsWithOrWithoutMaskAndATapHidesItAndCallsBackOnce()
    {
        var talk = Spawn<TalkTeaching>(() =>
        {
            var root = Hidden(Panel("TalkTeaching", null));
            var teaching = root.AddComponent<TalkTeaching>();
            teaching.maskLayer = Image("Mask", root, "Mask").gameObject;
            teaching.talkNode = Image("Talk", root, "TalkBg", 600, 200).gameObject;
            teaching.talkContent = Text("Content", teaching.talkNode, "点一点");
            return root;
        });
        int calls = 0;

        // With the mask flag set, the Mask child is shown; position and size apply to the Talk
        // node.
        talk.ShowTalk("1", true, () => calls++);
        talk.SetTalkPos(new Vector3(0, -400, 0));
        talk.SetTalkSize(new Vector2(800, 300));
        Assert.Contains("Mask", Commands.Show("Canvas/TalkTeaching"));
        Assert.Equal(new Vector3(0, -400, 0), Play.Get<Transform>("Canvas/TalkTeaching/Talk").localPosition);
        Assert.Equal(new Vector2(800, 300), Play.Get<RectTransform>("Canvas/TalkTeaching/Talk").sizeDelta);
        // A tap on the root hides the helper and calls back once.
        Play.Run("tap Canvas/TalkTeaching");
        Assert.Equal(1, calls);
        Assert.DoesNotContain("TalkTeaching", Commands.Show("Canvas"));

        // With the default arguments the mask is not shown, and the tap hides the helper without a
        // callback.
        talk.ShowTalk("2");
        Assert.DoesNotContain("Mask", Commands.Show("Canvas/TalkTeaching"));
        Play.Run("tap Canvas/TalkTeaching");
        Assert.Equal(1, calls);
        Assert.DoesNotContain("TalkTeaching", Commands.Show("Canvas"));

        talk.ShowTalk("3", false, () => talk.ShowTalk("4", false, () => calls++));   // a step that shows the next
        Play.Run("tap Canvas/TalkTeaching", "tap Canvas/TalkTeaching");
        Assert.Equal(2, calls);
    }

    [Fact]
    public void WrongTipsGrowsThenATapHidesItButNotWhileGrowing()
    {
        var tips = Spawn<GameTeachWrongTips>(() =>
        {
            var root = Hidden(Panel("WrongTips", null));
            var wrong = root.AddComponent<GameTeachWrongTips>();
            wrong.farme = Image("Frame", root, "TipsFrame").gameObject;
            wrong.ScaleAnim = Scale(wrong.farme, 0.3f, Vector3.zero, Vector3.one);
            wrong.txt_content = Text("Content", wrong.farme);
            wrong.txt_content.fontSize = 30;
            return root;
        });
        int calls = 0;

        tips.Show(() => calls++, "错了，再试一次");
        // The frame is sized from the text: 7 characters at font size 30 give 210 × 30.
        Assert.Equal(new Vector2(7 * 30, 30), Play.Get<RectTransform>("Canvas/WrongTips/Frame").sizeDelta);
        Assert.Equal(Vector3.zero, Play.Get<Transform>("Canvas/WrongTips/Frame").localScale);
        // A tap at 0.1 s, while the frame is still growing, is ignored, and the frame reaches full
        // scale by 0.4 s.
        Play.Run("wait 0.1", "tap Canvas/WrongTips", "wait 0.3");
        Assert.Equal(Vector3.one, Play.Get<Transform>("Canvas/WrongTips/Frame").localScale);

        Play.Run("tap Canvas/WrongTips", "wait 0.4");
        Assert.Equal(1, calls);
        Assert.DoesNotContain("WrongTips", Commands.Show("Canvas"));
    }
}
