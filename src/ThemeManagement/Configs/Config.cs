/*
 * Shared base for every config: it stores one serialized target, leaves the theme list to each
 * subclass, and applies one theme by index after checking the list.
 */
using System;
using System.Collections.Generic;
using ThemeManagement.Themes;
using UnityEngine;

namespace ThemeManagement.Configs
{
    [Serializable]
    public abstract class Config<TTheme, TTarget> : IConfig<TTheme, TTarget>
        where TTheme : ITheme<TTarget>
    {
        [SerializeField]
        private TTarget target;

        public abstract List<TTheme> Themes { get; }

        TTarget IConfig<TTheme, TTarget>.Target
        {
            get
            {
                return target;
            }
        }

        /// <summary>
        /// Checks run in the order null, empty, then range, and the target is untouched if any
        /// check fails; with 3 themes, an index of 3 or -1 throws ArgumentOutOfRangeException.
        /// </summary>
        void IConfig<TTheme, TTarget>.Apply(int index)
        {
            if (Themes == null)
            {
                throw new InvalidOperationException("Themes 为 null，无法应用更改。");
            }

            if (Themes.Count == 0)
            {
                throw new InvalidOperationException("Themes 没有任何元素，无法应用更改。");
            }

            if (index < 0 || index >= Themes.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            Themes[index].Apply(target);
        }
    }
}
