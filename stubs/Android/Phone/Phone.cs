// Stand-in for the phone itself (Android host): written from this repository's callers; not the real API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Firebase.Iid;
using Firebase.Messaging;

namespace AndroidHost
{
    /// <summary>
    /// The phone the app runs on. All UI work runs on one UI thread; every command runs there and
    /// then waits until the UI is idle (queue empty and no request of the app in flight for QuietMs,
    /// at most TimeoutMs). Views are named by their @+id name; "name#n" picks the n-th (0-based)
    /// visible match, e.g. a row of a list. A command whose target is not on screen yet waits for it
    /// (at most TimeoutMs) and then throws InvalidOperationException.
    /// </summary>
    public static class Phone
    {
        private static readonly List<Dialog> Dialogs = new List<Dialog>();
        private static readonly List<string> ErrorList = new List<string>();
        private static Assembly _app;

        /// <summary>When set, permission requests are answered with Denied.</summary>
        public static bool DenyPermissions { get; set; }

        public static int QuietMs { get; set; } = 300;

        public static int TimeoutMs { get; set; } = 20000;

        /// <summary>The quiet period Launch waits for after the first screen, since start-up goes on in steps (timers, requests).</summary>
        public static int LaunchQuietMs { get; set; } = 1500;

        /// <summary>The activity on top of the stack (null before launch or after the last one finished).</summary>
        public static Activity TopActivity => ActivityThread.Top;

        /// <summary>Exceptions thrown on the UI thread (the app would have crashed), oldest first.</summary>
        public static IReadOnlyList<string> Errors
        {
            get
            {
                lock (ErrorList)
                {
                    return ErrorList.ToList();
                }
            }
        }

        /// <summary>
        /// Creates the app's [Application] class if any, starts its MainLauncher activity and waits
        /// (at most TimeoutMs) until an activity that stays in the stack shows a view that is not an empty
        /// container, and then until idle for LaunchQuietMs.
        /// </summary>
        public static void Launch(Assembly app)
        {
            _app = app;
            var types = ResourceTable.TypesOf(app).ToList();
            var applicationType = types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null);
            var launcher = types.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                           ?? throw new InvalidOperationException("no [Activity(MainLauncher = true)] in " + app.GetName().Name);
            UiThread.Invoke(() =>
            {
                if (applicationType != null)
                {
                    var application = (Application)(applicationType.GetConstructor(System.Type.EmptyTypes) != null
                        ? Activator.CreateInstance(applicationType)
                        : Activator.CreateInstance(applicationType, IntPtr.Zero, JniHandleOwnership.DoNotTransfer));
                    Application.Context = application;
                    application.OnCreate();
                }

                Application.Context.StartActivity(new Intent(Application.Context, launcher));
            });
            WaitFor(() => TopActivity != null && TopActivity.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory != true
                          && Walk(TopActivity.Window.DecorView, false).Any(v => !(v is ViewGroup)));
            UiThread.WaitIdle(LaunchQuietMs, TimeoutMs);
        }

        /// <summary>Finishes every activity, forgets dialogs, notifications, opened intents and errors, and grants permissions again.</summary>
        public static void Reset()
        {
            UiThread.Invoke(() =>
            {
                foreach (var activity in ActivityThread.Activities.ToList())
                {
                    activity.Finish();
                }

                lock (Dialogs)
                {
                    Dialogs.Clear();
                }

                NotificationManager.Instance.Posted().ForEach(n => NotificationManager.Instance.Cancel(n.Key));
                ActivityThread.Opened.Clear();
            });
            DenyPermissions = false;
            WaitIdle();
            lock (ErrorList)
            {
                ErrorList.Clear();
            }
        }

        public static bool WaitIdle() => WaitIdle(TimeoutMs);

        public static bool WaitIdle(int timeoutMs) => UiThread.WaitIdle(QuietMs, timeoutMs);

        /// <summary>Waits until the condition (checked on the UI thread) holds, then until idle; false at the timeout.</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = -1)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs < 0 ? TimeoutMs : timeoutMs);
            while (!UiThread.Invoke(condition))
            {
                if (DateTime.UtcNow > deadline)
                {
                    return false;
                }

                Thread.Sleep(50);
            }

            WaitIdle();
            return true;
        }

        public static bool WaitForText(string text, int timeoutMs = -1) => WaitFor(() => Screen().Contains(text), timeoutMs);

        /// <summary>
        /// The visible screen: the top activity's views (id name, type, "text", [x] checked, rows of
        /// lists as #n, the drawer when open, menu items), then dialogs, notifications, intents opened
        /// in other apps and errors.
        /// </summary>
        public static string Screen() => UiThread.Invoke(() =>
        {
            var text = new StringBuilder();
            var top = TopActivity;
            text.AppendLine(top == null ? "(no activity)" : "[" + top.GetType().Name + "]");
            if (top != null)
            {
                Render(top.Window.DecorView, text, 1, null);
            }

            foreach (var dialog in OpenDialogs())
            {
                text.AppendLine("[dialog]");
                if (dialog is AlertDialog alert)
                {
                    AppendIf(text, "  title: ", alert.Title);
                    AppendIf(text, "  message: ", alert.Message);
                }

                Render(dialog.Window.DecorView, text, 1, null);
                if (dialog is AlertDialog buttons && buttons.Buttons.Count > 0)
                {
                    text.AppendLine("  buttons: " + string.Join("  ", buttons.Buttons.OrderBy(b => -b.Which).Select(b => $"({(b.Which == AlertDialog.ButtonPositive ? "positive" : "negative")}) \"{b.Label}\"")));
                }
            }

            foreach (var (id, notification) in NotificationManager.Instance.Posted())
            {
                var texts = notification.ContentView != null ? (IEnumerable<string>)notification.ContentView.Texts.Values : new[] { notification.ContentTitle, notification.ContentText };
                text.AppendLine($"[notification {id}] " + string.Join(" | ", texts.Select(Escape)));
            }

            lock (ActivityThread.Opened)
            {
                foreach (var intent in ActivityThread.Opened)
                {
                    var target = intent.GetParcelableExtra(Intent.ExtraIntent) as Intent ?? intent;
                    text.AppendLine($"[opened] {intent.Action} {target.Data}");
                }
            }

            foreach (var error in Errors)
            {
                text.AppendLine("[error] " + error);
            }

            return text.ToString();
        });

        /// <summary>Taps a button ("positive", "negative" or its label) or view of the top dialog, or else a drawer menu item (id name or title) or a view (id name or text).</summary>
        public static void Tap(string target)
        {
            Retry(() =>
            {
                foreach (var alert in OpenDialogs().Take(1).OfType<AlertDialog>())
                {
                    var which = target == "positive" ? AlertDialog.ButtonPositive : target == "negative" ? AlertDialog.ButtonNegative : (int?)null;
                    var button = alert.Buttons.FirstOrDefault(b => b.Which == which || b.Label == target);
                    if (button.Label != null || which != null && alert.Buttons.Any(b => b.Which == which))
                    {
                        alert.ClickButton(button.Which);
                        return;
                    }
                }

                foreach (var navigation in Visible().OfType<NavigationView>())
                {
                    var item = ((Android.Views.Menu)navigation.Menu).Items.FirstOrDefault(i => i.Visible && (i.IdName == target || i.Title == target));
                    if (item != null)
                    {
                        navigation.Listener?.OnNavigationItemSelected(item);
                        return;
                    }
                }

                var view = Find(target);
                if (view.Find(v => !v.Enabled) != null || Ancestors(view).Any(v => !v.Enabled))
                {
                    throw new InvalidOperationException(target + " is disabled");
                }

                view.PerformClick();
            });
            WaitIdle();
        }

        /// <summary>Focuses the text field and replaces its text (raising TextChanged); on a number picker sets its value.</summary>
        public static void Type(string target, string text)
        {
            Retry(() =>
            {
                var view = Find(target);
                if (view is NumberPicker picker)
                {
                    picker.Value = int.Parse(text);
                    return;
                }

                if (!(view is TextView field))
                {
                    throw new InvalidOperationException(target + " is not a text field");
                }

                field.RequestFocus();
                field.Text = text;
            });
            WaitIdle();
        }

        /// <summary>Cancels the top dialog (if cancelable), else presses Back on the top activity.</summary>
        public static void Back()
        {
            UiThread.Invoke(() =>
            {
                var dialog = OpenDialogs().FirstOrDefault();
                if (dialog != null)
                {
                    if (dialog.Cancelable)
                    {
                        dialog.Dismiss();
                    }

                    return;
                }

                TopActivity?.OnBackPressed();
            });
            WaitIdle();
        }

        /// <summary>Shows the rest of a list (binding its remaining rows), as scrolling to its end does.</summary>
        public static void ScrollToEnd(string target)
        {
            Retry(() =>
            {
                if (!(Find(target) is RecyclerView list))
                {
                    throw new InvalidOperationException(target + " is not a list");
                }

                list.ShowAll();
            });
            WaitIdle();
        }

        /// <summary>Taps the notification with that id (the newest when -1): sends its content intent; auto-cancel removes it.</summary>
        public static void TapNotification(int id = -1)
        {
            var posted = NotificationManager.Instance.Posted();
            var (key, notification) = id == -1 ? posted.LastOrDefault() : posted.FirstOrDefault(p => p.Key == id);
            if (notification == null)
            {
                throw new InvalidOperationException("no notification " + id);
            }

            if (notification.AutoCancel)
            {
                NotificationManager.Instance.Cancel(key);
            }

            notification.ContentIntent?.Send();
            WaitIdle();
        }

        /// <summary>Delivers a push message with that data to the app's FirebaseMessagingService (on a worker thread).</summary>
        public static void Push(IDictionary<string, string> data)
        {
            var service = (FirebaseMessagingService)CreateService(typeof(FirebaseMessagingService));
            Task.Run(() => service.OnMessageReceived(new RemoteMessage(new Dictionary<string, string>(data)))).Wait();
            WaitIdle();
        }

        /// <summary>Gives the phone a new push token and tells the app's FirebaseInstanceIdService.</summary>
        public static void Token(string value)
        {
            FirebaseInstanceId.Instance.Token = value;
            var service = (FirebaseInstanceIdService)CreateService(typeof(FirebaseInstanceIdService));
            Task.Run(service.OnTokenRefresh).Wait();
            WaitIdle();
        }

        internal static void ReportError(Exception e)
        {
            Console.Error.WriteLine("phone: unhandled exception on the UI thread: " + e);
            lock (ErrorList)
            {
                ErrorList.Add(e.GetType().Name + ": " + e.Message);
            }
        }

        internal static void OpenDialog(Dialog dialog)
        {
            lock (Dialogs)
            {
                Dialogs.Add(dialog);
            }
        }

        internal static void CloseDialog(Dialog dialog)
        {
            lock (Dialogs)
            {
                Dialogs.Remove(dialog);
            }
        }

        internal static void CloseDialogsOf(Activity activity)
        {
            lock (Dialogs)
            {
                Dialogs.RemoveAll(d => d.Context == activity);
            }
        }

        /// <summary>Open dialogs, the newest first.</summary>
        private static List<Dialog> OpenDialogs()
        {
            lock (Dialogs)
            {
                return Enumerable.Reverse(Dialogs).ToList();
            }
        }

        private static object CreateService(System.Type baseType)
        {
            var type = ResourceTable.TypesOf(_app ?? throw new InvalidOperationException("not launched")).FirstOrDefault(t => baseType.IsAssignableFrom(t) && !t.IsAbstract)
                       ?? throw new InvalidOperationException("no " + baseType.Name + " in the app");
            var service = (Service)Activator.CreateInstance(type);
            service.OnCreate();
            return service;
        }

        private static IEnumerable<View> Ancestors(View view)
        {
            for (var parent = view.Parent; parent != null; parent = parent.Parent)
            {
                yield return parent;
            }
        }

        /// <summary>Visible views in tap order: the top dialog only (it is modal), else the open drawer, then the content.</summary>
        private static IEnumerable<View> Visible()
        {
            var roots = OpenDialogs().Take(1).Select(d => d.Window.DecorView).ToList();
            if (roots.Count == 0 && TopActivity != null)
            {
                var content = TopActivity.Window.DecorView;
                roots.AddRange(Walk(content, true).OfType<DrawerLayout>().Where(d => d.IsDrawerOpen(0)).Select(d => d.Drawer));
                roots.Add(content);
            }

            return roots.SelectMany(r => Walk(r, false));
        }

        /// <summary>Depth-first over shown views; closed drawers are skipped, open drawers only when asked.</summary>
        private static IEnumerable<View> Walk(View view, bool intoDrawers)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                yield break;
            }

            yield return view;
            if (view is ViewGroup group)
            {
                var drawer = (view as DrawerLayout)?.Drawer;
                foreach (var child in Uncovered(group))
                {
                    if (child == drawer && !intoDrawers)
                    {
                        continue;
                    }

                    foreach (var v in Walk(child, intoDrawers))
                    {
                        yield return v;
                    }
                }
            }
        }

        /// <summary>
        /// The children that can be seen: in a plain FrameLayout a later full-size (match_parent)
        /// child holding views covers the children before it.
        /// </summary>
        private static List<View> Uncovered(ViewGroup group)
        {
            var children = group.Children.ToList();
            if (group.GetType() != typeof(FrameLayout))
            {
                return children;
            }

            bool Full(View v, string name) => v.Attributes?.GetAttributeValue(null, name) is "match_parent" or "fill_parent";
            var top = children.FindLastIndex(c => c.Visibility == ViewStates.Visible && c is ViewGroup g && g.ChildCount > 0 && Full(c, "layout_width") && Full(c, "layout_height"));
            return top > 0 ? children.Skip(top).ToList() : children;
        }

        private static View Find(string target)
        {
            var hash = target.LastIndexOf('#');
            var name = hash > 0 ? target.Substring(0, hash) : target;
            var index = hash > 0 ? int.Parse(target.Substring(hash + 1)) : 0;
            var views = Visible().ToList();
            var matches = views.Where(v => v.IdName == name).ToList();
            if (matches.Count == 0)
            {
                matches = views.Where(v => v is TextView t && t.Text == name).ToList();
            }

            return index < matches.Count ? matches[index] : throw new NotFoundException("no visible view " + target);
        }

        /// <summary>Runs the command on the UI thread, again every 50 ms while its target is not on screen (at most TimeoutMs).</summary>
        private static void Retry(Action command)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(TimeoutMs);
            while (true)
            {
                try
                {
                    UiThread.Invoke(command);
                    return;
                }
                catch (NotFoundException) when (DateTime.UtcNow < deadline)
                {
                    Thread.Sleep(50);
                }
            }
        }

        private sealed class NotFoundException : InvalidOperationException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }

        private static void Render(View view, StringBuilder text, int depth, DrawerLayout parentDrawer)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }

            var line = new StringBuilder();
            switch (view)
            {
                case CompoundButton check:
                    line.Append(check.Checked ? " [x]" : " [ ]");
                    goto default;
                case TextView field when field.Text.Length == 0 && field.Hint != null:
                    line.Append(" hint:" + Escape(field.Hint));
                    break;
                case ScrollView scroll when scroll.ScrollY > 0:
                    var at = scroll.Find(v => v != scroll && v.IdName != null && v.Visibility == ViewStates.Visible && v.Top == scroll.ScrollY && v.Parent?.Parent == scroll);
                    line.Append(at != null ? " (scrolled to " + at.IdName + ")" : " (scrollY=" + scroll.ScrollY + ")");
                    break;
                case NumberPicker picker:
                    line.Append(" =" + picker.Value);
                    break;
                case ImageView image when image.Bitmap != null:
                    line.Append($" (image {image.Bitmap.Bytes.Length} bytes)");
                    break;
                default:
                    if (view is TextView shown && shown.Text.Length > 0)
                    {
                        var password = view.Attributes?.GetAttributeValue(null, "inputType")?.Contains("Password") == true;
                        line.Append(' ').Append(Escape(password ? new string('*', shown.Text.Length) : shown.Text));
                    }

                    break;
            }

            if (!view.Enabled)
            {
                line.Append(" (disabled)");
            }

            var named = view.IdName != null || line.Length > 0 || view is RecyclerView || view is NavigationView;
            if (named)
            {
                text.Append(' ', depth * 2).Append(view.GetType().Name).Append(view.IdName != null ? " " + view.IdName : "").Append(line).AppendLine();
                depth++;
            }

            if (view is NavigationView navigation)
            {
                foreach (var item in ((Android.Views.Menu)navigation.Menu).Items.Where(i => i.Visible))
                {
                    text.Append(' ', depth * 2).Append("- ").Append(item.IdName).Append(' ').Append(Escape(item.Title)).AppendLine(item.Checked ? " (checked)" : "");
                }
            }

            if (!(view is ViewGroup group))
            {
                return;
            }

            var drawerLayout = view as DrawerLayout;
            var children = Uncovered(group);
            for (var i = 0; i < children.Count; i++)
            {
                var child = children[i];
                if (drawerLayout != null && child == drawerLayout.Drawer)
                {
                    if (drawerLayout.IsDrawerOpen(0))
                    {
                        text.Append(' ', depth * 2).AppendLine("[drawer]");
                        Render(child, text, depth + 1, drawerLayout);
                    }

                    continue;
                }

                if (view is RecyclerView)
                {
                    text.Append(' ', depth * 2).AppendLine("#" + i);
                    Render(child, text, depth + 1, parentDrawer);
                }
                else
                {
                    Render(child, text, depth, parentDrawer);
                }
            }
        }

        private static void AppendIf(StringBuilder text, string label, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                text.Append(label).AppendLine(Escape(value));
            }
        }

        private static string Escape(string value) => value == null ? "\"\"" : "\"" + value.Replace("\n", "\\n") + "\"";
    }
}
