/// <summary>
/// An object that shows a localized text.
/// </summary>
public interface ILocalized
{
    /// <summary>
    /// Shows the text again in the current language.
    /// </summary>
    void Localize();
}
