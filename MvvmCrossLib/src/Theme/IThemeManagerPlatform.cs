namespace MvvmCrossLib.Theme
{
    /// <summary>
    /// The platform part of ThemeManager: holds the current theme and styles the native views.
    /// </summary>
    public interface IThemeManagerPlatform
    {
        Theme Current { get; set; }

        void Apply<TKey>(TKey view, string typeViewName, string controlName, string typeControl) where TKey : class;

        void Apply<TKey>(TKey view, string styleName = "") where TKey : class;

        void SetTheme(Theme theme);
    }
}
