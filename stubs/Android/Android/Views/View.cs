// Stand-in for Android.Views (Android host): written from this repository's callers; not the real API.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using AndroidHost;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public enum TextAlignment
    {
        Gravity = 1,
        TextStart = 2,
        TextEnd = 3,
        Center = 4
    }

    /// <summary>A view holds its state; nothing is measured or drawn.</summary>
    public class View : Java.Lang.Object
    {
        private readonly Dictionary<int, Java.Lang.Object> _keyedTags = new Dictionary<int, Java.Lang.Object>();
        private bool _touchDown;

        internal static View FocusedView;

        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public int Id { get; set; } = -1;

        /// <summary>The @+id name the view was inflated with (for the phone's screen and taps).</summary>
        internal string IdName { get; set; }

        /// <summary>The XML attributes the view was inflated with; null for views built in code.</summary>
        public IAttributeSet Attributes { get; internal set; }

        public ViewGroup Parent { get; internal set; }

        public ViewStates Visibility { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Pressed { get; set; }

        public Drawable Background { get; set; }

        /// <summary>The drawable resource last set with SetBackgroundResource.</summary>
        internal int BackgroundResource { get; private set; }

        public string ContentDescription { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();

        /// <summary>A line layout: a shown leaf is one line high; see ViewGroup for containers.</summary>
        public int Height => Visibility == ViewStates.Gone ? 0 : this is ViewGroup g ? g.ContentHeight : 1;

        /// <summary>Lines above this view in its parent: the heights of the shown earlier siblings in a vertical parent.</summary>
        public int Top => Parent != null && Parent.Vertical ? Parent.Children.TakeWhile(c => c != this).Sum(c => c.Height) : 0;

        public int Width => 0;
        public int MeasuredWidth => 0;

        public bool IsTextAlignmentResolved => true;

        public TextAlignment TextAlignment { get; set; } = TextAlignment.Gravity;

        public IBinder WindowToken => null;

        public event EventHandler Click;

        public void SetBackgroundResource(int resid)
        {
            BackgroundResource = resid;
            Background = new ResourceDrawable(resid);
        }

        public void SetTag(int key, Java.Lang.Object tag) => _keyedTags[key] = tag;

        public Java.Lang.Object GetTag(int key) => _keyedTags.TryGetValue(key, out var tag) ? tag : null;

        public virtual bool PerformClick()
        {
            if (Click == null)
            {
                return false;
            }

            Click(this, EventArgs.Empty);
            return true;
        }

        /// <summary>A down then up on an enabled view is a click, run from the queue as the platform does.</summary>
        public bool DispatchTouchEvent(MotionEvent e)
        {
            if (!Enabled)
            {
                return false;
            }

            if (e.Action == MotionEventActions.Down)
            {
                _touchDown = true;
            }
            else if (e.Action == MotionEventActions.Up && _touchDown)
            {
                _touchDown = false;
                Post(() => PerformClick());
            }

            return true;
        }

        public bool Post(Action action)
        {
            UiThread.Post(action);
            return true;
        }

        internal void RequestFocus() => FocusedView = this;

        public void ClearFocus()
        {
            if (FocusedView == this)
            {
                FocusedView = null;
            }
        }

        public View FindViewById(int id) => id == -1 ? null : Find(v => v.Id == id);

        /// <summary>Depth-first search of this view and its descendants; a view of another type throws like a failed cast.</summary>
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        internal View Find(Func<View, bool> match)
        {
            if (match(this))
            {
                return this;
            }

            return (this as ViewGroup)?.Children.Select(c => c.Find(match)).FirstOrDefault(v => v != null);
        }

        internal View Root => Parent == null ? this : Parent.Root;
    }

    public class ViewGroup : View
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        internal IReadOnlyList<View> Children => _children;

        /// <summary>Children stacked top to bottom: vertical LinearLayouts (and their vertical kinds, lists).</summary>
        internal virtual bool Vertical => false;

        internal int ContentHeight => Vertical ? _children.Sum(c => c.Height) : _children.Select(c => c.Height).DefaultIfEmpty(0).Max();

        public int ChildCount => _children.Count;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public void AddView(View child)
        {
            if (child.Parent != null)
            {
                throw new Java.Lang.Exception("IllegalStateException: The specified child already has a parent.");
            }

            child.Parent = this;
            _children.Add(child);
        }

        public void RemoveView(View child)
        {
            if (_children.Remove(child))
            {
                child.Parent = null;
            }
        }

        public void RemoveAllViews()
        {
            foreach (var child in _children)
            {
                child.Parent = null;
            }

            _children.Clear();
        }

        public void UpdateViewLayout(View view, LayoutParams layoutParams) => view.LayoutParameters = layoutParams;

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        protected ContextThemeWrapper()
        {
        }
    }

    /// <summary>The window of an activity or dialog: its decor view holds the content.</summary>
    public class Window : Java.Lang.Object
    {
        internal Window(Context context)
        {
            DecorView = new Android.Widget.FrameLayout(context);
        }

        public View DecorView { get; }
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        private MotionEvent(MotionEventActions action)
        {
            Action = action;
        }

        public MotionEventActions Action { get; }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action);
    }

    /// <summary>Layout passes do not happen on the stand-in phone, so listeners are only kept.</summary>
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        private readonly List<IOnGlobalLayoutListener> _listeners = new List<IOnGlobalLayoutListener>();

        public interface IOnGlobalLayoutListener
        {
            void OnGlobalLayout();
        }

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => _listeners.Add(listener);
    }

    public interface IMenuItem
    {
        int ItemId { get; }

        IMenuItem SetChecked(bool check);

        IMenuItem SetCheckable(bool checkable);

        IMenuItem SetTitle(string title);

        IMenuItem SetIcon(Drawable icon);
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
    }

    /// <summary>A menu read from menu XML: a flat list of items (groups flattened).</summary>
    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        public List<MenuItem> Items { get; } = new List<MenuItem>();

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public int ItemId { get; set; }
        public string IdName { get; set; }
        public string Title { get; set; }
        public bool Checkable { get; set; }
        public bool Checked { get; set; }
        public bool Visible { get; set; } = true;
        public Drawable Icon { get; set; }

        public IMenuItem SetChecked(bool check)
        {
            Checked = check;
            return this;
        }

        public IMenuItem SetCheckable(bool checkable)
        {
            Checkable = checkable;
            return this;
        }

        public IMenuItem SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public IMenuItem SetIcon(Drawable icon)
        {
            Icon = icon;
            return this;
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0
    }

    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;
    }
}

namespace Android.Util
{
    /// <summary>The attributes of one element of a layout XML.</summary>
    public interface IAttributeSet
    {
        /// <summary>The value of the attribute with that local name (in namespace ns, or any namespace when ns is null); null when absent.</summary>
        string GetAttributeValue(string ns, string name);
    }
}
