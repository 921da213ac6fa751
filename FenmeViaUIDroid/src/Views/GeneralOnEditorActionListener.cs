/*
 * Editor action listener that runs OnDone when the keyboard's Done action fires and consumes it;
 * any other action, or no OnDone set, returns false for default handling.
 */
using System;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Lang;

namespace FenmeVia.UI.Droid.Views
{
    public class GeneralOnEditorActionListener : Java.Lang.Object, TextView.IOnEditorActionListener
    {
        public Action OnDone { get; set; }

        public bool OnEditorAction(TextView v, ImeAction actionId, Android.Views.KeyEvent e)
        {
            if (actionId == ImeAction.Done && OnDone != null)
            {
                OnDone();
                return true;
            }

            return false;
        }
    }
}
