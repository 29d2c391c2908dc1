using Unity;

namespace Infrastructure.DependencyInjection
{
    /// <summary>
    /// implementaion for registery of dependency
    /// </summary>
    public class UnityDependencyInjector<T> : IDependencyInjector<T>
    {
        /// <summary>
        /// Wraps one container that resolves T; registrations return this for chaining.
        /// </summary>
        IUnityContainer _container = null;

        public UnityDependencyInjector(IUnityContainer container)
        {
            this._container = container;
        }

        /// <summary>
        /// set up bingings
        /// </summary>
        /// <typeparam name="P"></typeparam>
        /// <param name="param"></param>
        /// <returns></returns>
        public IDependencyInjector<T> RegisterInstance<P>(P param)
        {
            this._container.RegisterInstance<P>(param);
            return this;
        }

        /// <summary>
        /// Named registration, so several instances of P can coexist under different keys.
        /// </summary>
        public IDependencyInjector<T> RegisterInstance<P>(string key, P param)
        {
            this._container.RegisterInstance<P>(key, param);
            return this;
        }


        /// <summary>
        /// resolve all dependencies
        /// </summary>
        /// <returns></returns>
        public T Resolve()
        {
            // Resolves T through whatever mappings the loaded config and later registrations
            // provide.
            return this._container.Resolve<T>();
        }
    }
}
