/*
 * Checks ConfigHandler, which keeps one private list of configs per component kind. Each config
 * pairs a target with a list of themes. The tests fill the lists by reflection, as the inspector
 * does. The handler applies the theme at its index to every config on awake and again when
 * ThemeIndex is set. ValidThemeCount is the smallest theme count among lists that hold configs.
 * The last test checks how a single config's Apply rejects bad indexes, missing themes and a
 * missing target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Player;
using ThemeManagement;
using ThemeManagement.Configs;
using ThemeManagement.Owners;
using ThemeManagement.Themes;
using UGUIExtend;
using UiEffect;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ThemeTests
{
    /// <summary>The handler's config list of that name, as the inspector fills it.</summary>
    private static IList List(ConfigHandler handler, string name)
    {
        // GetField returns null for a wrong name, and GetValue on null then throws, so the list
        // name must match the field exactly.
        return (IList)typeof(ConfigHandler).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(handler);
    }

    /// <summary>A config of the target with one theme a value, that theme's field set to the value.</summary>
    private static TConfig Config<TConfig>(object target, string field, params object[] values) where TConfig : new()
    {
        // One theme is created per value, using the Themes list's element type, with its named
        // field set to that value. For example, ColorConfig with red and black has red at index 0
        // and black at 1; no values leave the list empty.
        var config = new TConfig();
        Kit.Set(config, "target", target);
        var themes = (IList)typeof(TConfig).GetProperty("Themes").GetValue(config);
        foreach (var value in values)
        {
            var theme = Activator.CreateInstance(themes.GetType().GetGenericArguments()[0]);
            Kit.Set(theme, field, value);
            themes.Add(theme);
        }
        return config;
    }

    [Fact]
    public void HandlerAppliesTheThemeAtItsIndexToEveryKindOnAwakeAndWhenTheIndexIsSet()
    {
        // The object is not made active until SetActive(true) below, so the apply on awake runs
        // after every config and themeIndex 1 are in place.
        var go = Kit.Hidden(Kit.UI("Themed", null));
        var handler = go.AddComponent<ConfigHandler>();
        var rect = (RectTransform)go.transform;
        var image = go.AddComponent<Image>();
        var gradient = go.AddComponent<GradientColor>();
        var outline = go.AddComponent<GraphicOutline>();
        var strings = go.AddComponent<StringOwner>();
        var colors = go.AddComponent<ColorOwner>();
        var animation = go.AddComponent<CommonAnimationNew>();
        var raw = Kit.UI("Raw", go).AddComponent<RawImage>();
        var frames = Kit.Image("Frames", go).gameObject.AddComponent<SequenceAnimation>();
        var label = Kit.Text("Label", go);
        var multilingual = Kit.UI("Multilingual", go).AddComponent<MultilingualText>();
        // Each entry reads the themed member back, with the theme values in index order.
        var checks = new List<(Func<object> read, object[] values)>();
        void Add<TConfig>(string list, object target, string field, Func<object> read, params object[] values) where TConfig : new()
        {
            List(handler, list).Add(Config<TConfig>(target, field, values));
            checks.Add((read, values));
        }
        Add<RectTransformConfig>("rectTransformConfigs", rect, "anchorMin", () => rect.anchorMin, Vector2.zero, Vector2.one);
        Add<ColorConfig>("colorConfigs", image, "color", () => image.color, Color.red, Color.black);
        // The theme field names can differ from the component members they drive: "top" sets
        // colorTop, and "enableBehaviour" sets enabled.
        Add<GradientColorConfig>("gradientColorConfigs", gradient, "top", () => gradient.colorTop, Color.red, Color.black);
        Add<TextureConfig>("rawImageConfigs", raw, "texture", () => raw.texture, new Texture2D(1, 1), new Texture2D(1, 1));
        Add<SpriteConfig>("imageConfigs", image, "sprite", () => image.sprite, Kit.Blank("A"), Kit.Blank("B"));
        Add<SequenceAnimationConfig>("sequenceAnimationConfigs", frames, "spriteFrames", () => frames.SpriteFrames,
            new List<Sprite> { Kit.Blank("A1") }, new List<Sprite> { Kit.Blank("B1") });
        Add<TextConfig>("textConfigs", label, "text", () => label.text, "a", "b");
        Add<MultilingualTextConfig>("multilingualTextConfigs", multilingual, "text", () => multilingual.text, "a", "b");
        Add<GraphicOutLineConfig>("graphicOutLineConfigs", outline, "effectColor", () => outline.effectColor, Color.red, Color.black);
        Add<StringOwnerConfig>("stringOwnerConfigs", strings, "string", () => strings.Value, "a", "b");
        Add<CommonAnimationNewConfig>("commonAnimationNewConfigs", animation, "isLoop", () => animation.isLoop, false, true);
        Add<ColorOwnerConfig>("colorOwnerConfigs", colors, "color", () => colors.Value, Color.red, Color.black);
        Add<BehaviourConfig>("behaviourConfigs", animation, "enableBehaviour", () => animation.enabled, true, false);
        Kit.Set(handler, "themeIndex", 1);

        go.SetActive(true);
        foreach (var check in checks) Assert.Equal(check.values[1], check.read());

        handler.ThemeIndex = 0;
        foreach (var check in checks) Assert.Equal(check.values[0], check.read());
    }

    [Fact]
    public void ValidThemeCountIsTheSmallestThemeCountOverEveryConfigList()
    {
        var handler = new GameObject("Themed").AddComponent<ConfigHandler>();
        Assert.Equal(0, handler.ValidThemeCount);

        // Each list field in declaration order gets one config, with one fewer theme each time:
        // 14, then 13, and so on. The latest count is the minimum, even though lists not yet
        // filled are empty, so empty lists do not count. Ending at 2 means there are 13 such
        // fields.
        int count = 15;
        foreach (var field in typeof(ConfigHandler).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            if (!typeof(IList).IsAssignableFrom(field.FieldType)) continue;
            var config = Activator.CreateInstance(field.FieldType.GetGenericArguments()[0]);
            var themes = (IList)config.GetType().GetProperty("Themes").GetValue(config);
            for (int i = --count; i > 0; i--) themes.Add(Activator.CreateInstance(themes.GetType().GetGenericArguments()[0]));
            List(handler, field.Name).Add(config);
            Assert.Equal(count, handler.ValidThemeCount);
        }
        Assert.Equal(2, count);
    }

    [Fact]
    public void ApplyRefusesNoThemesAnIndexOutOfRangeAndNoTarget()
    {
        var image = Kit.Image("Image", null);
        IConfig<ColorTheme, Graphic> config = Config<ColorConfig>(image, "color", Color.red);
        // With one theme, only index 0 is in range, so -1 and 1 throw.
        Assert.Throws<ArgumentOutOfRangeException>(() => config.Apply(-1));
        Assert.Throws<ArgumentOutOfRangeException>(() => config.Apply(1));
        Assert.Throws<InvalidOperationException>(() => ((IConfig<ColorTheme, Graphic>)Config<ColorConfig>(image, "color")).Apply(0));
        // A themes list set to null is refused the same way as an empty one.
        Kit.Set(config, "colorThemes", null);
        Assert.Throws<InvalidOperationException>(() => config.Apply(0));
        // None of the refused calls changed the image, which keeps its default white.
        Assert.Equal(Color.white, image.color);
        Assert.Throws<ArgumentNullException>(() => ((IConfig<ColorTheme, Graphic>)Config<ColorConfig>(null, "color", Color.red)).Apply(0));
    }
}
