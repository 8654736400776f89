// Stand-in for Prism's container abstraction (Prism.Ioc, Prism.Unity): registers and resolves types through the served Unity container.
using System;
using Unity;
using Unity.Lifetime;

namespace Prism.Ioc
{
	/// <summary>
	/// Prism's IContainerProvider also resolves by name and with parameter overrides, but this stub
	/// resolves by type alone.
	/// </summary>
	public interface IContainerProvider
	{
		object Resolve(Type type);
		bool IsRegistered(Type type);
	}

	/// <summary>
	/// Registrations here take no name, whereas Prism's IContainerRegistry also offers named
	/// Register, RegisterSingleton, RegisterInstance and IsRegistered.
	/// </summary>
	public interface IContainerRegistry
	{
		IContainerRegistry Register(Type from, Type to);
		IContainerRegistry RegisterSingleton(Type from, Type to);
		IContainerRegistry RegisterInstance(Type type, object instance);
		bool IsRegistered(Type type);
	}

	public interface IContainerExtension : IContainerProvider, IContainerRegistry
	{
	}

	public interface IContainerExtension<out TContainer> : IContainerExtension
	{
		TContainer Instance { get; }
	}

	public static class ContainerExtensions
	{
		public static T Resolve<T>(this IContainerProvider provider) => (T)provider.Resolve(typeof(T));
		public static bool IsRegistered<T>(this IContainerProvider provider) => provider.IsRegistered(typeof(T));
		public static bool IsRegistered<T>(this IContainerRegistry registry) => registry.IsRegistered(typeof(T));
		public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom
			=> registry.Register(typeof(TFrom), typeof(TTo));
		public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom
			=> registry.RegisterSingleton(typeof(TFrom), typeof(TTo));
		public static IContainerRegistry RegisterInstance<T>(this IContainerRegistry registry, T instance)
			=> registry.RegisterInstance(typeof(T), instance);

		/// <summary>
		/// The Unity container behind a registry built by UnityContainerExtension.
		/// </summary>
		public static IUnityContainer GetContainer(this IContainerRegistry registry)
			=> ((IContainerExtension<IUnityContainer>)registry).Instance;
	}

	/// <summary>
	/// Prism's container over one Unity container: Register gives a new object on each resolve,
	/// RegisterSingleton one object for the container's lifetime.
	/// </summary>
	public class UnityContainerExtension : IContainerExtension<IUnityContainer>
	{
		public UnityContainerExtension() : this(new UnityContainer())
		{
		}

		public UnityContainerExtension(IUnityContainer container)
		{
			Instance = container;
			Instance.RegisterInstance<IContainerProvider>(this);
			Instance.RegisterInstance<IContainerRegistry>(this);
			Instance.RegisterInstance<IContainerExtension>(this);
		}

		public IUnityContainer Instance { get; }

		public object Resolve(Type type) => Instance.Resolve(type, null);

		public bool IsRegistered(Type type) => Instance.IsRegistered(type, null);

		public IContainerRegistry Register(Type from, Type to)
		{
			Instance.RegisterType(from, to, null, new TransientLifetimeManager());
			return this;
		}

		public IContainerRegistry RegisterSingleton(Type from, Type to)
		{
			Instance.RegisterType(from, to, null, new ContainerControlledLifetimeManager());
			return this;
		}

		public IContainerRegistry RegisterInstance(Type type, object instance)
		{
			Instance.RegisterInstance(type, null, instance, new ContainerControlledLifetimeManager());
			return this;
		}
	}
}
