/*
 * Dispatches an event by reflection to every non-public static method in one assembly whose single
 * parameter type is exactly the event type. The default constructor scans the assembly that
 * contains this class, while the other constructor takes any assembly.
 */
using System;
using System.Linq;
using System.Reflection;
using Dallerel.Model.Data;

namespace DalleRel.Model._Base
{
    public class CrossContextEventBus : IEventBus
    {
        public void DispatchEvent<T>(T _event) where T : class, IBusEvent
        {
            // The assembly's types are scanned again on every dispatch; no handler list is cached.
            this
                .assembly
                .GetTypes()
                .SelectMany((Type t) =>
                {
                    return t.GetMethods(BindingFlags.NonPublic | BindingFlags.Static);
                })
                .Where((MethodInfo m) =>
                {
                    // The match is exact, so handlers that take a base class or an interface of T
                    // are not called.
                    return m.IsStatic && m.GetParameters().Length == 1 && m.GetParameters().First().ParameterType == typeof(T);
                })
                .ToList()
                .ForEach((MethodInfo m) =>
                {
                    // Handlers run in reflection order. An exception from one, wrapped by Invoke
                    // in a TargetInvocationException, stops the handlers after it.
                    m.Invoke(null, new object[] { _event });
                });
        }

        private Assembly assembly;
        public CrossContextEventBus()
        {
            assembly = Assembly.GetExecutingAssembly();
        }
        public CrossContextEventBus(Assembly testAssembly)
        {
            assembly = testAssembly;
        }
    }
}
