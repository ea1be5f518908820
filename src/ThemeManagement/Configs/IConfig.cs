using ThemeManagement.Themes;

namespace ThemeManagement.Configs
{
    /// <summary>
    /// One target with a theme per index; Apply puts the theme at that index on the target.
    /// </summary>
    public interface IConfig<TTheme, TTarget>
        where TTheme : ITheme<TTarget>
    {
        TTarget Target { get; }

        void Apply(int index);
    }
}
