// Stand-in for Spring.NET's object factory: one <object> definition as read from the XML.
using System;
using System.Collections.Generic;

namespace Spring.Objects.Factory.Config
{
	public class ObjectDefinition
	{
		public ObjectDefinition()
		{
			Singleton = true;
			ConstructorArgs = new List<ObjectValue>();
			Properties = new List<KeyValuePair<string, ObjectValue>>();
		}

		public string Id { get; set; }
		public Type ObjectType { get; set; }
		public bool Singleton { get; set; }
		/// <summary>
		/// When set, the object is what this method returns (called on FactoryObject, or static on
		/// ObjectType) instead of a new instance.
		/// </summary>
		public string FactoryMethod { get; set; }
		public string FactoryObject { get; set; }
		public List<ObjectValue> ConstructorArgs { get; private set; }
		public List<KeyValuePair<string, ObjectValue>> Properties { get; private set; }
	}

	/// <summary>
	/// A constructor argument, property value or list item: exactly one of its members is set.
	/// </summary>
	public class ObjectValue
	{
		public string Ref { get; set; }
		public string Text { get; set; }
		public ObjectDefinition Inner { get; set; }
		public List<ObjectValue> Items { get; set; }
	}
}
