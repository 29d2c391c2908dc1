/*
 * Checks the configuration-driven container lookup in ConfigDependencyInjection and the
 * DIContainer wrapper. ServiceContainer picks a container from the interface, app and domain
 * names, and otherwise uses the app's own container. Container looks a container name up directly.
 * A flag makes a missing container give null instead of an exception. The small types here are the
 * services registered and resolved.
 */
using System;
using Infrastructure.DependencyInjection;
using Xunit;

namespace Tests.Infrastructure
{
    public interface IGreeter { string Greet(); }

    public class Greeter : IGreeter
    {
        public string Greet() { return "Hello"; }
    }

    public class WordGreeter : IGreeter
    {
        private readonly string _word;
        public WordGreeter(string word) { _word = word; }
        public string Greet() { return _word; }
    }

    public interface IBox<T> { }
    public class Box<T> : IBox<T> { }

    public class Disposable : IDisposable
    {
        public bool Disposed { get; private set; }
        public void Dispose() { Disposed = true; }
    }

    public class DependencyInjectionTests
    {
        [Fact]
        public void ServiceContainerResolvesThroughTheAppAndDomainContainerOrTheAppsOwn()
        {
            // The greeting returned is the string instance registered on the container, so the AU
            // container's greeter takes its word from the container, while the NZ lookup gives the
            // plain Greeter.
            Assert.Equal("G'day", ConfigDependencyInjection.ServiceContainer<IGreeter>("Web", "AU").RegisterInstance("G'day").Resolve().Greet());
            Assert.Equal("Hello", ConfigDependencyInjection.ServiceContainer<IGreeter>("Web", "NZ").Resolve().Greet());

            // When neither container exists, the error names the app-level name built as uc_, then
            // the interface name, then the app.
            var missing = Assert.Throws<Exception>(() => ConfigDependencyInjection.ServiceContainer<IGreeter>("Portal", "AU"));
            Assert.Equal("Unity configuration section has no container registered for uc_IGreeter_Portal", missing.Message);
            // With the second argument true, the same missing container gives null instead of the
            // exception above.
            Assert.Null(ConfigDependencyInjection.Container<IGreeter>("uc_IGreeter_Portal", true));
        }

        [Fact]
        public void AContainerWhoseTypesDoNotLoadIsNamedInTheError()
        {
            // A configured container whose mapped types cannot be loaded fails with a message
            // naming the container, and the TypeLoadException is kept as the inner exception.
            var broken = Assert.Throws<Exception>(() => ConfigDependencyInjection.Container<IGreeter>("uc_IGreeter_Mobile"));
            Assert.Equal("Unable to resolve container for uc_IGreeter_Mobile mapping!", broken.Message);
            Assert.IsType<TypeLoadException>(broken.InnerException);
        }

        [Fact]
        public void DIContainerRegistersResolvesAndDisposes()
        {
            var container = new DIContainer();
            var owned = new Disposable();
            // An unnamed and a named registration of the same interface coexist; Resolve without a
            // name returns the unnamed one.
            container.Register<IGreeter, Greeter>();
            container.Register<IGreeter, WordGreeter>("word");
            // This string is what WordGreeter's constructor receives when the "word" registration
            // is resolved.
            container.RegisterInstance("Kia ora");
            container.RegisterInstance(owned);
            // The open generic mapping is closed per request, so IBox<int> yields Box<int>.
            container.RegisterGeneric(typeof(IBox<>), typeof(Box<>));

            Assert.Equal("Hello", container.Resolve<IGreeter>().Greet());
            Assert.Equal("Kia ora", container.Resolve<IGreeter>("word").Greet());
            Assert.IsType<Box<int>>(container.Resolve<IBox<int>>());
            Assert.Same(owned, container.Resolve<Disposable>());

            // Disposing the container disposes the instance registered on it.
            container.Dispose();
            Assert.True(owned.Disposed);
        }
    }
}
