/*
 * Each RegisterInstance returns the injector, so registrations chain before a final Resolve
 * produces T.
 */
namespace Infrastructure
{
	namespace DependencyInjection
	{
		public interface IDependencyInjector<T>
		{
			IDependencyInjector<T> RegisterInstance<P>(P param);
			IDependencyInjector<T> RegisterInstance<P>(string key, P param);
			T Resolve();
		}
	}
}
