// Stand-in for Android.Widget (Android host): written from this repository's callers; not the real API.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        private string _text = "";

        public TextView(Context context) : base(context)
        {
        }

        /// <summary>Setting a different text raises TextChanged, as the platform's text watcher does.</summary>
        public string Text
        {
            get => _text;
            set
            {
                var old = _text;
                _text = value ?? "";
                if (old != _text)
                {
                    TextChanged?.Invoke(this, new TextChangedEventArgs(_text, 0, old.Length, _text.Length));
                }
            }
        }

        public string Hint { get; set; }

        public int CurrentTextColor { get; private set; } = unchecked((int)0xFF000000);

        public float TextSize { get; set; } = 14;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>
        /// Only the list's default color is kept, so pressed or disabled state colors never apply,
        /// unlike Android, where the text color follows the view's state.
        /// </summary>
        public void SetTextColor(ColorStateList colors) => CurrentTextColor = colors.DefaultColor;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class CompoundButton : Button
    {
        private bool _checked;

        public CompoundButton(Context context) : base(context)
        {
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                }
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>A click toggles the check first, as on the platform.</summary>
        public override bool PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
            return true;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        internal Bitmap Bitmap { get; private set; }

        public void SetImageBitmap(Bitmap bm) => Bitmap = bm;
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        internal Color? ColorFilter { get; private set; }

        /// <summary>
        /// The PorterDuff mode is ignored and only the color is recorded, unlike Android, which
        /// blends the filter into the drawn image by that mode.
        /// </summary>
        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = color;
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        internal override bool Vertical => Attributes?.GetAttributeValue(null, "orientation") == "vertical";
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        internal int ScrollY { get; private set; }

        /// <summary>
        /// The x offset is dropped and y is stored unclamped, unlike Android's ScrollView, which
        /// keeps the scroll within its content.
        /// </summary>
        public void ScrollTo(int x, int y) => ScrollY = y;
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context)
        {
        }

        internal override bool Vertical => true;
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context)
        {
        }

        internal override bool Vertical => false;
    }

    /// <summary>A number wheel; Value stays within MinValue..MaxValue.</summary>
    public class NumberPicker : LinearLayout
    {
        private int _value;

        public NumberPicker(Context context) : base(context)
        {
        }

        public int MinValue { get; set; }

        public int MaxValue { get; set; }

        public int Value
        {
            get => _value;
            set => _value = Math.Min(Math.Max(value, MinValue), MaxValue);
        }
    }

    /// <summary>The texts a notification's custom layout shows, by view id.</summary>
    public class RemoteViews : Java.Lang.Object
    {
        /// <summary>
        /// The package name is ignored in this stub.
        /// </summary>
        public RemoteViews(string packageName, int layoutId)
        {
            LayoutId = layoutId;
        }

        internal int LayoutId { get; }

        internal Dictionary<int, string> Texts { get; } = new Dictionary<int, string>();

        public void SetTextViewText(int viewId, string text) => Texts[viewId] = text;

        public void SetTextViewText(int viewId, Java.Lang.ICharSequence text) => Texts[viewId] = text?.ToString();
    }
}
