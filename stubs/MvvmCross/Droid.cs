// Replacement for MvvmCross 3's Android part: activities that own a view model, the setup, the
// presenter that turns a view model request into an Intent, and the Resource classes the app's
// generated Resource class assigns.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Binding.Droid;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Droid.Views
{
    public interface IMvxAndroidView
    {
        IMvxViewModel ViewModel { get; set; }
    }

    /// <summary>What every MvvmCross activity does: load its view model from the intent, then bind its layout to it.</summary>
    internal static class MvxActivityHelper
    {
        public const string LaunchDataKey = "MvxLaunchData";

        public static void OnCreate(Activity activity, IMvxAndroidView view, Action onViewModelSet)
        {
            var request = activity.Intent == null ? null : activity.Intent.Extras.Get(LaunchDataKey) as MvxViewModelRequest;
            if (request == null) return;
            view.ViewModel = MvxViewModelLoader.LoadViewModel(request);
            onViewModelSet();
        }
    }

    public class MvxActivity : Activity, IMvxAndroidView
    {
        public IMvxViewModel ViewModel { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            MvxActivityHelper.OnCreate(this, this, OnViewModelSet);
        }

        protected virtual void OnViewModelSet() { }

        /// <summary>Inflates the layout and binds its MvxBind and MvxLang attributes to the view model.</summary>
        public override void SetContentView(int layoutResId)
        {
            base.SetContentView(layoutResId);
            MvxBinder.BindTree(ContentView, ViewModel);
        }
    }

    public class MvxActivity<TViewModel> : MvxActivity where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }

    public class MvxTabActivity : TabActivity, IMvxAndroidView
    {
        public IMvxViewModel ViewModel { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            MvxActivityHelper.OnCreate(this, this, OnViewModelSet);
        }

        protected virtual void OnViewModelSet() { }

        public override void SetContentView(int layoutResId)
        {
            base.SetContentView(layoutResId);
            MvxBinder.BindTree(ContentView, ViewModel);
        }
    }

    public class MvxTabActivity<TViewModel> : MvxTabActivity where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }

    /// <summary>Shows its layout, runs the setup, then starts the app (IMvxAppStart).</summary>
    public class MvxSplashScreenActivity : Activity
    {
        private readonly int _resourceId;

        public MvxSplashScreenActivity(int resourceId) { _resourceId = resourceId; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(_resourceId);
            // The setup and the app start run at once on this thread. The MvvmCross splash screen
            // runs the setup off the main thread and starts the app when the setup finishes.
            Cirrious.MvvmCross.Droid.Platform.MvxAndroidSetupSingleton.EnsureInitialized(GetType().Assembly);
            Mvx.Resolve<IMvxAppStart>().Start();
        }
    }

    /// <summary>Shows a view model request as the activity whose view model type matches, and closes a view model's activity.</summary>
    public class MvxAndroidViewPresenter : IMvxViewDispatcher
    {
        private readonly Assembly _viewAssembly;

        public MvxAndroidViewPresenter(Assembly viewAssembly) { _viewAssembly = viewAssembly; }

        public static Type ViewModelTypeOf(Type viewType)
        {
            for (var type = viewType; type != null; type = type.BaseType)
                if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(MvxActivity<>) || type.GetGenericTypeDefinition() == typeof(MvxTabActivity<>)))
                    return type.GetGenericArguments()[0];
            return null;
        }

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            var viewType = _viewAssembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && ViewModelTypeOf(t) == request.ViewModelType);
            if (viewType == null)
                throw new MvxException("No view for {0}", request.ViewModelType.Name);
            var intent = new Intent(Application.Context, viewType);
            intent.Extras.Put(MvxActivityHelper.LaunchDataKey, request);
            Application.Context.StartActivity(intent);
            return true;
        }

        public bool Close(IMvxViewModel viewModel)
        {
            // This finishes the most recent activity that holds this view model, wherever it is in
            // the stack. MvvmCross closes only when the top activity holds the view model;
            // otherwise it logs the request and ignores it.
            var activity = Mvx.Resolve<IMvxAndroidActivityLifetime>().Activities
                .LastOrDefault(a => a is IMvxAndroidView && ((IMvxAndroidView)a).ViewModel == viewModel);
            if (activity == null) return false;
            activity.Finish();
            return true;
        }
    }
}

namespace Cirrious.MvvmCross.Droid.Platform
{
    using Cirrious.MvvmCross.Droid.Views;

    /// <summary>Builds the app once: platform services, plugin bootstraps of the setup's assembly,
    /// the app object, the target bindings, then InitializeLastChance.</summary>
    public abstract class MvxAndroidSetup
    {
        protected MvxAndroidSetup(Context applicationContext) { ApplicationContext = applicationContext; }

        protected Context ApplicationContext { get; private set; }

        protected abstract MvxApplication CreateApp();
        protected virtual void InitializeLastChance() { }
        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry) { }
        protected virtual Assembly[] GetBootstrapOwningAssemblies() { return new[] { GetType().Assembly }; }

        public void Initialize()
        {
            Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(new MvxAndroidMainThreadDispatcher());
            Mvx.RegisterSingleton<IMvxViewDispatcher>(new MvxAndroidViewPresenter(GetType().Assembly));
            var lifetime = Application.Host as IMvxAndroidActivityLifetime;
            if (lifetime != null)
            {
                Mvx.RegisterSingleton<IMvxAndroidActivityLifetime>(lifetime);
                Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidCurrentTopActivity(lifetime));
            }
            foreach (var assembly in GetBootstrapOwningAssemblies())
                foreach (var type in assembly.GetTypes().Where(t => !t.IsAbstract && typeof(IMvxBootstrapAction).IsAssignableFrom(t)))
                    ((IMvxBootstrapAction)Activator.CreateInstance(type)).Run();
            var app = CreateApp();
            Mvx.RegisterSingleton(app);
            var registry = new MvxTargetBindingFactoryRegistry();
            FillTargetFactories(registry);
            Mvx.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(registry);
            InitializeLastChance();
        }
    }

    /// <summary>Runs the setup once a process: the first splash screen does it.</summary>
    public static class MvxAndroidSetupSingleton
    {
        private static bool _initialized;

        public static void Reset() { _initialized = false; }

        public static void EnsureInitialized(Assembly appAssembly)
        {
            if (_initialized) return;
            var setupType = appAssembly.GetTypes().First(t => !t.IsAbstract && typeof(MvxAndroidSetup).IsAssignableFrom(t));
            ((MvxAndroidSetup)Activator.CreateInstance(setupType, Application.Context)).Initialize();
            _initialized = true;
        }
    }

    public class MvxAndroidMainThreadDispatcher : IMvxMainThreadDispatcher
    {
        public bool RequestMainThreadAction(Action action)
        {
            Application.Host.RunOnUiThread(action);
            return true;
        }
    }
}

namespace Cirrious.CrossCore.Droid.Platform
{
    /// <summary>The activities the phone has started and not yet destroyed, the top one last.</summary>
    public interface IMvxAndroidActivityLifetime
    {
        IReadOnlyList<Activity> Activities { get; }
    }

    public class MvxAndroidCurrentTopActivity : IMvxAndroidCurrentTopActivity
    {
        private readonly IMvxAndroidActivityLifetime _lifetime;
        public MvxAndroidCurrentTopActivity(IMvxAndroidActivityLifetime lifetime) { _lifetime = lifetime; }
        public Activity Activity { get { return _lifetime.Activities.LastOrDefault(); } }
    }
}

namespace Cirrious.CrossCore.IoC
{
    /// <summary>
    /// This class has no members. In MvvmCross it sets an object's properties from the container.
    /// </summary>
    public class MvxPropertyInjector
    {
    }
}

namespace Cirrious.MvvmCross.Binding.Droid
{
    public class Resource
    {
        public class Attribute
        {
            public static int MvxBind, MvxDropDownItemTemplate, MvxGroupItemTemplate, MvxItemTemplate, MvxLang, MvxSource, MvxTemplate;
        }

        public class Id
        {
            public static int MvvmCrossTagId, MvxBindingTagUnique;
        }

        public class Styleable
        {
            public static int[] MvxBinding, MvxControl, MvxExpandableListView, MvxImageView, MvxListView;
            public static int MvxBinding_MvxBind, MvxBinding_MvxLang, MvxControl_MvxTemplate, MvxExpandableListView_MvxGroupItemTemplate,
                MvxImageView_MvxSource, MvxListView_MvxDropDownItemTemplate, MvxListView_MvxItemTemplate;
        }
    }
}

namespace Cirrious.MvvmCross.Droid.FullFragging
{
    public class Resource
    {
        public class Attribute
        {
            public static int MvxBind, MvxDropDownItemTemplate, MvxGroupItemTemplate, MvxItemTemplate, MvxLang, MvxSource, MvxTemplate;
        }

        public class Id
        {
            public static int MvvmCrossTagId, MvxBindingTagUnique;
        }

        public class String
        {
            public static int ApplicationName, Hello;
        }

        public class Styleable
        {
            public static int[] MvxBinding, MvxControl, MvxExpandableListView, MvxImageView, MvxListView;
            public static int MvxBinding_MvxBind, MvxBinding_MvxLang, MvxControl_MvxTemplate, MvxExpandableListView_MvxGroupItemTemplate,
                MvxImageView_MvxSource, MvxListView_MvxDropDownItemTemplate, MvxListView_MvxItemTemplate;
        }
    }
}
