using System;
using System.Linq;
using System.Reflection;
using mshtml;
using Xunit;

namespace Player.Tests
{
    public class MshtmlTests
    {
        class EventObj : IHTMLEventObj { }

        [Fact]
        public void SinkHelpersHandOnEventsToTheirHandlers()
        {
            var helpers = typeof(IHTMLEventObj).Assembly.GetTypes().Where(t => t.Name.EndsWith("_SinkHelper")).ToList();
            Assert.Equal(8, helpers.Count);
            foreach (var type in helpers)
            {
                var sink = Activator.CreateInstance(type, nonPublic: true);
                foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    var field = type.GetField("m_" + method.Name + "Delegate");
                    var withArg = method.GetParameters().Length == 1;
                    var args = withArg ? new object[] { new EventObj() } : new object[0];
                    var cancellable = method.ReturnType == typeof(bool);

                    // No handler: a cancellable event answers false, a void one does nothing.
                    var unhandled = method.Invoke(sink, args);
                    Assert.Equal(cancellable ? (object)false : null, unhandled);

                    object received = null;
                    var calls = 0;
                    Delegate handler = (cancellable, withArg) switch
                    {
                        (true, true) => new Func<IHTMLEventObj, bool>(e => { received = e; calls++; return true; }),
                        (true, false) => new Func<bool>(() => { calls++; return true; }),
                        (false, true) => new Action<IHTMLEventObj>(e => { received = e; calls++; }),
                        _ => new Action(() => calls++),
                    };
                    field.SetValue(sink, handler);
                    var answer = method.Invoke(sink, args);

                    Assert.Equal(1, calls);
                    Assert.Equal(withArg ? args[0] : null, received);
                    Assert.Equal(cancellable ? (object)true : null, answer);
                }
            }
        }
    }
}
