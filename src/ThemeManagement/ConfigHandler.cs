/*
 * Switches a set of UI elements between numbered themes. Each serialized list holds configs, and
 * each config pairs one target with its own list of themes. ApplyTheme passes the same index to
 * every config in every list, and each config applies its theme at that index to its target. Awake
 * applies the serialized index once when the component loads, and setting ThemeIndex stores the
 * value and applies it again. ValidThemeCount reports the smallest theme count among all configs,
 * which is the bound an index must stay below for every config to accept it.
 */
using System.Collections.Generic;
using ThemeManagement.Configs;
using ThemeManagement.Owners;
using ThemeManagement.Themes;
using UGUIExtend;
using UiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace ThemeManagement
{
    /// <summary>
    /// Unity refuses to add a second ConfigHandler to the same GameObject.
    /// </summary>
    [DisallowMultipleComponent]
    public sealed class ConfigHandler : MonoBehaviour
    {
        /// <summary>
        /// Serialized starting index. Unity writes this field directly, so changing it in the
        /// Inspector does not call ApplyTheme; it takes effect only through Awake or through the
        /// ThemeIndex setter.
        /// </summary>
        [SerializeField]
        private int themeIndex;
        
        public int ThemeIndex
        {
            get
            {
                return themeIndex;
            }
            // The field is assigned before ApplyTheme runs, so if a config throws for an
            // out-of-range index, the stored index has already changed. Assigning the current
            // value again still applies every theme again.
            set
            {
                ApplyTheme(themeIndex = value);
            }
        }

        /// <summary>
        /// Applies the serialized index when the component loads, so targets show the chosen theme
        /// without any caller touching ThemeIndex; an index that some config rejects throws here.
        /// </summary>
        private void Awake()
        {
            ApplyTheme(themeIndex);
        }

        /// <summary>
        /// Each cast to IConfig is needed because Config implements Apply explicitly, so Apply
        /// cannot be reached through the concrete config type. Lists run in the fixed order below,
        /// and configs run in list order. The first config that throws stops the pass, for example
        /// one with only two themes when the index is 2. Earlier targets are then left on the new
        /// theme and later ones on the old.
        /// </summary>
        private void ApplyTheme(int newThemeIndex)
        {
            rectTransformConfigs.ForEach(config => ((IConfig<RectTransformTheme, RectTransform>) config).Apply(newThemeIndex));
            colorConfigs.ForEach(config => ((IConfig<ColorTheme, Graphic>) config).Apply(newThemeIndex));
            gradientColorConfigs.ForEach(config => ((IConfig<GradientColorTheme, GradientColor>) config).Apply(newThemeIndex));
            rawImageConfigs.ForEach(config => ((IConfig<TextureTheme, RawImage>) config).Apply(newThemeIndex));
            imageConfigs.ForEach(config => ((IConfig<SpriteTheme, Image>) config).Apply(newThemeIndex));
            sequenceAnimationConfigs.ForEach(config => ((IConfig<SequenceAnimationTheme, SequenceAnimation>) config).Apply(newThemeIndex));
            textConfigs.ForEach(config => ((IConfig<TextTheme, Text>) config).Apply(newThemeIndex));
            multilingualTextConfigs.ForEach(config => ((IConfig<MultilingualTextTheme, MultilingualText>) config).Apply(newThemeIndex));
            graphicOutLineConfigs.ForEach(config => ((IConfig<GraphicOutLineTheme, GraphicOutline>) config).Apply(newThemeIndex));
            stringOwnerConfigs.ForEach(config => ((IConfig<StringOwnerTheme, StringOwner>) config).Apply(newThemeIndex));
            commonAnimationNewConfigs.ForEach(config => ((IConfig<CommonAnimationNewTheme, CommonAnimationNew>) config).Apply(newThemeIndex));
            colorOwnerConfigs.ForEach(config => ((IConfig<ColorOwnerTheme, ColorOwner>) config).Apply(newThemeIndex));
            // Behaviour configs run last, so components are enabled or disabled after every other
            // property in this pass has been set.
            behaviourConfigs.ForEach(config => ((IConfig<BehaviourTheme, Behaviour>) config).Apply(newThemeIndex));
        }

        /// <summary>
        /// Minimum of Themes.Count over every config in all thirteen lists. Example: configs
        /// holding 3, 2 and 4 themes give 2, so only indices 0 and 1 are accepted by every config.
        /// Nothing here checks themeIndex against this value; callers use it to bound the index
        /// they assign. A new config list needs its own loop here, as well as a field and a line in
        /// ApplyTheme.
        /// </summary>
        public int ValidThemeCount
        {
            get
            {
                var result   = 0;
                // isSeeded lets the first config found in any list set the starting value;
                // starting from 0 instead would make every Mathf.Min call return 0.
                var isSeeded = false;
                
                foreach (var config in rectTransformConfigs)
                {
                    if (!isSeeded)
                    {
                        isSeeded = true;
                        result   = config.Themes.Count;
                    }
                    else
                    {
                        result = Mathf.Min(config.Themes.Count, result);
                    }
                }
                
                foreach (var config in colorConfigs)
                {
                    if (!isSeeded)
                    {
                        isSeeded = true;
                        result   = config.Themes.Count;
                    }
                    else
                    {
                        result = Mathf.Min(config.Themes.Count, result);
                    }
                }
                
                foreach (var config in gradientColorConfigs)
                {
                    if (!isSeeded)
                    {
                        isSeeded = true;
                        result   = config.Themes.Count;
                    }
                    else
                    {
                        result = Mathf.Min(config.Themes.Count, result);
                    }
                }
                
                foreach (var config in rawImageConfigs)
                {
                    if (!isSeeded)
                    {
                        isSeeded = true;
                        result   = config.Themes.Count;
                    }
                    else
                    {
                        result = Mathf.Min(config.Themes.Count, result);
                    }
                }
                
                foreach (var config in imageConfigs)
                {
                    if (!isSeeded)
                    {
                        isSeeded = true;
                        result   = config.Themes.Count;
                    }
                    else
                    {
                        result = Mathf.Min(config.Themes.Count, result);
                    }
                }
                
                foreach (var config in sequenceAnimationConfigs)
                {
                    if (!isSeeded)
                    {
                        isSeeded = true;
                        result   = config.Themes.Count;
                    }
                    else
                    {
                        result = Mathf.Min(config.Themes.Count, result);
                    }
                }
                
                foreach (var config in textConfigs)
                {
                    if (!isSeeded)
                    {
                        isSeeded = true;
                        result   = config.Themes.Count;
                    }
                    else
                    {
                        result = Mathf.Min(config.Themes.Count, result);
                    }
                }
                
                foreach (var config in multilingualTextConfigs)
                {
                    if (!isSeeded)
                    {
                        isSeeded = true;
                        result   = config.Themes.Count;
                    }
                    else
                    {
                        result = Mathf.Min(config.Themes.Count, result);
                    }
                }
                
                foreach (var config in graphicOutLineConfigs)
                {
                    if (!isSeeded)
                    {
                        isSeeded = true;
                        result   = config.Themes.Count;
                    }
                    else
                    {
                        result = Mathf.Min(config.Themes.Count, result);
                    }
                }
                
                foreach (var config in stringOwnerConfigs)
                {
                    if (!isSeeded)
                    {
                        isSeeded = true;
                        result   = config.Themes.Count;
                    }
                    else
                    {
                        result = Mathf.Min(config.Themes.Count, result);
                    }
                }
                
                foreach (var config in commonAnimationNewConfigs)
                {
                    if (!isSeeded)
                    {
                        isSeeded = true;
                        result   = config.Themes.Count;
                    }
                    else
                    {
                        result = Mathf.Min(config.Themes.Count, result);
                    }
                }
                
                foreach (var config in colorOwnerConfigs)
                {
                    if (!isSeeded)
                    {
                        isSeeded = true;
                        result   = config.Themes.Count;
                    }
                    else
                    {
                        result = Mathf.Min(config.Themes.Count, result);
                    }
                }
                
                foreach (var config in behaviourConfigs)
                {
                    if (!isSeeded)
                    {
                        isSeeded = true;
                        result   = config.Themes.Count;
                    }
                    else
                    {
                        result = Mathf.Min(config.Themes.Count, result);
                    }
                }

                // Returns 0 when every list is empty, because no loop body ran.
                return result;
            }
        }

        /// <summary>
        /// Each list starts empty, so a newly added component can be iterated here and in
        /// ApplyTheme without error. Each element carries its own target and its own theme list.
        /// </summary>
        [SerializeField]
        private List<RectTransformConfig> rectTransformConfigs = new List<RectTransformConfig>();

        [SerializeField]
        private List<ColorConfig> colorConfigs = new List<ColorConfig>();

        [SerializeField]
        private List<GradientColorConfig> gradientColorConfigs = new List<GradientColorConfig>();

        [SerializeField]
        private List<TextureConfig> rawImageConfigs = new List<TextureConfig>();

        [SerializeField]
        private List<SpriteConfig> imageConfigs = new List<SpriteConfig>();

        [SerializeField]
        private List<SequenceAnimationConfig> sequenceAnimationConfigs = new List<SequenceAnimationConfig>();

        [SerializeField]
        private List<TextConfig> textConfigs = new List<TextConfig>();

        [SerializeField]
        private List<MultilingualTextConfig> multilingualTextConfigs = new List<MultilingualTextConfig>();

        [SerializeField]
        private List<GraphicOutLineConfig> graphicOutLineConfigs = new List<GraphicOutLineConfig>();

        [SerializeField]
        private List<StringOwnerConfig> stringOwnerConfigs = new List<StringOwnerConfig>();

        [SerializeField]
        private List<CommonAnimationNewConfig> commonAnimationNewConfigs = new List<CommonAnimationNewConfig>();

        [SerializeField]
        private List<ColorOwnerConfig> colorOwnerConfigs = new List<ColorOwnerConfig>();

        [SerializeField]
        private List<BehaviourConfig> behaviourConfigs = new List<BehaviourConfig>();
    }
}
