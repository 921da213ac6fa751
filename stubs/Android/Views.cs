// Stand-in for Android.Views and Android.Widget: the views and widgets the app uses.
using Android.Content;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public Context Context { get; private set; }
    }
}

namespace Android.Widget
{
    public class CompoundButton : Android.Views.View
    {
        public CompoundButton(Context context) : base(context) { }
        public bool Checked { get; set; }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
    }
}
