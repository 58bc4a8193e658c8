/*
 * Gives Android views a themed look by replacing their background with a drawable that paints a
 * Style. The platform theme manager looks up a style name in the current theme, wraps a new Style
 * built from it in ThemeDrawable and sets that as the view's Background; Draw then paints it on
 * every redraw. SetThemeControls styles a view by its type name. It then uses reflection to style
 * each of the view's properties whose value is a View, trying style names from most to least
 * specific. Current has to be set, directly or through SetTheme, before any style can be found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCrossLib.Theme;
using Color = Android.Graphics.Color;

namespace MvvmCrossLib.Droid.Theme
{
    /// <summary>
    /// Draws a style-driven background for a view: fill, optional vertical gradient, border,
    /// rounded corners and, for controls with a Text property that are not a TextView (which draws
    /// its own text), the text centred on top. Control must be an Android View or Draw throws.
    /// </summary>
    public class ThemeDrawable<TKey> : Drawable
        where TKey : class
    {
        /// <summary>
        /// Fill, border and text each have their own paint, so the colour, fill style and stroke
        /// width of one do not change the others.
        /// </summary>
        private readonly Paint _paintBorder;
        private readonly Paint _paintBackground;
        private readonly Paint _paintText;
        /// <summary>
        /// Alpha from SetAlpha, 0 to 255. Draw applies it by scaling each paint's colour alpha, so
        /// 255 leaves colours as parsed.
        /// </summary>
        private int _alpha = 255;
        
        public Style StyleDrawable { get; set; }
        public TKey Control { get; set; }

        /// <summary>
        /// Reported as translucent, since colours, alpha and rounded corners can leave pixels
        /// uncovered.
        /// </summary>
        public override int Opacity => (int)Format.Translucent;

        /// <summary>
        /// The paints are created once and set up again on each Draw from the current StyleDrawable
        /// and Control.
        /// </summary>
        public ThemeDrawable(Style style, TKey view)
        {
            _paintBackground = new Paint();
            _paintBorder = new Paint();
            _paintText = new Paint();

            StyleDrawable = style;
            Control = view;
        }

        public override void Draw(Canvas canvas)
        {
            View view = Control as View;
            
            // The drawing area is the whole view at its Width and Height at draw time, so the
            // drawable follows later size changes.
            RectF rect = new RectF(0, 0, view.Width, view.Height);
            bool isDrawBorder = false;
            // set background color
            if (!String.IsNullOrEmpty(StyleDrawable.BackgroundColor))
            {
                // BackgroundColor may hold several comma-separated colours, and only the first is
                // parsed: "#FF0000,#00FF00" fills with #FF0000.
                string[] bgColors = StyleDrawable.BackgroundColor!.Split(',');
                _paintBackground.Color = Color.ParseColor(bgColors[0]);

                if (!string.IsNullOrEmpty(StyleDrawable.GradientColorEnd))
                {
                    Color endColor = Color.ParseColor(StyleDrawable.GradientColorEnd);
                    // The gradient runs vertically from y 0 to y 100 with mirror tiling. On a view
                    // taller than 100 pixels it reverses and repeats every 100 pixels rather than
                    // stretching to the view's height.
                    _paintBackground.SetShader(new LinearGradient(0, 0, 0, 100, _paintBackground.Color, endColor, Shader.TileMode.Mirror));
                }
            }
            else
            {
                // Without a style colour, the fill keeps the view's existing plain colour
                // background; any other kind of background gives a transparent fill.
                if (view.Background is ColorDrawable childDrawable)
                {
                    _paintBackground.Color = childDrawable.Color;
                }
                else
                {
                    _paintBackground.Color = Color.Transparent;
                }
            }

            // The alpha given to SetAlpha scales the colour's own alpha, which setting the colour
            // has just replaced.
            _paintBackground.Alpha = _paintBackground.Color.A * _alpha / 255;
            _paintBackground.SetStyle(Paint.Style.Fill);

            // A zero radius draws square rectangles here, and a positive radius draws rounded ones
            // below. A negative radius draws neither fill nor border.
            if (StyleDrawable.CornerRadius == 0)
            {
                canvas.DrawRect(rect, _paintBackground);
            }

            // A border needs both a colour, of which only the first comma-separated value is used,
            // and a size above zero. It is drawn after the fill, so it lies on top.
            if (!String.IsNullOrEmpty(StyleDrawable.BorderColor) && StyleDrawable.BorderSize > 0)
            {
                isDrawBorder = true;
                string[] borderColors = StyleDrawable.BorderColor!.Split(',');
                _paintBorder.Color = Color.ParseColor(borderColors[0]);

                _paintBorder.StrokeWidth = StyleDrawable.BorderSize;
                _paintBorder.SetStyle(Paint.Style.Stroke);

                if (StyleDrawable.CornerRadius == 0)
                {
                    canvas.DrawRect(rect, _paintBorder);
                }
            }


            // The fill and then the border use the same radius on both corner axes, so the border
            // follows the rounded fill exactly.
            if (StyleDrawable.CornerRadius > 0)
            {
                float cornerRadius = StyleDrawable.CornerRadius;
                canvas.DrawRoundRect(rect, cornerRadius, cornerRadius, _paintBackground);
                if (isDrawBorder)
                {
                    canvas.DrawRoundRect(rect, cornerRadius, cornerRadius, _paintBorder);
                }
            }

            // Reflection lets any control type with a string Text property get its text styled,
            // without knowing the control's class.
            Type type = Control.GetType();
            
            PropertyInfo textProperty = type.GetProperty("Text");
            // The text has its own paint, in the text colour, so the fill's colour or gradient
            // does not hide it.
            if (textProperty != null && textProperty.GetValue(Control, null) is string text && !String.IsNullOrEmpty(text))
            {
                // Alignment is copied only once it is resolved. Any other alignment value, or an
                // unresolved one, keeps the paint's earlier alignment, which is Left on the first
                // draw.
                if (view.IsTextAlignmentResolved)
                {
                    if (view.TextAlignment == TextAlignment.Center || view.TextAlignment == TextAlignment.Gravity)
                    {
                        _paintText.TextAlign = Paint.Align.Center;
                    }
                    else if (view.TextAlignment == TextAlignment.TextEnd)
                    {
                        _paintText.TextAlign = Paint.Align.Right;
                    }
                    else if (view.TextAlignment == TextAlignment.TextStart)
                    {
                        _paintText.TextAlign = Paint.Align.Left;
                    }
                }
              // A style text colour sets the paint. Without one, the paint keeps its earlier
              // colour unless the control's current colour is read below.
              if (!String.IsNullOrEmpty(StyleDrawable.TextColor))
              {
                  _paintText.Color = Color.ParseColor(StyleDrawable.TextColor);
              }
              // The first public method whose name contains SetTextColor and that takes a
              // ColorStateList is called with one.
              List<MethodInfo> methodsTextColor =  type.GetMethods().Where(m => m.Name.Contains("SetTextColor") && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(Android.Content.Res.ColorStateList)).ToList();
              if (methodsTextColor != null && methodsTextColor.Count > 0)
              {
                  MethodInfo setTextColorMethod = methodsTextColor.First();
                  // The style colour is also pushed to the control, so a TextView, which draws its
                  // own text, shows the same colour.
                  if (!String.IsNullOrEmpty(StyleDrawable.TextColor))
                  {
                      Color color = Color.ParseColor(StyleDrawable.TextColor);
                      Android.Content.Res.ColorStateList colorState = Android.Content.Res.ColorStateList.ValueOf(color);
                      setTextColorMethod?.Invoke(Control, new object[] {colorState});
                  }
                  else
                  {
                      // With no style colour, the control's current text colour goes to both the
                      // paint and the control, so drawn text matches it. A control without
                      // CurrentTextColor leaves the paint unchanged.
                      PropertyInfo textColorProperty = type.GetProperty("CurrentTextColor");
                      if (textColorProperty != null)
                      {
                          int textColor = (int)textColorProperty.GetValue(Control, null);
                          _paintText.Color = new Color(textColor);
                          Android.Content.Res.ColorStateList colorState = Android.Content.Res.ColorStateList.ValueOf(new Color(textColor));
                          setTextColorMethod?.Invoke(Control, new object[] { colorState });
                      }
                  }
              }

              if (StyleDrawable.Font != null)
              {
                  // A positive style size takes precedence; otherwise the control's own TextSize
                  // is used, so the drawn text matches the control.
                  if (StyleDrawable.Font.Size > 0)
                  {
                      _paintText.TextSize = StyleDrawable.Font.Size;
                  }
                  else
                  {
                      PropertyInfo propInfo = type.GetProperty("TextSize");
                      if (propInfo != null && propInfo.CanRead)
                      {
                          _paintText.TextSize = (float)propInfo.GetValue(Control, null);
                      }
                  }
                  // Bold builds a bold typeface from the default one. When IsBold is false, the
                  // typeface is left as it was.
                  if (StyleDrawable.Font.IsBold)
                  {
                      Typeface font = Typeface.Create(Typeface.Default, TypefaceStyle.Bold);
                      _paintText.SetTypeface(font);
                  }
              }
              // A TextView draws its own text, so the text is measured and drawn only for other
              // controls.
              if (!(Control is TextView))
              {
                  Rect bounds = new Rect();
                  int cWidth = view.Width / 2;
                  int cHeight = view.Height / 2;
                  _paintText.GetTextBounds(text, 0, text.Length, bounds);
                  float textWidth = _paintText.MeasureText(text);
                  // Text alpha is scaled like the fill's: a colour alpha of 255 with SetAlpha(128)
                  // gives 255 * 128 / 255 = 128.
                  _paintText.Alpha = _paintText.Color.A * _alpha / 255;
                  // x is the centre moved by the paint's alignment, so the measured width is centred;
                  // y is half the view height plus half the text bounds height, used as the baseline.
                  float x = _paintText.TextAlign == Paint.Align.Center ? cWidth : _paintText.TextAlign == Paint.Align.Right ? cWidth + textWidth / 2 : cWidth - textWidth / 2;
                  // Example: a 200 by 50 view gives cWidth 100 and cHeight 25. For text 60 wide,
                  // Left alignment gives x = 100 - 30 = 70, so the text spans 70 to 130; Right
                  // gives x = 130, its right edge. Text bounds 20 high put the baseline at 25 + 10
                  // = 35.
                  canvas.DrawText(text, x, cHeight + bounds.Height() / 2, _paintText);
              }
            }
        }

        /// <summary>
        /// The value is only stored. It takes effect on the next Draw, which applies it to the fill
        /// and text paints.
        /// </summary>
        public override void SetAlpha(int alpha)
        {
            _alpha = alpha;
        }

        /// <summary>
        /// The filter reaches only the fill and text paints; the border paint draws unfiltered.
        /// </summary>
        public override void SetColorFilter(ColorFilter colorFilter)
        {
            _paintBackground.SetColorFilter(colorFilter);
            _paintText.SetColorFilter(colorFilter);
        }
    }

    /// <summary>
    /// Holds the current theme and turns style names into ThemeDrawable backgrounds on Android
    /// views.
    /// </summary>
    public class ThemeManagerPlatform : IThemeManagerPlatform
    {
        private MvvmCrossLib.Theme.Theme _current;

        public MvvmCrossLib.Theme.Theme Current 
        {
            get => _current;
            set
            {
                // The controls list is filled before the new theme is stored, and only on the
                // first assignment, because InitControls checks _isInit.
                InitControls();
                _current = value;
            }
        }
        private readonly List<View> _supportedControls = new List<View>();
        private bool _isInit = false;

        public ThemeManagerPlatform()
        {
        }

        private void InitControls()
        {
            if (!_isInit)
            {
                // The flag is set before adding, so the six controls are created once per manager
                // instance.
                _isInit = true;
                AddSupportedControls();
            }
        }

        private void AddSupportedControls()
        {
            // The controls are built on the application context rather than on an activity.
            var context = global::Android.App.Application.Context;
            _supportedControls.Add(new View(context));
            _supportedControls.Add(new LinearLayout(context));
            _supportedControls.Add(new RelativeLayout(context));
            _supportedControls.Add(new global::Android.Widget.CheckBox(context));
            _supportedControls.Add(new global::Android.Widget.TextView(context));
            _supportedControls.Add(new global::Android.Widget.Button(context));
        }

        /// <summary>
        /// Each step below has its own try, so one failing Apply or property getter does not stop
        /// the remaining properties from being styled.
        /// </summary>
        public static void SetThemeControls<TKey>(TKey view) where TKey : class
        {
            try
            {
                Type type = null;
                string typeViewName = "";
                try
                {
                    type = view.GetType();
                    typeViewName = type.Name;
                    // All three names are the view's type name, so for a view of type LoginView
                    // the lookup tries "LoginView.LoginView.LoginView", then "LoginView.LoginView"
                    // twice, then "LoginView".
                    MvvmCross.Base.MvxSingleton<IThemeManager>.Instance.Apply(view, typeViewName, typeViewName, typeViewName);
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine("ThemeManagerPlatform SetThemeControls is failed. Apply style View:" + typeViewName);
                }
                IList<PropertyInfo> props = null;
                try
                {
                    // If this throws, props stays null and the loop below throws into the outer
                    // catch, so no child control is styled.
                    IEnumerable<PropertyInfo> propsList2 = type.GetRuntimeProperties();
                    props = new List<PropertyInfo>(propsList2)
                        .Where(IsNeedProperty()).ToList();
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine("ThemeManagerPlatform SetThemeControls is failed. Apply style View:view");
                }
                
                foreach (PropertyInfo prop in props)
                {
                    object value = null;
                    try
                    {
                        // A getter that throws is logged, and its property is skipped because
                        // value stays null.
                        value = prop.GetValue(view, null);
                    }
                    catch (System.Exception ex)
                    {
                        Console.WriteLine("ThemeManagerPlatform SetThemeControls is failed. Prop GetValue:prop");
                    }
                    
                    if (value != null)
                    {
                        if (value is View || value is ViewGroup)
                        {
                            string typeControlName = "";
                            try
                            {
                                typeControlName = prop.Name;
                                // The property name serves as the control name and the value's
                                // runtime type as the type, so two Buttons in different properties
                                // can get different styles.
                                var typeControl = value.GetType().Name;
                                MvvmCross.Base.MvxSingleton<IThemeManager>.Instance.Apply(value, typeViewName, typeControlName, typeControl);
                            }
                            catch (System.Exception ex)
                            {
                                Console.WriteLine("ThemeManagerPlatform SetThemeControls is failed. Apply style Control:" + typeControlName);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("ThemeManagerPlatform SetThemeControls is failed. Exception:" + e.ToString());
            }
        }
        
        private static Func<PropertyInfo, bool> IsNeedProperty()
        {
            return p => CheckNeedProperty(p);
        }

        /// <summary>
        /// A type is accepted when it, or one of its base types, lies in a namespace containing
        /// ".View" or ".Widget". Android.Widget.Button matches at once, while string climbs to
        /// Object in System and is rejected.
        /// </summary>
        private static bool CheckNeedProperty(PropertyInfo p)
        {
            // Single-dimensional arrays are rejected before the namespace walk, so an array of
            // views is not treated as a view.
            if ((!p.PropertyType.IsClass && p.PropertyType.IsArray) || p.PropertyType.IsSZArray)
            {
                return false;
            }
            
            var currentType = p.PropertyType;
            while (currentType != null)
            {
                // "Android.Views" contains ".View", so any View subclass matches by the time the
                // walk reaches Android.Views.View.
                if (currentType.Namespace.Contains(".View") || currentType.Namespace.Contains(".Widget"))
                {
                    return true;
                }

                currentType = currentType.BaseType;
            }

            return false;
        }

        /// <summary>
        /// A null view, an empty name or an unknown style is logged and ignored. Current is read
        /// directly, so a theme has to be set first.
        /// </summary>
        public void Apply<TKey>(TKey view, string styleName = "") where TKey : class
        {
            if (view == null)
            {
                Console.WriteLine($"ThemeManagerPlatform Apply is failed. View is null. Type is {typeof(TKey)}");
                return;
            }

            if (String.IsNullOrEmpty(styleName))
            {
                Console.WriteLine($"ThemeManagerPlatform Apply is failed. StyleName is empty. Type is {typeof(TKey)}");
                return;
            }
            Style style = Current.GetStyleByName(styleName);
            if (style == null)
            {
                Console.WriteLine($"ThemeManagerPlatform Apply is failed. Style is null. Type is {typeof(TKey)}. StyleName is {styleName}");
                return;
            }

            DoApply(view, style);
        }

        public void Apply<TKey>(TKey view, string typeViewName, string controlName, string typeControl) where TKey : class
        {
            try
            {
                if (view == null)
                {
                    Console.WriteLine("ThemeManagerPlatform Apply is failed. View is null. Type is TKey, view " + typeViewName +
                                      ", name " + controlName + ", typeControl " + typeControl);
                    return;
                }

                if (String.IsNullOrEmpty(typeViewName))
                {
                    Console.WriteLine("ThemeManagerPlatform Apply is failed. TypeViewName is empty. Type is TKey");
                    return;
                }

                if (String.IsNullOrEmpty(controlName))
                {
                    Console.WriteLine("ThemeManagerPlatform Apply is failed. ControlName is empty. Type is TKey");
                    return;
                }

                if (String.IsNullOrEmpty(typeControl))
                {
                    Console.WriteLine("ThemeManagerPlatform Apply is failed. TypeControl is empty. Type is TKey");
                    return;
                }

                // Names are tried from most to least specific, and the && chain stops at the first
                // style found. For LoginView, SubmitButton and Button it tries
                // "LoginView.SubmitButton.Button", "LoginView.SubmitButton", "LoginView.Button"
                // and then "Button".
                if (!TryApplyStyle(view, $"{typeViewName}.{controlName}.{typeControl}") &&
                    !TryApplyStyle(view, $"{typeViewName}.{controlName}") &&
                    !TryApplyStyle(view, $"{typeViewName}.{typeControl}"))
                {
                    TryApplyStyle(view, $"{typeControl}");
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("ThemeManagerPlatform Apply is failed. Exception:" + e.ToString());
            }
        }

        /// <summary>
        /// Returns true when the name exists in the current theme, even if DoApply then fails and
        /// only logs. It returns false when there is no theme or no such style, which lets Apply
        /// move on to the next name.
        /// </summary>
        private bool TryApplyStyle<TKey>(TKey view, string styleName) where TKey : class
        {
            if (Current == null)
            {
                Console.WriteLine("TryApplyStyle Current style is null");
                return false;
            }
            Style style = Current.GetStyleByName(styleName);
            if (style != null)
            {
                DoApply(view, style);
                return true;
            }
            return false;
        }

        private void DoApply<TKey>(TKey? view, Style style) where TKey : class
        {
            try
            {
                // The drawable gets a Style built from the theme's style rather than the theme's
                // instance, and it replaces the view's whole Background. A control that is not a
                // View throws here, and the error is only logged.
                Style newStyle = new Style(style);
                (view as View).Background = new ThemeDrawable<TKey>(newStyle, view);
            }
            catch (System.Exception e)
            {
                Console.WriteLine("ThemeManagerPlatform DoApply is failed. Exception:" + e.ToString());
            }
        }

        /// <summary>
        /// Same as assigning Current, including the one-time control setup.
        /// </summary>
        public void SetTheme(MvvmCrossLib.Theme.Theme theme)
        {
            Current = theme;
        }
    }
}
