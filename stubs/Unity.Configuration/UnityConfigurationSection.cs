// Stand-in for the Unity.Configuration package (Microsoft.Practices.Unity.Configuration): the
// "unity" configuration section, which holds containers by name, each with its type registrations
// (<register type="..." mapTo="..." name="..."/>, types by assembly-qualified name), and
// LoadConfiguration, which applies one named container's registrations to a Unity container.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Unity;

namespace Microsoft.Practices.Unity.Configuration
{
    public class UnityConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public ContainerElementCollection Containers { get { return (ContainerElementCollection)base[""]; } }

        /// <summary>
        /// Applies the registrations of the container named containerName; a name that is not in the
        /// section throws ArgumentException.
        /// </summary>
        public IUnityContainer Configure(IUnityContainer container, string containerName)
        {
            ContainerElement element = Containers.FirstOrDefault(c => c.Name == containerName);
            if (element == null)
                throw new ArgumentException("The container named \"" + containerName + "\" is not defined in this configuration section.", nameof(containerName));
            foreach (RegisterElement registration in element.Registrations)
                registration.Configure(container);
            return container;
        }

        /// <summary>
        /// Hosts write the section with the Unity schema's xmlns, which is not a setting.
        /// </summary>
        protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
        {
            return name == "xmlns";
        }
    }

    public class ContainerElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsKey = true, DefaultValue = "")]
        public string Name { get { return (string)base["name"]; } }

        [ConfigurationProperty("", IsDefaultCollection = true)]
        public RegisterElementCollection Registrations { get { return (RegisterElementCollection)base[""]; } }
    }

    public class RegisterElement : ConfigurationElement
    {
        [ConfigurationProperty("type", IsRequired = true)]
        public string TypeName { get { return (string)base["type"]; } }

        [ConfigurationProperty("mapTo", DefaultValue = "")]
        public string MapToName { get { return (string)base["mapTo"]; } }

        [ConfigurationProperty("name", DefaultValue = "")]
        public string Name { get { return (string)base["name"]; } }

        /// <summary>
        /// Without mapTo the type is registered to itself; an unknown type name throws.
        /// </summary>
        public void Configure(IUnityContainer container)
        {
            Type from = Type.GetType(TypeName, true);
            Type to = string.IsNullOrEmpty(MapToName) ? from : Type.GetType(MapToName, true);
            container.RegisterType(from, to, string.IsNullOrEmpty(Name) ? null : Name);
        }
    }

    /// <summary>
    /// Elements of one kind, in the order they are written, enumerable as that kind.
    /// </summary>
    public abstract class ElementCollection<T> : ConfigurationElementCollection, IEnumerable<T> where T : ConfigurationElement, new()
    {
        public override ConfigurationElementCollectionType CollectionType { get { return ConfigurationElementCollectionType.BasicMap; } }

        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        public new IEnumerator<T> GetEnumerator()
        {
            IEnumerator elements = base.GetEnumerator();
            while (elements.MoveNext())
                yield return (T)elements.Current;
        }
    }

    public class ContainerElementCollection : ElementCollection<ContainerElement>
    {
        protected override string ElementName { get { return "container"; } }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ContainerElement)element).Name;
        }
    }

    public class RegisterElementCollection : ElementCollection<RegisterElement>
    {
        protected override string ElementName { get { return "register"; } }

        protected override object GetElementKey(ConfigurationElement element)
        {
            var registration = (RegisterElement)element;
            return registration.TypeName + "|" + registration.Name;
        }
    }

    public static class UnityContainerExtensions
    {
        /// <summary>
        /// Reads the "unity" section of the application's configuration and applies the container
        /// named containerName to container.
        /// </summary>
        public static IUnityContainer LoadConfiguration(this IUnityContainer container, string containerName)
        {
            var section = (UnityConfigurationSection)ConfigurationManager.GetSection("unity");
            return section.Configure(container, containerName);
        }
    }
}
