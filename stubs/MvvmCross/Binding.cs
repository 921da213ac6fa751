// Replacement for MvvmCross 3's Android data binding: the MvxBind and MvxLang attributes of a
// layout, list and spinner views with item templates, and custom target bindings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Android.Content;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.MvvmCross.Binding.Bindings.Target;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Localization;

namespace Cirrious.MvvmCross.Binding
{
    public enum MvxBindingMode { Default, TwoWay, OneWay, OneTime, OneWayToSource }
}

namespace Cirrious.MvvmCross.Binding.BindingContext
{
    // The app imports this namespace and uses nothing from it.
    internal static class NamespaceMarker { }
}

namespace Cirrious.MvvmCross.Binding.Bindings.Target
{
    public interface IMvxTargetBinding
    {
        /// <summary>
        /// Unlike MvvmCross's IMvxTargetBinding, this has no ValueChanged event and no
        /// SubscribeToEvents, so a custom binding here only carries values from the source to the
        /// view.
        /// </summary>
        Type TargetType { get; }
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
    }
}

namespace Cirrious.MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator) where TView : class;
        IMvxTargetBinding TryCreate(object target, string name);
    }

    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly List<Tuple<Type, string, Func<object, IMvxTargetBinding>>> _factories = new List<Tuple<Type, string, Func<object, IMvxTargetBinding>>>();

        public void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator) where TView : class
        {
            _factories.Add(Tuple.Create<Type, string, Func<object, IMvxTargetBinding>>(typeof(TView), customName, o => creator((TView)o)));
        }

        public IMvxTargetBinding TryCreate(object target, string name)
        {
            var factory = _factories.FirstOrDefault(f => f.Item2 == name && f.Item1.IsInstanceOfType(target));
            return factory == null ? null : factory.Item3(target);
        }
    }
}

namespace Cirrious.MvvmCross.Binding.Droid.Target
{
    public abstract class MvxAndroidTargetBinding : IMvxTargetBinding
    {
        private readonly object _target;

        protected MvxAndroidTargetBinding(object target) { _target = target; }

        public abstract Type TargetType { get; }
        public virtual MvxBindingMode DefaultMode { get { return MvxBindingMode.OneWay; } }
        protected abstract void SetValueImpl(object target, object value);
        public void SetValue(object value) { SetValueImpl(_target, value); }
    }
}

namespace Cirrious.MvvmCross.Binding.Droid.Views
{
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(int position) { Position = position; }
        public int Position { get; private set; }
    }

    /// <summary>A view that shows one row, from its item template, for each item of ItemsSource.</summary>
    public abstract class MvxItemsView : ViewGroup
    {
        private IEnumerable _itemsSource;

        protected MvxItemsView(Context context) : base(context) { }

        public IList<object> Items { get; private set; } = new List<object>();

        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (_itemsSource is INotifyCollectionChanged) ((INotifyCollectionChanged)_itemsSource).CollectionChanged -= OnCollectionChanged;
                _itemsSource = value;
                if (_itemsSource is INotifyCollectionChanged) ((INotifyCollectionChanged)_itemsSource).CollectionChanged += OnCollectionChanged;
                Refresh();
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) { Refresh(); }

        protected virtual void Refresh()
        {
            RemoveAllViews();
            Items = _itemsSource == null ? new List<object>() : _itemsSource.Cast<object>().ToList();
            string template;
            if (!Attributes.TryGetValue("MvxItemTemplate", out template)) return;
            var layoutId = LayoutInflater.ResourceValue("Layout", template.Substring(template.IndexOf('/') + 1));
            foreach (var item in Items)
            {
                var row = LayoutInflater.From(Context).Inflate(layoutId, null);
                MvxBinder.BindTree(row, item);
                AddView(row);
            }
        }
    }

    /// <summary>Shows the image file at ImageUrl.</summary>
    public class MvxImageView : ImageView
    {
        private string _imageUrl;

        public MvxImageView(Context context) : base(context) { }

        public string ImageUrl
        {
            get { return _imageUrl; }
            set
            {
                _imageUrl = value;
                SetImageBitmap(value != null && System.IO.File.Exists(value) ? Android.Graphics.BitmapFactory.DecodeFile(value) : null);
            }
        }
    }

    public class MvxListView : MvxItemsView
    {
        public MvxListView(Context context) : base(context) { }

        /// <summary>
        /// Here ItemClick is an event the binder subscribes to, where MvvmCross's MvxListView has
        /// an ICommand property of that name.
        /// </summary>
        public event EventHandler<ItemClickEventArgs> ItemClick;

        /// <summary>A tap on the row at this position.</summary>
        public void PerformItemClick(int position)
        {
            var handler = ItemClick;
            if (handler != null) handler(this, new ItemClickEventArgs(position));
        }
    }

    /// <summary>Shows the selected item's row; the user picks another by its position.</summary>
    public class MvxSpinner : MvxItemsView
    {
        private object _selectedItem;

        public MvxSpinner(Context context) : base(context) { }

        public event EventHandler ItemSelected;

        /// <summary>An item that is not in the list (or none) leaves the selection as it is.</summary>
        public object SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (!Items.Contains(value)) return;
                _selectedItem = value;
                ShowSelected();
            }
        }

        public int SelectedItemPosition { get { return Items.IndexOf(_selectedItem); } }

        public void SetSelection(int position)
        {
            if (position < 0 || position >= Items.Count) return;
            SelectedItem = Items[position];
            var handler = ItemSelected;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected override void Refresh()
        {
            base.Refresh();
            if (!Items.Contains(_selectedItem) && Items.Count > 0) SetSelection(0);
            ShowSelected();
        }

        private void ShowSelected()
        {
            var index = Items.IndexOf(_selectedItem);
            for (var i = 0; i < ChildCount; i++)
                GetChildAt(i).Visibility = i == index ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}

namespace Cirrious.MvvmCross.Binding.Droid
{
    /// <summary>Binds a view tree's MvxBind ("Target Source, Converter=X; ...") and MvxLang ("Target Key")
    /// attributes to a data context.</summary>
    public static class MvxBinder
    {
        public static void BindTree(View root, object dataContext)
        {
            if (root == null || dataContext == null) return;
            foreach (var view in root.Descendants().ToList())
            {
                string text;
                if (view.Attributes.TryGetValue("MvxBind", out text))
                    foreach (var clause in Clauses(text)) Bind(view, dataContext, clause);
                if (view.Attributes.TryGetValue("MvxLang", out text))
                    foreach (var clause in Clauses(text)) BindLanguage(view, dataContext, clause);
            }
        }

        private static IEnumerable<string[]> Clauses(string text)
        {
            foreach (var clause in text.Split(';').Select(c => c.Trim()).Where(c => c.Length > 0))
            {
                var space = clause.IndexOf(' ');
                var target = space < 0 ? clause : clause.Substring(0, space);
                var rest = space < 0 ? "" : clause.Substring(space + 1);
                yield return new[] { target }.Concat(rest.Split(',').Select(p => p.Trim())).ToArray();
            }
        }

        private static void BindLanguage(View view, object dataContext, string[] clause)
        {
            var binder = ReadPath(dataContext, "TextSource") as IMvxLanguageBinder;
            if (binder != null) SetTarget(view, clause[0], binder.GetText(clause[1]));
        }

        private static void Bind(View view, object dataContext, string[] clause)
        {
            var target = clause[0];
            var path = clause.Length > 1 ? clause[1] : "";
            string converter = null, parameter = null;
            foreach (var part in clause.Skip(2))
            {
                if (part.StartsWith("Converter=")) converter = part.Substring(10);
                if (part.StartsWith("ConverterParameter=")) parameter = part.Substring(19).Trim('\'');
            }

            var custom = Mvx.CanResolve<IMvxTargetBindingFactoryRegistry>() ? Mvx.Resolve<IMvxTargetBindingFactoryRegistry>().TryCreate(view, target) : null;
            var updating = false;
            Action update = () =>
            {
                updating = true;
                try
                {
                    var value = Convert(ReadPath(dataContext, path), converter, parameter);
                    if (custom != null) custom.SetValue(value);
                    else SetTarget(view, target, value);
                }
                finally { updating = false; }
            };

            if (target == "Click")
            {
                view.Click += (s, e) => Execute(ReadPath(dataContext, path), null);
                return;
            }
            if (target == "ItemClick" && view is MvxListView)
            {
                var list = (MvxListView)view;
                list.ItemClick += (s, e) => Execute(ReadPath(dataContext, path), list.Items[e.Position]);
                return;
            }

            update();
            var notifying = dataContext as INotifyPropertyChanged;
            // Only the data context's PropertyChanged for the first name of the path updates the
            // target, so a change raised by an object further along a dotted path is not seen
            // here, unlike MvvmCross, which listens at each step of the path.
            var first = path.Split('.')[0];
            if (notifying != null)
                notifying.PropertyChanged += (s, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == first) update();
                };

            // Two-way targets write the user's change back to the source.
            if (target == "Text" && view is EditText)
                ((EditText)view).TextChanged += (s, e) => { if (!updating) WritePath(dataContext, path, ((EditText)view).Text); };
            else if (target == "Checked" && view is CompoundButton)
                ((CompoundButton)view).CheckedChange += (s, e) => { if (!updating) WritePath(dataContext, path, e.IsChecked); };
            else if (target == "SelectedItem" && view is MvxSpinner)
            {
                var spinner = (MvxSpinner)view;
                spinner.ItemSelected += (s, e) => { if (!updating) WritePath(dataContext, path, spinner.SelectedItem); };
                // As a spinner reports its first selection once it is laid out.
                if (ReadPath(dataContext, path) == null && spinner.SelectedItem != null) WritePath(dataContext, path, spinner.SelectedItem);
            }
        }

        private static void Execute(object command, object parameter)
        {
            var c = command as ICommand;
            if (c != null && c.CanExecute(parameter)) c.Execute(parameter);
        }

        private static object Convert(object value, string converter, string parameter)
        {
            switch (converter)
            {
                case "Language": return value == null ? null : ((IMvxLanguageBinder)value).GetText(parameter);
                case "Visibility": return IsTrue(value) ? ViewStates.Visible : ViewStates.Gone;
                case "InvertedVisibility": return IsTrue(value) ? ViewStates.Gone : ViewStates.Visible;
                case null: return value;
                default: return AppConverter(converter).Convert(value, typeof(object), parameter, System.Globalization.CultureInfo.CurrentUICulture);
            }
        }

        /// <summary>The app's value converter of this name: the class {name}ValueConverter.</summary>
        private static IMvxValueConverter AppConverter(string name)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.Name == name + "ValueConverter" && typeof(IMvxValueConverter).IsAssignableFrom(t));
            if (type == null) throw new MvxException("No value converter {0}", name);
            return (IMvxValueConverter)Activator.CreateInstance(type);
        }

        private static bool IsTrue(object value)
        {
            return value is bool ? (bool)value : value != null;
        }

        public static object ReadPath(object source, string path)
        {
            foreach (var name in path.Split('.').Where(n => n.Length > 0))
            {
                if (source == null) return null;
                var property = source.GetType().GetProperty(name);
                if (property == null) throw new MvxException("No property {0} on {1}", name, source.GetType().Name);
                source = property.GetValue(source);
            }
            return source;
        }

        private static void WritePath(object source, string path, object value)
        {
            var names = path.Split('.');
            source = ReadPath(source, string.Join(".", names.Take(names.Length - 1)));
            var property = source == null ? null : source.GetType().GetProperty(names.Last());
            // A setter is looked up where the property is declared: a private one is not seen from a subclass.
            if (property != null) property = property.DeclaringType.GetProperty(property.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (property != null && property.CanWrite) property.SetValue(source, value);
        }

        private static void SetTarget(View view, string target, object value)
        {
            switch (target)
            {
                case "Text":
                    ((TextView)view).Text = value == null ? "" : value.ToString();
                    break;
                case "Hint":
                    ((TextView)view).Hint = value == null ? "" : value.ToString();
                    break;
                case "Checked":
                    ((CompoundButton)view).Checked = IsTrue(value);
                    break;
                case "Visibility":
                    view.Visibility = value is ViewStates ? (ViewStates)value : IsTrue(value) ? ViewStates.Visible : ViewStates.Gone;
                    break;
                case "Visible":
                    view.Visibility = IsTrue(value) ? ViewStates.Visible : ViewStates.Gone;
                    break;
                case "Enabled":
                    view.Enabled = IsTrue(value);
                    break;
                case "ItemsSource":
                    ((MvxItemsView)view).ItemsSource = value as IEnumerable;
                    break;
                case "SelectedItem":
                    ((MvxSpinner)view).SelectedItem = value;
                    break;
                default:
                    var property = view.GetType().GetProperty(target);
                    if (property == null) throw new MvxException("No target {0} on {1}", target, view.GetType().Name);
                    property.SetValue(view, value);
                    break;
            }
        }
    }
}
