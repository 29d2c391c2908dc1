using System;
using System.Linq;
using System.Configuration;
using Microsoft.Practices.Unity.Configuration;
using Unity;


namespace Infrastructure.DependencyInjection
{
    /// <summary>
    /// Builds Unity containers from named entries in the "unity" config section.
    /// </summary>
    public static class ConfigDependencyInjection
    {
        /// <summary>
        /// Convenience method for accessing appconfig setting via ConfigurationManager
        /// </summary>
        /// <param name="app"></param>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static UnityDependencyInjector<T> ServiceContainer<T>(string app, string domain)
        {
            // Tries the app-plus-domain entry first, e.g. T named OrderService with app "WMS" and
            // domain "AU" looks up "uc_OrderService_WMS_AU", then "uc_OrderService_WMS". Only a
            // missing domain entry falls back; one that fails to load throws.
            string configName = "uc_" + typeof(T).Name + "_" + app + "_" + domain;
            var unitySection = ConfigurationManager.GetSection("unity") as UnityConfigurationSection;
            var container = Container<T>(configName, unitySection == null || !unitySection.Containers.Any(c => c.Name == configName));
            if (container == null)
            {
                configName = "uc_" + typeof(T).Name + "_" + app;
                container = Container<T>(configName, true);
                if (container == null)
                    throw new Exception("Unity configuration section has no container registered for " + configName);
            }
            return container;
        }

        /// <summary>
        /// Convenience method for accessing appconfig setting via ConfigurationManager
        /// </summary>
        /// <param name="configKey"></param>
        /// <returns></returns>
        public static UnityDependencyInjector<T> Container<T>(string configKey, bool preventException = false)
        {
            // With preventException set, every failure below, including a missing section, yields
            // null instead of throwing.
            try 
            {
                var unitySection = ConfigurationManager.GetSection("unity") as UnityConfigurationSection;

                if (unitySection == null)
                    throw new Exception("Unity configuration section has not been added to the configuration file!");

                // Checked up front so a missing name gives a clear message rather than Unity's own
                // error.
                var containerItem = unitySection.Containers.Where(c => c.Name == configKey).FirstOrDefault();

                if (containerItem == null)
                {
                    throw new Exception("Unity configuration section has no container registered for " + configKey);
                }

                var unity = new Unity.UnityContainer();
                try
                {
                    // Loading errors are wrapped with the key so the config entry at fault is
                    // named.
                    unity.LoadConfiguration(configKey);
                }
                catch (Exception ce)
                {
                    throw new Exception("Unable to resolve container for " + configKey + " mapping!", ce);
                }

                return new UnityDependencyInjector<T>(unity);
            }
            catch
            {
                if (preventException)
                    return null;
                else
                    throw;
            }

        }
    }
}
