// Replacement for MvvmCross 3's view models: property change notification, commands, navigation
// requests handed to the view dispatcher, and the loader that builds a view model and calls Init.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxViewModel
    {
        void Start();
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);
    }

    public abstract class MvxApplication
    {
    }

    public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var body = property.Body as MemberExpression;
            if (body == null && property.Body is UnaryExpression)
                body = ((UnaryExpression)property.Body).Operand as MemberExpression;
            if (body == null)
                throw new ArgumentException("A property expression is expected", "property");
            RaisePropertyChanged(body.Member.Name);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            InvokeOnMainThread(() =>
            {
                var handler = PropertyChanged;
                if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
            });
        }

        /// <summary>Runs the action on the main thread where a dispatcher is registered, else at once.</summary>
        protected void InvokeOnMainThread(Action action)
        {
            IMvxMainThreadDispatcher dispatcher;
            if (Mvx.TryResolve(out dispatcher))
                dispatcher.RequestMainThreadAction(action);
            else
                action();
        }
    }

    public class MvxViewModelRequest
    {
        public MvxViewModelRequest(Type viewModelType, IDictionary<string, string> parameterValues)
        {
            ViewModelType = viewModelType;
            ParameterValues = parameterValues ?? new Dictionary<string, string>();
        }

        public Type ViewModelType { get; private set; }
        public IDictionary<string, string> ParameterValues { get; private set; }

        /// <summary>Each public property of the object, by name, as text.</summary>
        public static IDictionary<string, string> ToParameterValues(object parameterValuesObject)
        {
            var values = new Dictionary<string, string>();
            if (parameterValuesObject == null) return values;
            foreach (var property in parameterValuesObject.GetType().GetProperties())
            {
                if (property.GetIndexParameters().Length > 0) continue;
                var value = property.GetValue(parameterValuesObject);
                values[property.Name] = value == null ? null : value.ToString();
            }
            return values;
        }
    }

    public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
    {
        protected bool ShowViewModel<TViewModel>() where TViewModel : IMvxViewModel
        {
            return ShowViewModel<TViewModel>(null);
        }

        protected bool ShowViewModel<TViewModel>(object parameterValuesObject) where TViewModel : IMvxViewModel
        {
            var request = new MvxViewModelRequest(typeof(TViewModel), MvxViewModelRequest.ToParameterValues(parameterValuesObject));
            return Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(request);
        }

        protected bool Close(IMvxViewModel viewModel)
        {
            return Mvx.Resolve<IMvxViewDispatcher>().Close(viewModel);
        }
    }

    public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
    {
        public virtual void Start() { }
    }

    /// <summary>Builds the view model of a request: constructed through the container, then
    /// Init(...) with each parameter taken by its exact name from the request, then Start().</summary>
    public static class MvxViewModelLoader
    {
        public static IMvxViewModel LoadViewModel(MvxViewModelRequest request)
        {
            var viewModel = (IMvxViewModel)Mvx.IocConstruct(request.ViewModelType);
            foreach (var init in request.ViewModelType.GetMethods().Where(m => m.Name == "Init"))
            {
                // Each Init parameter is read as a single value by its name. MvvmCross also takes
                // a single object parameter and fills its properties from the request.
                var arguments = init.GetParameters()
                    .Select(p => ReadParameter(request.ParameterValues, p.Name, p.ParameterType))
                    .ToArray();
                init.Invoke(viewModel, arguments);
            }
            viewModel.Start();
            return viewModel;
        }

        private static object ReadParameter(IDictionary<string, string> values, string name, Type type)
        {
            string text;
            values.TryGetValue(name, out text);
            if (type == typeof(string)) return text;
            try
            {
                if (text == null) throw new FormatException("missing");
                if (type.IsEnum) return Enum.Parse(type, text, true);
                return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                Mvx.Error("Failed to read parameter {0} of type {1} from '{2}': {3}", name, type.Name, text, e.Message);
                return Activator.CreateInstance(type);
            }
        }
    }

    public interface IMvxCommand : ICommand
    {
        void Execute();
        bool CanExecute();
        void RaiseCanExecuteChanged();
    }

    public class MvxCommand : IMvxCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;
        public bool CanExecute() { return _canExecute == null || _canExecute(); }
        public bool CanExecute(object parameter) { return CanExecute(); }
        public void Execute() { if (CanExecute()) _execute(); }
        public void Execute(object parameter) { Execute(); }

        public void RaiseCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    public class MvxCommand<T> : IMvxCommand
    {
        private readonly Action<T> _execute;

        /// <summary>
        /// There is no can-execute function here, so CanExecute is always true. The MvvmCross
        /// MvxCommand&lt;T&gt; also takes one.
        /// </summary>
        public MvxCommand(Action<T> execute) { _execute = execute; }

        public event EventHandler CanExecuteChanged;
        public bool CanExecute() { return true; }
        public bool CanExecute(object parameter) { return true; }
        public void Execute() { Execute(null); }
        public void Execute(object parameter) { _execute(parameter is T ? (T)parameter : default(T)); }

        public void RaiseCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}

namespace Cirrious.MvvmCross.Views
{
    using Cirrious.MvvmCross.ViewModels;

    /// <summary>Shows the view of a view model request, and closes the view of a view model.</summary>
    public interface IMvxViewDispatcher
    {
        bool ShowViewModel(MvxViewModelRequest request);
        bool Close(IMvxViewModel viewModel);
    }
}
