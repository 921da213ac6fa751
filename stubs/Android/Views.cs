// Stand-in for Android.Views and Android.Widget: the view tree, the widgets the app uses, and the
// layout inflater that builds a tree from Resources/layout/<name>.axml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum SoftInput { StateAlwaysHidden = 3, AdjustResize = 16, AdjustPan = 32 }

    [Flags]
    public enum GravityFlags { Center = 17 }

    public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }
    public enum SurfaceType { Normal = 0, PushBuffers = 3 }
    public enum Keycode { Back = 4, Enter = 66 }
    public enum KeyEventActions { Down = 0, Up = 1 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; private set; }
        public Keycode KeyCode { get; private set; }
    }

    public class MotionEvent : Java.Lang.Object { }

    public class Window : Java.Lang.Object
    {
        public SoftInput SoftInputMode { get; private set; }
        public void SetSoftInputMode(SoftInput mode) { SoftInputMode = mode; }
    }

    public class Display : Java.Lang.Object
    {
        /// <summary>
        /// Always Rotation0 in this stub; on Android it follows the screen's rotation.
        /// </summary>
        public SurfaceOrientation Rotation { get { return SurfaceOrientation.Rotation0; } }
    }

    public interface IWindowManager { Display DefaultDisplay { get; } }

    internal class WindowManager : Java.Lang.Object, IWindowManager
    {
        internal static readonly WindowManager Default = new WindowManager();
        public Display DefaultDisplay { get; } = new Display();
    }

    public class View : Java.Lang.Object
    {
        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(MotionEvent e) { Event = e; }
            public MotionEvent Event { get; private set; }
            public bool Handled { get; set; }
        }

        public View(Context context) { Context = context; }

        public Context Context { get; private set; }
        public int Id { get; set; }
        /// <summary>The id's name in the layout (what the phone's screen shows).</summary>
        public string IdName { get; set; }
        public ViewGroup Parent { get; internal set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public string ContentDescription { get; set; }
        public object Tag { get; set; }
        public Drawable Background { get; private set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        /// <summary>The layout's attributes of this view, by local name (id, text, MvxBind, ...).</summary>
        public readonly Dictionary<string, string> Attributes = new Dictionary<string, string>();

        public event EventHandler Click;
        public event EventHandler<TouchEventArgs> Touch;

        public virtual bool PerformClick()
        {
            var handler = Click;
            if (handler == null) return false;
            handler(this, EventArgs.Empty);
            return true;
        }

        /// <summary>Shown on screen: visible itself and in every parent.</summary>
        public bool IsShown { get { return Visibility == ViewStates.Visible && (Parent == null || Parent.IsShown); } }

        public void SetBackgroundDrawable(Drawable d) { Background = d; }
        /// <summary>
        /// Ignored in this stub; on Android it sets the view's padding.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom) { }
        public bool RequestFocus() { return true; }

        public virtual IEnumerable<View> Descendants() { yield return this; }

        public T FindViewById<T>(int id) where T : View
        {
            return Descendants().FirstOrDefault(v => v.Id == id && id != 0) as T;
        }

        public View FindViewById(int id) { return FindViewById<View>(id); }

        public T FindViewOfType<T>() where T : View { return Descendants().OfType<T>().FirstOrDefault(); }
    }

    public class ViewGroup : View
    {
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public int ChildCount { get { return _children.Count; } }
        public View GetChildAt(int index) { return _children[index]; }
        public IReadOnlyList<View> Children { get { return _children; } }

        public void AddView(View child)
        {
            child.Parent = this;
            _children.Add(child);
        }

        public void AddView(View child, LayoutParams @params)
        {
            child.LayoutParameters = @params;
            AddView(child);
        }

        public void RemoveView(View view)
        {
            if (_children.Remove(view)) view.Parent = null;
        }

        public void RemoveAllViews()
        {
            foreach (var child in _children) child.Parent = null;
            _children.Clear();
        }

        public override IEnumerable<View> Descendants()
        {
            yield return this;
            foreach (var child in _children.ToArray())
                foreach (var view in child.Descendants())
                    yield return view;
        }
    }

    public interface ISurfaceHolderCallback
    {
        void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height);
        void SurfaceCreated(ISurfaceHolder holder);
        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    public interface ISurfaceHolder
    {
        void AddCallback(ISurfaceHolderCallback callback);
        void SetType(SurfaceType type);
    }

    /// <summary>A surface that exists as soon as a callback asks for it.</summary>
    internal class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
    {
        /// <summary>
        /// Calls SurfaceCreated at once, inside AddCallback; on Android it comes later, when the
        /// surface is actually created.
        /// </summary>
        public void AddCallback(ISurfaceHolderCallback callback) { callback.SurfaceCreated(this); }
        public void SetType(SurfaceType type) { }
    }

    public class SurfaceView : View
    {
        public SurfaceView(Context context) : base(context) { }
        public ISurfaceHolder Holder { get; } = new SurfaceHolder();
    }

    /// <summary>What a layout's &lt;fragment&gt; element puts on screen.</summary>
    public class FragmentView : ViewGroup
    {
        public FragmentView(Context context) : base(context) { }
        public Android.App.Fragment Fragment { get; set; }
    }

    /// <summary>Builds views from the app's layout files: Resources/layout/&lt;name&gt;.axml.</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private readonly Context _context;
        private LayoutInflater(Context context) { _context = context; }

        public static LayoutInflater From(Context context) { return new LayoutInflater(context); }

        public View Inflate(int resource, ViewGroup root)
        {
            var name = ResourceName("Layout", resource);
            if (name == null) throw new InvalidOperationException("No layout with id " + resource);
            var path = System.IO.Path.Combine(Application.ResourcesFolder, "layout", name + ".axml");
            var view = Build(XDocument.Load(path).Root);
            // Returns the inflated view even when root is given; Android's Inflate(int, ViewGroup)
            // returns root in that case.
            if (root != null) root.AddView(view);
            return view;
        }

        /// <summary>The field of Resource.{kind} that holds this value.</summary>
        public static string ResourceName(string kind, int value)
        {
            var nested = Application.ResourceClass == null ? null : Application.ResourceClass.GetNestedType(kind);
            if (nested == null) return null;
            var field = nested.GetFields().FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == value);
            return field == null ? null : field.Name;
        }

        public static int ResourceValue(string kind, string name)
        {
            var nested = Application.ResourceClass == null ? null : Application.ResourceClass.GetNestedType(kind);
            var field = nested == null ? null : nested.GetField(name);
            return field == null ? 0 : (int)field.GetValue(null);
        }

        private View Build(XElement element)
        {
            var view = Create(element);
            foreach (var attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration) continue;
                view.Attributes[attribute.Name.LocalName] = attribute.Value;
            }
            Apply(view);
            var group = view as ViewGroup;
            foreach (var child in element.Elements())
            {
                if (group == null) throw new InvalidOperationException(element.Name.LocalName + " cannot hold " + child.Name.LocalName);
                group.AddView(Build(child));
            }
            return view;
        }

        private View Create(XElement element)
        {
            var name = element.Name.LocalName;
            if (name == "fragment")
            {
                var fragmentType = FindType((string)element.Attributes().FirstOrDefault(a => a.Name.LocalName == "name" || a.Name.LocalName == "class"));
                return new FragmentView(_context) { Fragment = (Android.App.Fragment)Activator.CreateInstance(fragmentType) };
            }
            var type = FindType(name);
            if (type == null) throw new InvalidOperationException("Unknown view " + name);
            return (View)Activator.CreateInstance(type, _context);
        }

        /// <summary>Widgets by their short name; Mvx.X is MvvmCross's binding view X; Google's map fragment by its Java name.</summary>
        private static Type FindType(string name)
        {
            if (name == null) return null;
            var candidates = new List<string>();
            if (name.StartsWith("Mvx.")) candidates.Add("Cirrious.MvvmCross.Binding.Droid.Views." + name.Substring(4));
            else if (name.StartsWith("com.google.android.gms.maps.")) candidates.Add("Android.Gms.Maps." + name.Substring(28));
            else if (name.Contains(".")) candidates.Add(name);
            else { candidates.Add("Android.Widget." + name); candidates.Add("Android.Views." + name); }
            foreach (var candidate in candidates)
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    var type = assembly.GetType(candidate);
                    if (type != null) return type;
                }
            return null;
        }

        private static void Apply(View view)
        {
            string value;
            if (view.Attributes.TryGetValue("id", out value))
            {
                var idName = value.Substring(value.IndexOf('/') + 1);
                view.IdName = idName;
                view.Id = ResourceValue("Id", idName);
            }
            if (view.Attributes.TryGetValue("visibility", out value))
                view.Visibility = value == "gone" ? ViewStates.Gone : value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (view.Attributes.TryGetValue("enabled", out value)) view.Enabled = value != "false";
            var text = view as Android.Widget.TextView;
            if (text != null && view.Attributes.TryGetValue("text", out value)) text.Text = value;
            if (text != null && view.Attributes.TryGetValue("hint", out value)) text.Hint = value;
            var compound = view as Android.Widget.CompoundButton;
            if (compound != null && view.Attributes.TryGetValue("checked", out value)) compound.Checked = value == "true";
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { None = 1, Go = 2, Next = 5, Done = 6 }
}

namespace Android.Widget
{
    using Android.Views;
    using Android.Views.InputMethods;

    public class TextView : View
    {
        public interface IOnEditorActionListener
        {
            bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
        }

        private string _text = string.Empty;
        private IOnEditorActionListener _editorActionListener;

        public TextView(Context context) : base(context) { }

        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

        public string Text
        {
            get { return _text; }
            set
            {
                var text = value ?? string.Empty;
                if (text == _text) return;
                _text = text;
                var handler = TextChanged;
                if (handler != null) handler(this, new Android.Text.TextChangedEventArgs());
            }
        }

        public string Hint { get; set; }
        public PaintFlags PaintFlags { get; set; }
        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }

        public void SetOnEditorActionListener(IOnEditorActionListener l) { _editorActionListener = l; }

        /// <summary>The keyboard's action key (Done) on this field.</summary>
        public bool OnEditorAction(ImeAction action)
        {
            return _editorActionListener != null && _editorActionListener.OnEditorAction(this, action, null);
        }
    }

    public class EditText : TextView { public EditText(Context context) : base(context) { } }
    public class Button : TextView { public Button(Context context) : base(context) { } }

    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context) : base(context) { }
        public bool Checked { get; set; }
    }

    public class CompoundButton : Button
    {
        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; private set; }
        }

        private bool _checked;

        public CompoundButton(Context context) : base(context) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (value == _checked) return;
                _checked = value;
                var handler = CheckedChange;
                if (handler != null) handler(this, new CheckedChangeEventArgs(value));
            }
        }

        /// <summary>A tap toggles the button.</summary>
        public override bool PerformClick()
        {
            Checked = !Checked;
            // Returns true even when no Click handler ran; on Android the result says whether a
            // click listener was called.
            base.PerformClick();
            return true;
        }
    }

    public class CheckBox : CompoundButton { public CheckBox(Context context) : base(context) { } }
    public class Switch : CompoundButton { public Switch(Context context) : base(context) { } }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }

        /// <summary>A tap checks a radio button; it never unchecks it.</summary>
        public override bool PerformClick()
        {
            // When already checked, Click handlers are not raised here; on Android the click
            // listener still runs and only the toggle is skipped.
            if (!Checked) return base.PerformClick();
            return true;
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public Bitmap ImageBitmap { get; private set; }
        public int ImageResource { get; private set; }
        public void SetImageBitmap(Bitmap bm) { ImageBitmap = bm; }
        public void SetImageResource(int resId) { ImageResource = resId; }
    }

    public class ImageButton : ImageView { public ImageButton(Context context) : base(context) { } }

    public class SeekBar : View
    {
        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(int progress, bool fromUser) { Progress = progress; FromUser = fromUser; }
            public int Progress { get; private set; }
            public bool FromUser { get; private set; }
        }

        private int _progress;
        public SeekBar(Context context) : base(context) { }
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public int Max { get; set; } = 100;

        public int Progress
        {
            get { return _progress; }
            set
            {
                // Neither clamped to 0..Max nor skipped when unchanged; Android clamps the value
                // and notifies only on a real change.
                _progress = value;
                var handler = ProgressChanged;
                if (handler != null) handler(this, new ProgressChangedEventArgs(value, false));
            }
        }
    }

    public class FrameLayout : ViewGroup { public FrameLayout(Context context) : base(context) { } }
    public class RelativeLayout : ViewGroup { public RelativeLayout(Context context) : base(context) { } }
    public class ScrollView : FrameLayout { public ScrollView(Context context) : base(context) { } }

    public class LinearLayout : ViewGroup
    {
        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public GravityFlags Gravity { get; set; }
        }

        public LinearLayout(Context context) : base(context) { }
    }

    public class TabWidget : LinearLayout { public TabWidget(Context context) : base(context) { } }

    /// <summary>Tabs: an indicator for each in the TabWidget, and only the current tab's content shown.</summary>
    public class TabHost : FrameLayout
    {
        public class TabSpec : Java.Lang.Object
        {
            internal TabSpec(string tag) { Tag = tag; }
            public string Tag { get; private set; }
            internal string Label; internal int ContentId;
            public TabSpec SetIndicator(string label, Drawable icon) { Label = label; return this; }
            public TabSpec SetContent(int viewId) { ContentId = viewId; return this; }
        }

        private readonly List<TabSpec> _tabs = new List<TabSpec>();
        private TabWidget _tabWidget;
        private int _currentTab;

        public TabHost(Context context) : base(context) { }

        public TabWidget TabWidget
        {
            get
            {
                if (_tabWidget == null) _tabWidget = FindViewOfType<TabWidget>();
                if (_tabWidget == null) { _tabWidget = new TabWidget(Context); AddView(_tabWidget); }
                return _tabWidget;
            }
        }

        public TabSpec NewTabSpec(string tag) { return new TabSpec(tag); }

        public void AddTab(TabSpec tabSpec)
        {
            var index = _tabs.Count;
            _tabs.Add(tabSpec);
            var indicator = new Button(Context) { Text = tabSpec.Label, IdName = "tab_" + tabSpec.Tag };
            indicator.Click += (s, e) => CurrentTab = index;
            TabWidget.AddView(indicator);
            ShowCurrent();
        }

        public int CurrentTab
        {
            get { return _currentTab; }
            set { _currentTab = value; ShowCurrent(); }
        }

        private void ShowCurrent()
        {
            for (var i = 0; i < _tabs.Count; i++)
            {
                var content = FindViewById(_tabs[i].ContentId);
                if (content != null) content.Visibility = i == _currentTab ? ViewStates.Visible : ViewStates.Gone;
            }
        }
    }

    public class MediaController : FrameLayout
    {
        public interface IMediaPlayerControl
        {
            int AudioSessionId { get; }
            int BufferPercentage { get; }
            int CurrentPosition { get; }
            int Duration { get; }
            bool IsPlaying { get; }
            bool CanPause();
            bool CanSeekBackward();
            bool CanSeekForward();
            void Pause();
            void SeekTo(int pos);
            void Start();
        }

        public MediaController(Context context) : base(context) { }

        /// <summary>
        /// These members do nothing in this stub, so no controls are ever shown and no keys are
        /// handled, unlike Android's MediaController.
        /// </summary>
        public void SetMediaPlayer(IMediaPlayerControl player) { }
        public void SetAnchorView(View view) { }
        public virtual void Show() { }
        public void Show(int timeout) { Show(); }
        public virtual void Hide() { }
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) { return false; }
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) { return false; }
        public virtual bool DispatchKeyEvent(KeyEvent e) { return false; }
    }

    /// <summary>Plays a video file for its duration through the phone's media player.</summary>
    public class VideoView : SurfaceView, MediaController.IMediaPlayerControl
    {
        private readonly Android.Media.MediaPlayer _player = new Android.Media.MediaPlayer();

        public VideoView(Context context) : base(context)
        {
            _player.Prepared += (s, e) => { var h = Prepared; if (h != null) h(this, EventArgs.Empty); };
            _player.Completion += (s, e) => { var h = Completion; if (h != null) h(this, EventArgs.Empty); };
        }

        public event EventHandler Prepared;
        public event EventHandler Completion;
        public string VideoPath { get; private set; }

        public void SetVideoURI(Android.Net.Uri uri) { SetVideoPath(uri.Path); }

        public void SetVideoPath(string path)
        {
            VideoPath = path;
            _player.Reset();
            _player.SetDataSource(path);
            _player.Prepare();
        }

        public int AudioSessionId { get { return _player.AudioSessionId; } }
        /// <summary>
        /// Fixed at 100 in this stub; on Android it reports how much has actually been buffered.
        /// </summary>
        public int BufferPercentage { get { return 100; } }
        public int CurrentPosition { get { return _player.CurrentPosition; } }
        public int Duration { get { return _player.Duration; } }
        public bool IsPlaying { get { return _player.IsPlaying; } }
        public bool CanPause() { return true; }
        public bool CanSeekBackward() { return true; }
        public bool CanSeekForward() { return true; }
        public void Pause() { _player.Pause(); }
        public void SeekTo(int pos) { _player.SeekTo(pos); }
        public void Start() { _player.Start(); }
    }

    public class Toast : Java.Lang.Object
    {
        /// <summary>The toasts shown, newest last; the phone's screen prints and clears them.</summary>
        public static readonly List<string> Shown = new List<string>();

        private readonly string _text;
        private Toast(string text) { _text = text; }

        /// <summary>
        /// The duration is ignored here; on Android it sets how long the toast stays on screen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) { return new Toast(text); }
        public void Show() { lock (Shown) Shown.Add(_text); }
    }

    public enum ToastLength { Short = 0, Long = 1 }
}
