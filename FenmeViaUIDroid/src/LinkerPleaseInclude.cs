/*
 * Holds methods that touch events, properties and constructors of Android widgets and MvvmCross
 * types that data binding reaches only by reflection, so a linker that strips unreferenced members
 * keeps them. Each method takes the object whose members it references, then wires a handler or
 * reads and writes a property. The references themselves keep the members, whatever the handlers
 * would do.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;

using Android.Widget;

using Cirrious.CrossCore.IoC;

namespace FenmeVia.UI.Droid
{
    // ReSharper disable once RedundantNameQualifier
    public class LinkerPleaseInclude
    {
        public void Include(Button button)
        {
            button.Click += (s, e) => {
                // Appending an empty string leaves the text unchanged but reads and writes Text,
                // so both the getter and the setter are referenced.
                button.Text = button.Text + "";
            };
        }

        public void Include(CheckBox checkBox)
        {
            checkBox.CheckedChange += (sender, args) => { checkBox.Checked = !checkBox.Checked; };
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) => { @switch.Checked = !@switch.Checked; };
        }

        public void Include(Android.Views.View view)
        {
            view.Click += (s, e) => {
                view.ContentDescription = view.ContentDescription + "";
            };
        }

        public void Include(TextView text)
        {
            text.TextChanged += (sender, args) => {
                text.Text = text.Text + "";
            };
            // Hint is also referenced directly on the view, outside the handler.
            text.Hint = text.Hint + "";
        }

        public void Include(CheckedTextView text)
        {
            text.TextChanged += (sender, args) => {
                text.Text = text.Text + "";
            };
            text.Hint = text.Hint + "";
        }

        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) => { cb.Checked = !cb.Checked; };
        }

        public void Include(SeekBar sb)
        {
            sb.ProgressChanged += (sender, args) => { sb.Progress = sb.Progress + 1; };
        }

        public void Include(Android.App.Activity act)
        {
            act.Title = act.Title + "";
        }

        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) => {
                // Reads all five NotifyCollectionChangedEventArgs properties that collection
                // bindings use; the formatted string is discarded.
                string foo = string.Format(
                    "{0}{1}{2}{3}{4}",
                    e.Action,
                    e.NewItems,
                    e.NewStartingIndex,
                    e.OldItems,
                    e.OldStartingIndex);
            };
        }

        public void Include(ICommand command)
        {
            // References CanExecuteChanged, CanExecute and Execute, the three ICommand members a
            // command binding calls.
            command.CanExecuteChanged += (s, e) => { if (command.CanExecute(null)) command.Execute(null); };
        }

        public void Include(MvxPropertyInjector injector)
        {
            // Constructing the injector keeps its parameterless constructor referenced.
            injector = new MvxPropertyInjector();
        }

        public void Include(INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) => { var foo = e.PropertyName; };
        }
    }
}
