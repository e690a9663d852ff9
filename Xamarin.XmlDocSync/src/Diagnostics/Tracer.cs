/*
 * Get<T> wraps a new TraceSource, named after T's full name, in a private ITracer, so callers log
 * through Info without touching System.Diagnostics. Each call creates a new wrapper and a new
 * source, and output goes to whatever listeners and switch that source is configured with.
 */
using System.Diagnostics;

namespace Xamarin.XmlDocSync.Diagnostics
{
    public interface ITracer
    {
        void Info(string format, params object[] args);
    }

    /// <summary>
    /// Hands out tracers over System.Diagnostics trace sources, one source per type name.
    /// </summary>
    public static class Tracer
    {
        public static ITracer Get<T>()
        {
            return new SourceTracer(new TraceSource(typeof(T).FullName));
        }

        private class SourceTracer : ITracer
        {
            private readonly TraceSource source;

            public SourceTracer(TraceSource source)
            {
                this.source = source;
            }

            public void Info(string format, params object[] args)
            {
                // The event id is always 0; format and args are combined as in String.Format when
                // a listener writes the event.
                source.TraceEvent(TraceEventType.Information, 0, format, args);
            }
        }
    }
}
