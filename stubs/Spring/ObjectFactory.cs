// Stand-in for Spring.NET's object factory: the factory interfaces the suite calls.
using System;

namespace Spring.Objects.Factory
{
	public interface IObjectFactory : IDisposable
	{
		/// <summary>
		/// The object defined under this id; a name the factory lacks is asked of its parent.
		/// </summary>
		object GetObject(string name);
	}

	public interface IListableObjectFactory : IObjectFactory
	{
		/// <summary>
		/// The ids of this factory's own definitions whose type is assignable to the given type.
		/// </summary>
		string[] GetObjectNamesForType(Type type);
	}
}
