// Stand-in for Android.Support (V4 Content/View/Widget, V7 App/Widget, Design) (Android host): written from this repository's callers; not the real API.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using AndroidHost;

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        /// <summary>The colour named by the id in the app's values/colors.xml ("#RRGGBB"); 0 when absent.</summary>
        public static int GetColor(Context context, int id)
        {
            // Android's ContextCompat.GetColor throws Resources.NotFoundException for an id it has
            // no colour for, but this stub never throws: an unknown id, a colour missing from
            // colors.xml or a value that fails to parse all give 0.
            foreach (var table in ResourceTable.All())
            {
                var name = table.Name("Color", id);
                if (name == null)
                {
                    continue;
                }

                try
                {
                    var value = table.Load("values", "colors").Root?.Elements("color").FirstOrDefault(e => (string)e.Attribute("name") == name)?.Value;
                    return value == null ? 0 : Color.ParseColor(value.Trim()).ToArgb();
                }
                catch (Java.Lang.Exception)
                {
                    return 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// Android's GetDrawable throws for an unknown id and returns the loaded drawable, but this
        /// stub checks nothing and only wraps the id in a ResourceDrawable.
        /// </summary>
        public static Drawable GetDrawable(Context context, int id) => new ResourceDrawable(id);
    }

    public static class FileProvider
    {
        /// <summary>
        /// Android's FileProvider checks the file against the provider's configured paths and
        /// throws IllegalArgumentException when it is outside them. This stub ignores the context
        /// and checks nothing, and the URI keeps only the file name, not its configured path.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
            Android.Net.Uri.Parse("content://" + authority + "/" + System.IO.Path.GetFileName(file.AbsolutePath));
    }
}

namespace Android.Support.V4.View
{
    public static class GravityCompat
    {
        public const int Start = 8388611;
    }
}

namespace Android.Support.V4.Widget
{
    /// <summary>The first child is the content; the others are the drawer, open or closed.</summary>
    public class DrawerLayout : ViewGroup
    {
        private readonly List<IDrawerListener> _listeners = new List<IDrawerListener>();
        private bool _open;

        public DrawerLayout(Context context) : base(context)
        {
        }

        public interface IDrawerListener
        {
            void OnDrawerClosed(Android.Views.View drawerView);
            void OnDrawerOpened(Android.Views.View drawerView);
        }

        /// <summary>
        /// Android picks drawers by their layout_gravity, but this stub takes the last child when
        /// there are at least two.
        /// </summary>
        internal Android.Views.View Drawer => ChildCount > 1 ? GetChildAt(ChildCount - 1) : null;

        public void AddDrawerListener(IDrawerListener listener)
        {
            if (listener != null)
            {
                _listeners.Add(listener);
            }
        }

        public void RemoveDrawerListener(IDrawerListener listener) => _listeners.Remove(listener);

        /// <summary>
        /// The gravity argument is ignored here, as it is in OpenDrawer, unlike Android, which
        /// checks the drawer on that side.
        /// </summary>
        public bool IsDrawerOpen(int gravity) => _open;

        public void OpenDrawer(int gravity)
        {
            if (!_open)
            {
                _open = true;
                // Android notifies listeners when the open animation ends, but this stub calls
                // them at once, during OpenDrawer.
                _listeners.ToList().ForEach(l => l.OnDrawerOpened(Drawer));
            }
        }

        public void CloseDrawers()
        {
            if (_open)
            {
                _open = false;
                _listeners.ToList().ForEach(l => l.OnDrawerClosed(Drawer));
            }
        }
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar) => SupportActionBar = toolbar == null ? null : new ActionBar();
    }

    public class ActionBar : Java.Lang.Object
    {
        /// <summary>
        /// The body is empty, so no up arrow is shown, unlike Android, which shows one.
        /// </summary>
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
        }
    }
}

namespace Android.Support.V7.Widget
{
    /// <summary>A tap on the toolbar is a tap on its navigation (drawer) button.</summary>
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context)
        {
        }

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        public override bool PerformClick()
        {
            NavigationClick?.Invoke(this, new NavigationClickEventArgs());
            return base.PerformClick();
        }

        public class NavigationClickEventArgs : EventArgs
        {
        }
    }

    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context)
        {
        }
    }

    public class AppCompatImageButton : ImageButton
    {
        public AppCompatImageButton(Context context) : base(context)
        {
        }
    }

    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// Creates and binds one holder per item and shows their views as its children. Only the first
    /// PageSize items are on screen until the phone scrolls to the end (which binds the rest).
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        internal const int PageSize = 20;
        private Adapter _adapter;

        public RecyclerView(Context context) : base(context)
        {
        }

        internal int Shown { get; set; } = PageSize;

        internal override bool Vertical => true;

        internal LayoutManager Layout { get; private set; }

        public void SetLayoutManager(LayoutManager layout) => Layout = layout;

        public void SetAdapter(Adapter adapter)
        {
            _adapter?.Views.Remove(this);
            _adapter = adapter;
            adapter?.Views.Add(this);
            Rebuild();
        }

        /// <summary>Scrolled to the end: every item the adapter has now is on screen (items added later are below it).</summary>
        internal void ShowAll()
        {
            Shown = Math.Max(Shown, _adapter?.ItemCount ?? 0);
            Rebuild();
        }

        internal void Rebuild()
        {
            RemoveAllViews();
            if (_adapter == null || Layout == null)
            {
                return;
            }

            var count = Math.Min(_adapter.ItemCount, Shown);
            for (var position = 0; position < count; position++)
            {
                var viewType = _adapter.GetItemViewType(position);
                var holder = _adapter.OnCreateViewHolder(this, viewType);
                holder.ItemViewType = viewType;
                holder.AdapterPosition = position;
                _adapter.OnBindViewHolder(holder, position);
                if (holder.ItemView != null && holder.ItemView.Parent == null)
                {
                    AddView(holder.ItemView);
                }
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal List<RecyclerView> Views { get; } = new List<RecyclerView>();

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual int GetItemViewType(int position) => 0;

            /// <summary>Rebuilds the lists showing this adapter (from another thread: posted to the UI thread).</summary>
            public void NotifyDataSetChanged()
            {
                foreach (var view in Views.ToList())
                {
                    if (UiThread.IsCurrent)
                    {
                        view.Rebuild();
                    }
                    else
                    {
                        UiThread.Post(view.Rebuild);
                    }
                }
            }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(Android.Views.View itemView)
            {
                ItemView = itemView;
            }

            public Android.Views.View ItemView { get; }

            public int ItemViewType { get; internal set; }

            public int AdapterPosition { get; internal set; } = -1;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context)
        {
        }
    }
}

namespace Android.Support.Design.Widget
{
    /// <summary>The drawer's menu; the phone's tap on a menu item calls the selection listener.</summary>
    public class NavigationView : FrameLayout
    {
        public NavigationView(Context context) : base(context)
        {
        }

        public interface IOnNavigationItemSelectedListener
        {
            bool OnNavigationItemSelected(IMenuItem menuItem);
        }

        public IMenu Menu { get; internal set; } = new Android.Views.Menu();

        internal IOnNavigationItemSelectedListener Listener { get; private set; }

        public void SetNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener) => Listener = listener;
    }
}

namespace Android.Support.Design.Internal
{
    /// <summary>Marks the namespace imported by OrderDetailFragment; nothing in it is used.</summary>
    internal static class NamespaceMarker
    {
    }
}
