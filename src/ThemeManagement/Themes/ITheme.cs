namespace ThemeManagement.Themes
{
    /// <summary>
    /// The settings of one theme for one kind of target.
    /// </summary>
    public interface ITheme<TTarget>
    {
        void Apply(TTarget target);
    }
}
