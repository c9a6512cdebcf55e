// Stand-in for TinyIoC's TinyIoCContainer: registrations keyed by type and name, lifetimes as
// TinyIoC gives them by default (a concrete type: a new object each resolve; an interface or
// abstract type mapped to an implementation: one shared object; an instance: that instance; a
// factory: called on each resolve), and constructor injection that takes the constructor with
// the most parameters that can all be resolved. Unregistered concrete classes are built on demand.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TinyIoC
{
    /// <summary>Constructor arguments by parameter name, as a factory receives them (always empty here).</summary>
    public sealed class NamedParameterOverloads : Dictionary<string, object>
    {
    }

    public sealed class TinyIoCContainer
    {
        public static TinyIoCContainer Current { get; } = new TinyIoCContainer();

        private readonly ConcurrentDictionary<(Type, string), RegisterOptions> _registrations =
            new ConcurrentDictionary<(Type, string), RegisterOptions>();

        // One lock for every singleton's creation: a singleton whose constructor resolves another
        // singleton takes it again on the same thread, and two threads cannot deadlock on a pair.
        internal static readonly object SingletonLock = new object();

        private long _sequence;

        public RegisterOptions Register<RegisterType>() where RegisterType : class
        {
            return Add(RegisterOptions.ForType(this, typeof(RegisterType), string.Empty, typeof(RegisterType)));
        }

        public RegisterOptions Register<RegisterType, RegisterImplementation>()
            where RegisterType : class
            where RegisterImplementation : class, RegisterType
        {
            return Add(RegisterOptions.ForType(this, typeof(RegisterType), string.Empty, typeof(RegisterImplementation)));
        }

        public RegisterOptions Register<RegisterType>(RegisterType instance) where RegisterType : class
        {
            return Add(RegisterOptions.ForInstance(this, typeof(RegisterType), instance));
        }

        public RegisterOptions Register<RegisterType>(Func<TinyIoCContainer, NamedParameterOverloads, RegisterType> factory)
            where RegisterType : class
        {
            if (factory == null)
                throw new ArgumentNullException(nameof(factory));
            return Add(RegisterOptions.ForFactory(this, typeof(RegisterType), (c, p) => factory(c, p)));
        }

        /// <summary>
        /// Registers each implementation under the registration type, named by its full name, so
        /// ResolveAll finds one of each.
        /// </summary>
        public MultiRegisterOptions RegisterMultiple(Type registrationType, IEnumerable<Type> implementationTypes)
        {
            if (implementationTypes == null)
                throw new ArgumentNullException(nameof(implementationTypes));
            var options = new List<RegisterOptions>();
            foreach (var type in implementationTypes)
            {
                if (!registrationType.IsAssignableFrom(type))
                    throw new ArgumentException($"{type.FullName} is not a {registrationType.FullName}.");
                options.Add(Add(RegisterOptions.ForType(this, registrationType, type.FullName, type)));
            }
            return new MultiRegisterOptions(options);
        }

        public ResolveType Resolve<ResolveType>() where ResolveType : class
        {
            return (ResolveType)Resolve(typeof(ResolveType));
        }

        public object Resolve(Type resolveType)
        {
            return ResolveInternal(resolveType, string.Empty, new HashSet<Type>());
        }

        /// <summary>Every registration of the type: the named ones and, if asked, the unnamed one.</summary>
        public IEnumerable<ResolveType> ResolveAll<ResolveType>(bool includeUnnamed = true) where ResolveType : class
        {
            return ResolveAllInternal(typeof(ResolveType), includeUnnamed, new HashSet<Type>()).Cast<ResolveType>().ToList();
        }

        /// <summary>A later registration of the same type and name replaces the earlier one.</summary>
        private RegisterOptions Add(RegisterOptions options)
        {
            options.Sequence = System.Threading.Interlocked.Increment(ref _sequence);
            _registrations[options.Key] = options;
            return options;
        }

        internal void Replace(RegisterOptions old, RegisterOptions replacement)
        {
            replacement.Sequence = old.Sequence;
            _registrations.TryUpdate(old.Key, replacement, old);
        }

        private IEnumerable<object> ResolveAllInternal(Type type, bool includeUnnamed, HashSet<Type> building)
        {
            return _registrations
                .Where(r => r.Key.Item1 == type && (includeUnnamed || r.Key.Item2 != string.Empty))
                .OrderBy(r => r.Value.Sequence)
                .Select(r => r.Value.GetObject(building))
                .ToList();
        }

        private object ResolveInternal(Type type, string name, HashSet<Type> building)
        {
            if (_registrations.TryGetValue((type, name), out var registration))
                return registration.GetObject(building);

            if (TryGetEnumerableItemType(type, out var itemType))
            {
                var items = ResolveAllInternal(itemType, true, building);
                var array = Array.CreateInstance(itemType, items.Count());
                var i = 0;
                foreach (var item in items)
                    array.SetValue(item, i++);
                return array;
            }

            if (!IsConstructible(type))
                throw new InvalidOperationException($"Unable to resolve type: {type.FullName}");
            return Construct(type, building);
        }

        private bool CanResolve(Type type, HashSet<Type> building)
        {
            if (_registrations.ContainsKey((type, string.Empty)) || TryGetEnumerableItemType(type, out _))
                return true;
            if (!IsConstructible(type) || building.Contains(type))
                return false;
            return GetConstructors(type).Any(c => c.GetParameters().All(p => CanResolve(p.ParameterType, building)));
        }

        internal object Construct(Type implementation, HashSet<Type> building)
        {
            if (!building.Add(implementation))
                throw new InvalidOperationException($"Unable to resolve type: {implementation.FullName} depends on itself.");
            try
            {
                var constructor = GetConstructors(implementation)
                    .FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p.ParameterType, building)));
                if (constructor == null)
                    throw new InvalidOperationException($"Unable to resolve type: {implementation.FullName} has no constructor whose parameters all resolve.");
                var args = constructor.GetParameters()
                    .Select(p => ResolveInternal(p.ParameterType, string.Empty, building))
                    .ToArray();
                try
                {
                    return constructor.Invoke(args);
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    throw new InvalidOperationException($"Unable to resolve type: {implementation.FullName}", e.InnerException);
                }
            }
            finally
            {
                building.Remove(implementation);
            }
        }

        private static IEnumerable<ConstructorInfo> GetConstructors(Type type)
        {
            return type.GetConstructors().OrderByDescending(c => c.GetParameters().Length);
        }

        private static bool IsConstructible(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters
                && type != typeof(string) && !typeof(Delegate).IsAssignableFrom(type);
        }

        private static bool TryGetEnumerableItemType(Type type, out Type itemType)
        {
            itemType = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? type.GetGenericArguments()[0]
                : null;
            return itemType != null;
        }
    }
}
