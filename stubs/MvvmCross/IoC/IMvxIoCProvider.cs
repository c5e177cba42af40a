// Stands in for MvvmCross.IoC's IMvxIoCProvider: registration, resolution and constructor injection.
using System;

namespace MvvmCross.IoC
{
    /// <summary>
    /// MvvmCross's interface also has CallbackWhenRegistered and CreateChildContainer; this stub
    /// lacks them.
    /// </summary>
    public interface IMvxIoCProvider
    {
        void RegisterType<TInterface, TType>() where TInterface : class where TType : class, TInterface;
        void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class;
        void RegisterType(Type interfaceType, Type implementationType);
        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;
        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;
        void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface;
        void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class;
        TInterface ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface;
        bool CanResolve<T>() where T : class;
        bool CanResolve(Type type);
        T Resolve<T>() where T : class;
        object Resolve(Type type);
        bool TryResolve<T>(out T resolved) where T : class;
        bool TryResolve(Type type, out object resolved);
        T IoCConstruct<T>() where T : class;
        object IoCConstruct(Type type);
    }
}
