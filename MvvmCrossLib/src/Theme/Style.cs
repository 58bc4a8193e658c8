/*
 * Describes one named visual style read from theme JSON: colours as strings, border size, corner
 * radius, text colour, a font and the name of a parent style. FillFromParent lets one style
 * inherit from another. Each field left unset is taken from the parent, while fields the style
 * sets itself win. A string counts as unset when null or "", a size when 0, and the font when
 * null. The copy constructor copies every field across.
 */
using Newtonsoft.Json;

namespace MvvmCrossLib.Theme
{
    /// <summary>
    /// Using for theme manager
    /// </summary>
    public class Style
    {
        public Style()
        {
        }

        /// <summary>
        /// Style constructor
        /// </summary>
        /// <param name="style"></param>
        public Style(Style style)
        {
            // Font is a class, so the copy shares the same FontTheme object with the source, and
            // changing its Size through one changes it for both.
            Parent = style.Parent;
            BackgroundColor = style.BackgroundColor;
            GradientColorEnd = style.GradientColorEnd;
            ForegroundColor = style.ForegroundColor;
            SecondForegroundColor = style.SecondForegroundColor;
            BorderColor = style.BorderColor;
            BorderSize = style.BorderSize;
            CornerRadius = style.CornerRadius;
            TextColor = style.TextColor;
            Font = style.Font;
        }

        [JsonProperty("Parent")]
        public string Parent { get; set; }

        [JsonProperty("BackgroundColor")]
        public string BackgroundColor { get; set; }

        [JsonProperty("GradientColorEnd")]
        public string GradientColorEnd { get; set; }

        [JsonProperty("ForegroundColor")]
        public string ForegroundColor { get; set; }

        [JsonProperty("SecondForegroundColor")]
        public string SecondForegroundColor { get; set; }

        [JsonProperty("BorderColor")]
        public string BorderColor { get; set; }

        [JsonProperty("BorderSize")]
        public float BorderSize { get; set; }

        [JsonProperty("CornerRadius")]
        public float CornerRadius { get; set; }

        [JsonProperty("TextColor")]
        public string TextColor { get; set; }

        [JsonProperty("Font")]
        public FontTheme Font { get; set; }

        /// <summary>
        /// The parent must not be null. Parent itself is not copied here, so the style keeps its
        /// own Parent name.
        /// </summary>
        public void FillFromParent(Style parent)
        {
            if (string.IsNullOrEmpty(BackgroundColor))
            {
                BackgroundColor = parent.BackgroundColor;
            }

            if (string.IsNullOrEmpty(GradientColorEnd))
            {
                GradientColorEnd = parent.GradientColorEnd;
            }

            if (string.IsNullOrEmpty(ForegroundColor))
            {
                ForegroundColor = parent.ForegroundColor;
            }

            if (string.IsNullOrEmpty(SecondForegroundColor))
            {
                SecondForegroundColor = parent.SecondForegroundColor;
            }

            // A size of 0 counts as unset, so a style cannot force a 0 border under a parent that
            // has one: an own size of 0 with a parent size of 2 gives 2.
            if (BorderSize == 0)
            {
                BorderSize = parent.BorderSize;
            }

            if (CornerRadius == 0)
            {
                CornerRadius = parent.CornerRadius;
            }

            if (string.IsNullOrEmpty(TextColor))
            {
                TextColor = parent.TextColor;
            }

            if (string.IsNullOrEmpty(BorderColor))
            {
                BorderColor = parent.BorderColor;
            }

            // The whole FontTheme is inherited as one object, so a style with its own Font takes
            // none of the parent's font fields, even ones its own font leaves null.
            if (Font == null)
            {
                Font = parent.Font;
            }
        }
    }
}
