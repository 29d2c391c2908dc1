/*
 * Lets only one copy of the app run per session by holding a named mutex built from the assembly
 * name. OnStartup creates and owns the mutex. A second copy finds that it already exists, warns
 * the user, drops its reference and shuts down. OnExit releases the mutex only when this copy owns
 * it.
 */
using System.Reflection;
using System.Threading;
using System.Windows;

namespace SpoolerPlus
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
        public partial class App : Application
        {
        private static Mutex mutex;
        private const string MutexIdPrefix = "MyApp_";

        protected override void OnStartup(StartupEventArgs e)
        {
            string mutexName = MutexIdPrefix + Assembly.GetExecutingAssembly().GetName().Name;
            bool createdNew;
            mutex = new Mutex(true, mutexName, out createdNew);

            if (!createdNew)
            {
                //app is already running! Exiting the application  
                MessageBox.Show($"Another instance of {Assembly.GetExecutingAssembly().GetName().Name} is already running.", "Yeah Nah...", MessageBoxButton.OK, MessageBoxImage.Warning);
                // Cleared so that OnExit, which still runs after Shutdown, does not call
                // ReleaseMutex on a mutex this copy does not own, which would throw.
                mutex = null;
                Current.Shutdown();
                return;
            }

            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (mutex != null)
            {
                mutex.ReleaseMutex();
                mutex = null;
            }

            base.OnExit(e);
        }
    }
}
