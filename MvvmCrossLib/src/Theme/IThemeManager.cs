/*
 * Styles views by style name or by view and control names, and loads a bundled theme; Apply
 * returns an IThemeManager, so calls can be chained.
 */
using System;

namespace MvvmCrossLib.Theme
{
    public interface IThemeManager
    {
        IThemeManager Apply<TKey>(TKey view, string typeViewName, string controlName, string typeControl) where TKey : class;

        IThemeManager Apply<TKey>(TKey view, string styleName = "") where TKey : class;

        bool SetThemeFromBundle(Type appType, string fileName);
    }
}
