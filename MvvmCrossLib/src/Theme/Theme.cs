/*
 * Resolves styles by name from a name-to-Style dictionary. It walks each style's Parent chain so
 * that inherited fields are filled in before the style is returned.
 */
using System;
using System.Collections.Generic;

namespace MvvmCrossLib.Theme
{
    /// <summary>
    /// Using for theme manager
    /// </summary>
    public class Theme
    {
        private Dictionary<string, Style> _items { get; set; }

        /// <summary>
        /// Theme constructor
        /// </summary>
        /// <param name="items"></param>
        public Theme(Dictionary<string, Style> items)
        {
            _items = items;
        }

        /// <summary>
        /// Returns null for a name that is not in the dictionary. The name is also written to the
        /// console.
        /// </summary>
        public Style GetStyleByName(string styleName)
        {
            Console.WriteLine(styleName);
            if (!_items.ContainsKey(styleName))
            {
                return null;
            }
            return FillProperty(_items[styleName]);
        }

        /// <summary>
        /// The parent is filled first, so values reach the child through it: with C→B→A, B takes
        /// A's values, then C takes B's. Styles are changed in place in the dictionary. An unknown
        /// Parent name makes the indexer throw KeyNotFoundException.
        /// </summary>
        private Style FillProperty(Style style)
        {
            if (!string.IsNullOrEmpty(style.Parent))
            {
                var parent = _items[style.Parent];
                FillProperty(parent);
                style.FillFromParent(parent);
            }
            return style;
        }
    }
}
