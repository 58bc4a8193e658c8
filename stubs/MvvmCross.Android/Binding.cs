// Stand-in for MvvmCross's Android data binding (BindingInflate with local:MvxBind): written from this repository's callers; not the real library.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Android.Views;
using Android.Widget;
using MvvmCross.Base;

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public interface IMvxAndroidBindingContextOwner
    {
        object DataContext { get; }
        LayoutInflater BindingInflater { get; }
        IList<IDisposable> Bindings { get; }
    }

    /// <summary>
    /// Inflates a layout and binds each view's local:MvxBind ("Target Path; Target Path ...") to
    /// the owner's data context: Text and Checked both ways, Visibility/Hidden/Enabled one way,
    /// Click to a command whose CanExecute (re-checked on CanExecuteChanged and when the command's
    /// property is raised) also sets the view's Enabled.
    /// </summary>
    public static class MvxBindingContextOwnerExtensions
    {
        public static View BindingInflate(this IMvxAndroidBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
        {
            var view = owner.BindingInflater.Inflate(resourceId, viewGroup, false);
            // Views inflated while the data context is null get no bindings, and a data context
            // that comes later is never bound, because the stub reads DataContext only here.
            // MvvmCross instead keeps the bindings on a binding context and re-applies them when
            // that context's DataContext changes.
            if (owner.DataContext is object source)
                BindTree(owner, source, view);
            return view;
        }

        public static void ClearBindings(this IMvxAndroidBindingContextOwner owner)
        {
            foreach (var binding in owner.Bindings)
                binding.Dispose();
            owner.Bindings.Clear();
        }

        private static void BindTree(IMvxAndroidBindingContextOwner owner, object source, View view)
        {
            var description = view.Attributes?.GetAttributeValue(null, "MvxBind");
            if (!string.IsNullOrWhiteSpace(description))
            {
                foreach (var part in description.Split(';').Select(p => p.Trim()).Where(p => p.Length > 0))
                {
                    // Only the plain "Target Path" form is read here. MvvmCross also parses
                    // converters, fallbacks and modes in a binding description, but in this stub
                    // such text stays part of the path, and no property matches it.
                    var words = part.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 2)
                        owner.Bindings.Add(new MvxViewBinding(source, view, words[0], words[1].Trim()));
                }
            }
            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                    BindTree(owner, source, group.GetChildAt(i));
            }
        }
    }

    internal class MvxViewBinding : IDisposable
    {
        private readonly object _source;
        private readonly View _view;
        private readonly string _target;
        private readonly string[] _path;
        private readonly List<(INotifyPropertyChanged Source, int Level)> _observed = new List<(INotifyPropertyChanged, int)>();
        private ICommand _command;
        private bool _disposed;

        public MvxViewBinding(object source, View view, string target, string path)
        {
            _source = source;
            _view = view;
            _target = target;
            _path = path.Split('.');
            switch (target)
            {
                case "Text" when view is TextView text:
                    text.TextChanged += (sender, e) => WriteBack(text.Text);
                    break;
                case "Checked" when view is CompoundButton button:
                    button.CheckedChange += (sender, e) => WriteBack(button.Checked);
                    break;
                case "Click":
                    view.Click += (sender, e) =>
                    {
                        if (!_disposed && Read() is ICommand command && command.CanExecute(null))
                            command.Execute(null);
                    };
                    break;
            }
            Observe();
            Update();
        }

        /// <summary>Listens to every object along the path (a changed Customer re-reads Customer.FirstName).</summary>
        private void Observe()
        {
            Unobserve();
            object current = _source;
            for (var i = 0; current != null && i < _path.Length; i++)
            {
                if (current is INotifyPropertyChanged notifying)
                {
                    notifying.PropertyChanged += OnPropertyChanged;
                    _observed.Add((notifying, i));
                }
                current = i < _path.Length - 1 ? current.GetType().GetProperty(_path[i])?.GetValue(current) : null;
            }
        }

        private void Unobserve()
        {
            foreach (var (notifying, _) in _observed)
                notifying.PropertyChanged -= OnPropertyChanged;
            _observed.Clear();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_disposed)
                return;
            var level = _observed.FirstOrDefault(o => o.Source == sender).Level;
            if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != _path[level])
                return;
            OnMainThread(() =>
            {
                if (level < _path.Length - 1)
                    Observe();
                Update();
            });
        }

        private object Read()
        {
            object current = _source;
            foreach (var name in _path)
                current = current?.GetType().GetProperty(name)?.GetValue(current);
            return current;
        }

        private void Update()
        {
            if (_disposed)
                return;
            var value = Read();
            switch (_target)
            {
                case "Text" when _view is TextView text:
                    var s = value?.ToString() ?? string.Empty;
                    if (text.Text != s)
                        text.Text = s;
                    break;
                case "Checked" when _view is CompoundButton button:
                    var isChecked = value is bool b && b;
                    if (button.Checked != isChecked)
                        button.Checked = isChecked;
                    break;
                case "Visibility":
                    _view.Visibility = value is ViewStates state ? state : IsTrue(value) ? ViewStates.Visible : ViewStates.Gone;
                    break;
                case "Hidden":
                    _view.Visibility = IsTrue(value) ? ViewStates.Gone : ViewStates.Visible;
                    break;
                case "Enabled":
                    _view.Enabled = IsTrue(value);
                    break;
                case "Click":
                    if (_command != value)
                    {
                        if (_command != null)
                            _command.CanExecuteChanged -= OnCanExecuteChanged;
                        _command = value as ICommand;
                        if (_command != null)
                            _command.CanExecuteChanged += OnCanExecuteChanged;
                    }
                    _view.Enabled = _command == null || _command.CanExecute(null);
                    break;
            }
        }

        private void OnCanExecuteChanged(object sender, EventArgs e) => OnMainThread(Update);

        private static bool IsTrue(object value) => value is bool b ? b : value != null;

        /// <summary>Sets the last property of the path from the view (Text, Checked).</summary>
        private void WriteBack(object value)
        {
            if (_disposed)
                return;
            object owner = _source;
            for (var i = 0; owner != null && i < _path.Length - 1; i++)
                owner = owner.GetType().GetProperty(_path[i])?.GetValue(owner);
            var property = owner?.GetType().GetProperty(_path[_path.Length - 1]);
            if (property == null || !property.CanWrite || Equals(property.GetValue(owner), value))
                return;
            object converted;
            try
            {
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                converted = type == typeof(string) ? value?.ToString() : Convert.ChangeType(value, type);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                // Text that is not a value of the property's type leaves the source as it was.
                return;
            }
            property.SetValue(owner, converted);
        }

        private static void OnMainThread(Action action)
        {
            if (MvxMainThreadDispatcher.Instance is IMvxMainThreadDispatcher dispatcher)
                dispatcher.ExecuteOnMainThreadAsync(action);
            else
                action();
        }

        public void Dispose()
        {
            _disposed = true;
            Unobserve();
            if (_command != null)
                _command.CanExecuteChanged -= OnCanExecuteChanged;
        }
    }
}
