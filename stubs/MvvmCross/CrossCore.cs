// Replacement for MvvmCross 3's CrossCore: the IoC container, tracing, the main-thread dispatcher
// and plugin bootstrapping.
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore
{
    public class MvxException : Exception
    {
        public MvxException(string message) : base(message) { }
        public MvxException(string format, params object[] args) : base(string.Format(format, args)) { }
    }

    public static class Mvx
    {
        private static readonly Dictionary<Type, Func<object>> Registrations = new Dictionary<Type, Func<object>>();

        public static void RegisterSingleton<T>(T instance) where T : class
        {
            lock (Registrations) Registrations[typeof(T)] = () => instance;
        }

        /// <summary>The first Resolve creates the instance; later ones return it.</summary>
        public static void RegisterSingleton<T>(Func<T> constructor) where T : class
        {
            var lazy = new Lazy<T>(constructor);
            lock (Registrations) Registrations[typeof(T)] = () => lazy.Value;
        }

        public static bool CanResolve<T>() where T : class
        {
            lock (Registrations) return Registrations.ContainsKey(typeof(T));
        }

        public static bool TryResolve<T>(out T resolved) where T : class
        {
            Func<object> factory;
            lock (Registrations) Registrations.TryGetValue(typeof(T), out factory);
            resolved = factory == null ? null : (T)factory();
            return resolved != null;
        }

        public static T Resolve<T>() where T : class
        {
            T resolved;
            if (!TryResolve(out resolved))
                throw new MvxException("Failed to resolve type {0}", typeof(T).FullName);
            return resolved;
        }

        /// <summary>Creates the type through its public constructor with the fewest parameters,
        /// resolving each parameter from the container.</summary>
        public static object IocConstruct(Type type)
        {
            var constructor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).FirstOrDefault();
            if (constructor == null)
                throw new MvxException("No public constructor on {0}", type.FullName);
            var arguments = constructor.GetParameters().Select(p =>
            {
                Func<object> factory;
                lock (Registrations) Registrations.TryGetValue(p.ParameterType, out factory);
                if (factory == null)
                    throw new MvxException("Failed to construct {0}: nothing registered for {1}", type.Name, p.ParameterType.Name);
                return factory();
            }).ToArray();
            return constructor.Invoke(arguments);
        }

        public static void Trace(string format, params object[] args)
        {
            MvxTrace.Trace(format, args);
        }

        public static void Error(string format, params object[] args)
        {
            MvxTrace.TaggedTrace(MvxTraceLevel.Error, "mvx", format, args);
        }
    }
}

namespace Cirrious.CrossCore.Core
{
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action);
    }
}

namespace Cirrious.CrossCore.Platform
{
    public enum MvxTraceLevel { Diagnostic, Warning, Error }

    /// <summary>Writes to System.Diagnostics.Trace, the phone's log: the host decides where it goes.</summary>
    public static class MvxTrace
    {
        public static void Trace(string format, params object[] args)
        {
            TaggedTrace(MvxTraceLevel.Diagnostic, "mvx", format, args);
        }

        public static void TaggedTrace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            var text = args == null || args.Length == 0 ? message : SafeFormat(message, args);
            System.Diagnostics.Trace.WriteLine(string.Format("{0} {1}: {2}", level, tag, text));
        }

        private static string SafeFormat(string message, object[] args)
        {
            try
            {
                return string.Format(message, args);
            }
            catch (FormatException)
            {
                return message + " " + string.Join(", ", args);
            }
        }
    }
}

namespace Cirrious.CrossCore.Plugins
{
    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    public interface IMvxBootstrapAction
    {
        void Run();
    }

    /// <summary>Loads the plugin TPlugin when the setup runs the bootstrap actions.</summary>
    public class MvxPluginBootstrapAction<TPlugin> : IMvxBootstrapAction where TPlugin : IMvxPluginLoader, new()
    {
        public virtual void Run()
        {
            // This creates the loader and calls EnsureLoaded on every run. In MvvmCross the action
            // goes through the plugin manager, which loads each plugin only once.
            new TPlugin().EnsureLoaded();
        }
    }
}

namespace Cirrious.CrossCore.Converters
{
    using System.Globalization;

    /// <summary>
    /// This interface has no ConvertBack. The MvvmCross interface also converts a value back.
    /// </summary>
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        protected abstract TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert((TFrom)value, targetType, parameter, culture);
        }
    }
}
