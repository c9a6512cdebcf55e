// Stand-in for TinyIoC's RegisterOptions and MultiRegisterOptions: what a registration hands
// back, to switch a type registration between one shared object and a new object per resolve.
using System;
using System.Collections.Generic;

namespace TinyIoC
{
    /// <summary>
    /// Only AsSingleton and AsMultiInstance are offered here, whereas TinyIoC's RegisterOptions
    /// also has UsingConstructor, WithWeakReference and WithStrongReference.
    /// </summary>
    public sealed class RegisterOptions
    {
        private readonly TinyIoCContainer _container;
        private readonly Func<TinyIoCContainer, NamedParameterOverloads, object> _factory;
        private readonly bool _isInstance;
        private readonly bool _singleton;
        private object _instance;

        private RegisterOptions(TinyIoCContainer container, (Type, string) key, Type implementation, bool singleton,
            object instance, Func<TinyIoCContainer, NamedParameterOverloads, object> factory)
        {
            _container = container;
            Key = key;
            Implementation = implementation;
            _singleton = singleton;
            _instance = instance;
            _isInstance = instance != null;
            _factory = factory;
        }

        internal (Type, string) Key { get; }

        internal Type Implementation { get; }

        /// <summary>Registration order, which ResolveAll keeps.</summary>
        internal long Sequence { get; set; }

        /// <summary>An interface or abstract type shares one object; a concrete type gets a new one each time.</summary>
        internal static RegisterOptions ForType(TinyIoCContainer container, Type registerType, string name, Type implementation)
        {
            if (implementation.IsAbstract || implementation.IsInterface)
                throw new InvalidOperationException($"Cannot register {implementation.FullName}: it cannot be constructed.");
            return new RegisterOptions(container, (registerType, name), implementation,
                registerType.IsInterface || registerType.IsAbstract, null, null);
        }

        internal static RegisterOptions ForInstance(TinyIoCContainer container, Type registerType, object instance)
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));
            return new RegisterOptions(container, (registerType, string.Empty), instance.GetType(), true, instance, null);
        }

        internal static RegisterOptions ForFactory(TinyIoCContainer container, Type registerType,
            Func<TinyIoCContainer, NamedParameterOverloads, object> factory)
        {
            return new RegisterOptions(container, (registerType, string.Empty), null, false, null, factory);
        }

        public RegisterOptions AsSingleton()
        {
            return Switch(true);
        }

        public RegisterOptions AsMultiInstance()
        {
            return Switch(false);
        }

        private RegisterOptions Switch(bool singleton)
        {
            if (_factory != null || _isInstance)
                throw new InvalidOperationException("Only a type registration can change its lifetime.");
            var replacement = new RegisterOptions(_container, Key, Implementation, singleton, null, null);
            _container.Replace(this, replacement);
            return replacement;
        }

        internal object GetObject(HashSet<Type> building)
        {
            if (_factory != null)
                return _factory(_container, new NamedParameterOverloads());
            if (!_singleton)
                return _container.Construct(Implementation, building);
            if (_instance != null)
                return _instance;
            lock (TinyIoCContainer.SingletonLock)
            {
                if (_instance == null)
                    _instance = _container.Construct(Implementation, building);
                return _instance;
            }
        }
    }

    /// <summary>
    /// This class only holds the registrations and has none of the members of TinyIoC's
    /// MultiRegisterOptions, such as AsSingleton and AsMultiInstance.
    /// </summary>
    public sealed class MultiRegisterOptions
    {
        internal MultiRegisterOptions(IReadOnlyList<RegisterOptions> options)
        {
            Registrations = options;
        }

        internal IReadOnlyList<RegisterOptions> Registrations { get; }
    }
}
