// Stand-in for Android.Views.LayoutInflater (Android host): written from this repository's callers; not the real API.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    /// <summary>
    /// Builds views from layout XML embedded in the assembly whose Resource.Layout holds the id
    /// (manifest resource "layout/&lt;name&gt;.xml"). Element names are stand-in view classes (simple
    /// names in Android.Widget/Android.Views, others by full name, case-insensitive); @+id/x becomes
    /// that assembly's Resource.Id.x.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly ConcurrentDictionary<string, Type> ViewTypes = new ConcurrentDictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private readonly Context _context;

        private LayoutInflater(Context context)
        {
            _context = context;
        }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var (table, name) = ResourceTable.Find("Layout", "layout", resource);
            var view = Build(table.Load("layout", name).Root, table);
            // When attachToRoot is false, this stub ignores root completely, unlike Android, which
            // still uses root to make the layout params of the inflated view.
            if (attachToRoot && root != null)
            {
                root.AddView(view);
                return root;
            }

            return view;
        }

        private View Build(XElement element, ResourceTable table)
        {
            var attributes = new AttributeSet(element);
            View view;
            if (element.Name.LocalName == "include")
            {
                view = Build(table.Load("layout", RefName(attributes.GetAttributeValue(null, "layout"))).Root, table);
            }
            else
            {
                var type = ViewType(element.Name.LocalName);
                var withAttributes = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
                // Android inflates only through the (Context, IAttributeSet) constructor and
                // throws InflateException without it, but this stub falls back to a (Context)
                // constructor.
                view = (View)(withAttributes != null ? withAttributes.Invoke(new object[] { _context, attributes }) : Activator.CreateInstance(type, _context));
                view.Attributes = attributes;
            }

            var id = attributes.GetAttributeValue(AndroidNs, "id");
            if (id != null)
            {
                view.IdName = RefName(id);
                view.Id = table.Value("Id", view.IdName) ?? -1;
            }

            if (attributes.GetAttributeValue(AndroidNs, "visibility") is string visibility)
            {
                view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            }

            view.ContentDescription = attributes.GetAttributeValue(AndroidNs, "contentDescription");
            if (attributes.GetAttributeValue(AndroidNs, "enabled") == "false")
            {
                view.Enabled = false;
            }

            if (view is TextView textView)
            {
                textView.Text = table.Text(attributes.GetAttributeValue(AndroidNs, "text"));
                textView.Hint = table.Text(attributes.GetAttributeValue(AndroidNs, "hint"));
            }

            if (view is CompoundButton compound)
            {
                compound.Checked = attributes.GetAttributeValue(AndroidNs, "checked") == "true";
            }

            if (view is Android.Support.Design.Widget.NavigationView navigation && attributes.GetAttributeValue(null, "menu") is string menu)
            {
                navigation.Menu = table.LoadMenu(RefName(menu));
            }

            if (element.Name.LocalName != "include")
            {
                foreach (var child in element.Elements())
                {
                    ((ViewGroup)view).AddView(Build(child, table));
                }
            }

            return view;
        }

        private const string AndroidNs = "http://schemas.android.com/apk/res/android";

        /// <summary>"@+id/name", "@layout/name" → "name".</summary>
        internal static string RefName(string reference) => reference?.Substring(reference.IndexOf('/') + 1);

        /// <summary>
        /// Class names match in any case here, through ViewTypes and the comparison below, unlike
        /// Android, whose class lookup is case-sensitive.
        /// </summary>
        private static Type ViewType(string name) => ViewTypes.GetOrAdd(name, n =>
        {
            var candidates = n.Contains('.') ? new[] { n } : new[] { "Android.Widget." + n, "Android.Views." + n };
            var types = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(ResourceTable.TypesOf);
            return types.FirstOrDefault(t => candidates.Any(c => string.Equals(t.FullName, c, StringComparison.OrdinalIgnoreCase)) && typeof(View).IsAssignableFrom(t))
                   ?? throw new Java.Lang.Exception("InflateException: no view class " + n);
        });

        private sealed class AttributeSet : IAttributeSet
        {
            private readonly XElement _element;

            public AttributeSet(XElement element)
            {
                _element = element;
            }

            public string GetAttributeValue(string ns, string name) =>
                _element.Attributes().FirstOrDefault(a => a.Name.LocalName == name && (ns == null || a.Name.NamespaceName == ns))?.Value;
        }
    }

    /// <summary>An assembly's Resource class and its embedded resources.</summary>
    internal sealed class ResourceTable
    {
        private static readonly ConcurrentDictionary<Assembly, ResourceTable> Tables = new ConcurrentDictionary<Assembly, ResourceTable>();
        private readonly Assembly _assembly;
        private readonly Type _resource;

        private ResourceTable(Assembly assembly, Type resource)
        {
            _assembly = assembly;
            _resource = resource;
        }

        internal static IEnumerable<Type> TypesOf(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        /// <summary>The tables of loaded assemblies that embed layout or menu XML.</summary>
        internal static IEnumerable<ResourceTable> All() => AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => !a.IsDynamic && a.GetManifestResourceNames().Any(n => n.Contains("layout") || n.Contains("menu")))
            .Select(a => Tables.GetOrAdd(a, x => new ResourceTable(x, TypesOf(x).FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null))))
            .Where(t => t._resource != null);

        /// <summary>The table and constant name for a resource id of that kind whose XML is embedded.</summary>
        internal static (ResourceTable Table, string Name) Find(string kind, string folder, int value)
        {
            foreach (var table in All())
            {
                var name = table.Name(kind, value);
                if (name != null && table.ResourceName(folder, name) != null)
                {
                    return (table, name);
                }
            }

            throw new Java.Lang.Exception($"Resources$NotFoundException: {kind} 0x{value:x}");
        }

        internal string Name(string kind, int value) => Constants(kind).FirstOrDefault(f => (int)f.GetValue(null) == value)?.Name;

        internal int? Value(string kind, string name) => (int?)Constants(kind).FirstOrDefault(f => f.Name == name)?.GetValue(null);

        private IEnumerable<FieldInfo> Constants(string kind) =>
            _resource.GetNestedType(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)) ?? Enumerable.Empty<FieldInfo>();

        private string ResourceName(string folder, string name) => _assembly.GetManifestResourceNames()
            .FirstOrDefault(n => n.EndsWith(folder + "/" + name + ".xml", StringComparison.OrdinalIgnoreCase) || n.EndsWith("." + folder + "." + name + ".xml", StringComparison.OrdinalIgnoreCase));

        internal XDocument Load(string folder, string name)
        {
            var resourceName = ResourceName(folder, name) ?? throw new Java.Lang.Exception($"Resources$NotFoundException: {folder}/{name}");
            using var stream = _assembly.GetManifestResourceStream(resourceName);
            return XDocument.Load(stream);
        }

        /// <summary>A literal text, or the value of @string/name from values/strings.xml (the name itself when absent).</summary>
        internal string Text(string value)
        {
            if (value == null || !value.StartsWith("@string/"))
            {
                return value;
            }

            var name = LayoutInflater.RefName(value);
            var strings = ResourceName("values", "strings") != null ? Load("values", "strings") : null;
            return strings?.Root?.Elements("string").FirstOrDefault(e => (string)e.Attribute("name") == name)?.Value ?? name;
        }

        internal Menu LoadMenu(string name)
        {
            var menu = new Menu();
            foreach (var item in Load("menu", name).Descendants("item"))
            {
                string Attribute(string local) => item.Attributes().FirstOrDefault(a => a.Name.LocalName == local)?.Value;
                var idName = LayoutInflater.RefName(Attribute("id"));
                menu.Items.Add(new MenuItem
                {
                    IdName = idName,
                    ItemId = idName == null ? -1 : Value("Id", idName) ?? -1,
                    Title = Text(Attribute("title")),
                    Checkable = Attribute("checkable") == "true",
                    Checked = Attribute("checked") == "true",
                    Visible = Attribute("visible") != "false"
                });
            }

            return menu;
        }
    }
}
