namespace ThemeManagement.Owners
{
    /// <summary>
    /// Holds one value that themes can replace.
    /// </summary>
    public interface IOwner<TValue>
    {
        TValue Value { get; set; }
    }
}
