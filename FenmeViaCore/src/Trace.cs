/*
 * Forwards warnings and errors to MvxTrace with the fixed tag "WC". Info ignores its message and
 * arguments, so Info calls such as those in FileUtils produce no output.
 */
using Cirrious.CrossCore.Platform;

namespace FenmeVia.Core
{
    public class Trace
    {
        private const string Tag = "WC";

        public static void Info( string message, params object[] args )
        {
        }

        public static void Warn( string message,  params object[] args )
        {
            MvxTrace.TaggedTrace(MvxTraceLevel.Warning, Tag, message, args );
        }

        public static void Error( string message, params object[] args)
        {
            MvxTrace.TaggedTrace(MvxTraceLevel.Error, Tag, message, args );
        }
    }
}
