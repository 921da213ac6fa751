/*
 * Declares four empty bootstrap classes. Each derives from MvxPluginBootstrapAction with a
 * plugin's loader as its type argument, so the MvvmCross bootstrap step loads the visibility, JSON
 * localisation, file and phone-call plugins.
 */
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Plugins.Visibility;

namespace FenmeVia.Core.Bootstrap
{
    public class VisibilityPluginBootstrap
        : MvxPluginBootstrapAction<PluginLoader>
    {
    }

    public class JsonLocalisationPluginBootstrap
        : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.JsonLocalisation.PluginLoader>
    {
    }

    public class FilePluginBootstrap
        : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.File.PluginLoader>
    {
    }

    public class PhoneCallPluginBootstrap
        : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.PhoneCall.PluginLoader>
    {
    }
}
