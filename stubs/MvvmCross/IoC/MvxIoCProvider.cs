// Stands in for MvvmCross.IoC's MvxIoCProvider: the container (types, singletons, open generics, constructor injection).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using MvvmCross.Exceptions;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;

namespace MvvmCross.IoC
{
    public class MvxIoCProvider : IMvxIoCProvider
    {
        private static readonly object InstanceLock = new object();
        private static MvxIoCProvider instance;

        [ThreadStatic]
        private static List<Type> resolving;

        private readonly object registryLock = new object();
        private readonly Dictionary<Type, Func<object>> resolvers = new Dictionary<Type, Func<object>>();
        private readonly Dictionary<Type, Type> openGenerics = new Dictionary<Type, Type>();

        public static IMvxIoCProvider Instance
        {
            get
            {
                lock (InstanceLock)
                {
                    // Builds a container on the first read. In MvvmCross, Instance stays null
                    // until Initialize has run.
                    return instance ?? Initialize();
                }
            }
        }

        // The one reset entry point: a fresh container holding what MvvmCross's setup registers
        // before the app's own initializers run (log, log provider, messenger, navigation).
        public static IMvxIoCProvider Initialize()
        {
            // Always builds a new container and replaces the current one. MvvmCross's Initialize
            // returns the existing container when there is one.
            var container = new MvxIoCProvider();
            container.RegisterSingleton<IMvxLogProvider>(new MvxConsoleLogProvider());
            container.RegisterSingleton<IMvxLog>(() => container.Resolve<IMvxLogProvider>().GetLogFor("Mvx"));
            container.RegisterSingleton<IMvxMessenger>(() => new MvxMessengerHub());
            container.RegisterSingleton<IMvxNavigationService>(() => new MvxNavigationService(container));
            lock (InstanceLock)
            {
                instance = container;
            }
            return container;
        }

        public void RegisterType<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => RegisterType(typeof(TInterface), typeof(TType));

        public void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            if (constructor == null) throw new ArgumentNullException(nameof(constructor));
            SetResolver(typeof(TInterface), () => constructor());
        }

        public void RegisterType(Type interfaceType, Type implementationType)
        {
            if (interfaceType == null) throw new ArgumentNullException(nameof(interfaceType));
            if (implementationType == null) throw new ArgumentNullException(nameof(implementationType));
            if (interfaceType.IsGenericTypeDefinition || implementationType.IsGenericTypeDefinition)
            {
                if (!interfaceType.IsGenericTypeDefinition || !implementationType.IsGenericTypeDefinition)
                    throw new MvxIoCResolveException($"Cannot register {implementationType} for {interfaceType}: both must be open generic types, or neither");
                lock (registryLock)
                {
                    openGenerics[interfaceType] = implementationType;
                }
                return;
            }
            if (!interfaceType.IsAssignableFrom(implementationType))
                throw new MvxIoCResolveException($"Cannot register {implementationType} for {interfaceType}: it does not implement it");
            SetResolver(interfaceType, () => IoCConstruct(implementationType));
        }

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
        {
            if (theObject == null) throw new ArgumentNullException(nameof(theObject));
            SetResolver(typeof(TInterface), () => theObject);
        }

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        {
            if (theConstructor == null) throw new ArgumentNullException(nameof(theConstructor));
            SetResolver(typeof(TInterface), new LazySingleton(() => theConstructor()).Get);
        }

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => SetResolver(typeof(TInterface), new LazySingleton(() => IoCConstruct(typeof(TType))).Get);

        public void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
            => RegisterSingleton(constructor);

        public TInterface ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
        {
            var created = (TInterface)IoCConstruct(typeof(TType));
            RegisterSingleton(created);
            return created;
        }

        public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

        public bool CanResolve(Type type) => FindResolver(type) != null;

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            var resolver = FindResolver(type);
            if (resolver == null)
                throw new MvxIoCResolveException($"Failed to resolve {Describe(type)}: nothing is registered for it");
            return Run(type, resolver);
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            var found = TryResolve(typeof(T), out var value);
            resolved = (T)value;
            return found;
        }

        public bool TryResolve(Type type, out object resolved)
        {
            var resolver = type == null ? null : FindResolver(type);
            resolved = resolver == null ? null : Run(type, resolver);
            return resolver != null;
        }

        public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

        public object IoCConstruct(Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (type.IsAbstract || type.IsInterface || type.ContainsGenericParameters)
                throw new MvxIoCResolveException($"Failed to construct {Describe(type)}: it is not a concrete type");

            var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length)
                .ToList();
            if (constructors.Count == 0)
                throw new MvxIoCResolveException($"Failed to construct {Describe(type)}: it has no public constructor");

            var chosen = constructors.FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p.ParameterType) || p.HasDefaultValue));
            if (chosen == null)
            {
                var missing = constructors[0].GetParameters()
                    .Where(p => !CanResolve(p.ParameterType) && !p.HasDefaultValue)
                    .Select(p => $"{p.Name} ({Describe(p.ParameterType)})");
                throw new MvxIoCResolveException($"Failed to construct {Describe(type)}: no public constructor has all its parameters registered; missing: {string.Join(", ", missing)}");
            }

            var parameters = chosen.GetParameters();
            var arguments = new object[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
            {
                var parameter = parameters[i];
                if (!CanResolve(parameter.ParameterType))
                {
                    arguments[i] = parameter.DefaultValue is DBNull || parameter.DefaultValue is Missing ? null : parameter.DefaultValue;
                    continue;
                }
                try
                {
                    arguments[i] = Resolve(parameter.ParameterType);
                }
                catch (MvxIoCResolveException e)
                {
                    throw new MvxIoCResolveException($"Failed to construct {Describe(type)}: parameter {parameter.Name} ({Describe(parameter.ParameterType)}) -> {e.Message}", e);
                }
            }

            try
            {
                return chosen.Invoke(arguments);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private void SetResolver(Type type, Func<object> resolver)
        {
            lock (registryLock)
            {
                resolvers[type] = resolver;
            }
        }

        private Func<object> FindResolver(Type type)
        {
            lock (registryLock)
            {
                if (resolvers.TryGetValue(type, out var resolver))
                    return resolver;
                if (type.IsGenericType && !type.ContainsGenericParameters
                    && openGenerics.TryGetValue(type.GetGenericTypeDefinition(), out var openImplementation))
                {
                    var closed = openImplementation.MakeGenericType(type.GetGenericArguments());
                    return () => IoCConstruct(closed);
                }
                return null;
            }
        }

        private static object Run(Type type, Func<object> resolver)
        {
            var stack = resolving ??= new List<Type>();
            if (stack.Contains(type))
                throw new MvxIoCResolveException($"Circular dependency: {string.Join(" -> ", stack.SkipWhile(t => t != type).Append(type).Select(Describe))}");
            stack.Add(type);
            try
            {
                return resolver();
            }
            finally
            {
                stack.RemoveAt(stack.Count - 1);
            }
        }

        private static string Describe(Type type)
        {
            if (!type.IsGenericType) return type.FullName ?? type.Name;
            var name = type.GetGenericTypeDefinition().FullName ?? type.Name;
            name = name.Substring(0, name.IndexOf('`'));
            return $"{name}<{string.Join(", ", type.GetGenericArguments().Select(Describe))}>";
        }

        // Built on first resolve, once; a failed build is not cached, so a later resolve retries.
        private sealed class LazySingleton
        {
            private readonly object gate = new object();
            private Func<object> factory;
            private object value;

            public LazySingleton(Func<object> factory)
            {
                this.factory = factory;
            }

            public object Get()
            {
                lock (gate)
                {
                    if (factory != null)
                    {
                        value = factory() ?? throw new MvxIoCResolveException("A singleton's constructor returned null");
                        factory = null;
                    }
                    return value;
                }
            }
        }
    }
}
