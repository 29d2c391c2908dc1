using System;
using System.Linq;
using Unity;

namespace Infrastructure.DependencyInjection
{
    /// <summary>
    /// Dependency injection implementation
    /// </summary>
    public class DIContainer
    {
        /// <summary>
        /// Thin wrapper over a single Unity container created per instance; Dispose releases it and
        /// any instances it owns.
        /// </summary>
        private IUnityContainer _container;

        /// <summary>
        /// create instance
        /// </summary>
        public DIContainer()
        {
            _container = new UnityContainer();
        }

        /// <summary>
        /// register dependency for
        /// </summary>
        /// <typeparam name="IFrom"></typeparam>
        /// <typeparam name="ITo"></typeparam>
        public void Register<IFrom, ITo>(string name = null)
            where IFrom : class
            where ITo : class, IFrom
        {
            _container.RegisterType<IFrom, ITo>(name);
        }

        /// <summary>
        /// Takes Type objects so open generic types can be mapped.
        /// </summary>
        public void RegisterGeneric(Type from, Type to)
        {
            _container.RegisterType(from, to);
        }

        /// <summary>
        /// register instance to manage
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instance"></param>
        public void RegisterInstance<T>(T instance)
            where T : class
        {
            _container.RegisterInstance<T>(instance);
        }

        /// <summary>
        /// Dinpose of this container
        /// </summary>
        public void Dispose()
        {
            _container.Dispose();
        }

        /// <summary>
        /// Resolve diendencies
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T Resolve<T>(string name=null)
        {
            return _container.Resolve<T>(name);
        }
    }
}
