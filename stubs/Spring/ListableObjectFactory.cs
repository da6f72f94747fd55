// Stand-in for Spring.NET's object factory: creates, caches and disposes the defined objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Spring.Core;
using Spring.Objects.Factory.Config;

namespace Spring.Objects.Factory.Support
{
	public class ListableObjectFactory : IListableObjectFactory
	{
		private readonly IObjectFactory parent;
		private readonly Dictionary<string, ObjectDefinition> definitions = new Dictionary<string, ObjectDefinition>();
		private readonly List<string> names = new List<string>();
		private readonly Dictionary<string, object> singletons = new Dictionary<string, object>();
		// Singletons this factory constructed itself, in creation order; Dispose walks it backwards.
		private readonly List<object> created = new List<object>();
		private readonly List<string> inCreation = new List<string>();
		private readonly object sync = new object();

		public ListableObjectFactory(IObjectFactory parent)
		{
			this.parent = parent;
		}

		protected void RegisterDefinition(ObjectDefinition definition)
		{
			if (definitions.ContainsKey(definition.Id))
				throw new ObjectsException("Object '" + definition.Id + "' is defined twice");
			definitions.Add(definition.Id, definition);
			names.Add(definition.Id);
		}

		public object GetObject(string name)
		{
			ObjectDefinition definition;
			if (!definitions.TryGetValue(name, out definition))
			{
				if (parent == null)
					throw new ObjectsException("No object named '" + name + "' is defined");
				return parent.GetObject(name);
			}
			lock (sync)
			{
				object instance;
				if (definition.Singleton && singletons.TryGetValue(name, out instance))
					return instance;
				if (inCreation.Contains(name))
					throw new ObjectsException("Object '" + name + "' depends on itself: " + string.Join(" -> ", inCreation.ToArray()) + " -> " + name);
				inCreation.Add(name);
				try
				{
					instance = Create(definition);
				}
				finally
				{
					inCreation.Remove(name);
				}
				if (definition.Singleton)
				{
					singletons[name] = instance;
					// Singletons made by a factory method are cached but not recorded for
					// disposal, so Dispose never disposes them; Spring disposes any IDisposable
					// singleton it holds, however it was made.
					if (definition.FactoryMethod == null)
						created.Add(instance);
				}
				return instance;
			}
		}

		public string[] GetObjectNamesForType(Type type)
		{
			List<string> result = new List<string>();
			foreach (string name in names)
			{
				Type defined = DefinedType(definitions[name]);
				if (defined != null && type.IsAssignableFrom(defined))
					result.Add(name);
			}
			return result.ToArray();
		}

		public void Dispose()
		{
			lock (sync)
			{
				for (int i = created.Count - 1; i >= 0; i--)
				{
					IDisposable disposable = created[i] as IDisposable;
					if (disposable != null)
						disposable.Dispose();
				}
				created.Clear();
				singletons.Clear();
			}
		}

		private Type DefinedType(ObjectDefinition definition)
		{
			if (definition.FactoryMethod == null)
				return definition.ObjectType;
			Type owner = definition.ObjectType;
			if (definition.FactoryObject != null)
			{
				ObjectDefinition factory;
				owner = definitions.TryGetValue(definition.FactoryObject, out factory) ? DefinedType(factory) : null;
			}
			if (owner == null)
				return null;
			foreach (MethodInfo method in owner.GetMethods())
				if (method.Name == definition.FactoryMethod)
					return method.ReturnType;
			return null;
		}

		private object Create(ObjectDefinition definition)
		{
			object[] resolved = new object[definition.ConstructorArgs.Count];
			for (int i = 0; i < resolved.Length; i++)
				resolved[i] = Resolve(definition.ConstructorArgs[i]);

			object instance = definition.FactoryMethod == null
				? Construct(definition, resolved)
				: CallFactoryMethod(definition, resolved);

			// A singleton is known before its properties are set, so two singletons may refer to
			// each other through properties, as in Spring. A nested object has no id and is not shared.
			if (definition.Singleton && definition.Id != null)
				singletons[definition.Id] = instance;

			foreach (KeyValuePair<string, ObjectValue> property in definition.Properties)
				SetProperty(definition, instance, property.Key, property.Value);
			return instance;
		}

		private object Construct(ObjectDefinition definition, object[] resolved)
		{
			foreach (ConstructorInfo constructor in definition.ObjectType.GetConstructors())
			{
				object[] args;
				if (TryConvertArgs(definition.ConstructorArgs, resolved, constructor.GetParameters(), out args))
					return Invoke(definition, () => constructor.Invoke(args));
			}
			throw new ObjectsException(Describe(definition) + ": no public constructor of " + definition.ObjectType.FullName + " takes the " + resolved.Length + " given argument(s)");
		}

		private object CallFactoryMethod(ObjectDefinition definition, object[] resolved)
		{
			object target = definition.FactoryObject == null ? null : GetObject(definition.FactoryObject);
			Type owner = target == null ? definition.ObjectType : target.GetType();
			BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			foreach (MethodInfo method in owner.GetMethods(flags))
			{
				object[] args;
				if (method.Name == definition.FactoryMethod && TryConvertArgs(definition.ConstructorArgs, resolved, method.GetParameters(), out args))
					return Invoke(definition, () => method.Invoke(target, args));
			}
			throw new ObjectsException(Describe(definition) + ": " + owner.FullName + " has no public method " + definition.FactoryMethod + " taking the " + resolved.Length + " given argument(s)");
		}

		private void SetProperty(ObjectDefinition definition, object instance, string name, ObjectValue value)
		{
			PropertyInfo property = instance.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			if (property == null || !property.CanWrite)
				throw new ObjectsException(Describe(definition) + ": " + instance.GetType().FullName + " has no writable property " + name);
			object converted;
			if (!TryConvert(value, Resolve(value), property.PropertyType, out converted))
				throw new ObjectsException(Describe(definition) + ": the value given for property " + name + " is no " + property.PropertyType.FullName);
			Invoke(definition, () => { property.SetValue(instance, converted, null); return null; });
		}

		private static object Invoke(ObjectDefinition definition, Func<object> call)
		{
			try
			{
				return call();
			}
			catch (TargetInvocationException e)
			{
				throw new ObjectsException(Describe(definition) + " failed: " + e.InnerException.Message, e.InnerException);
			}
		}

		private static string Describe(ObjectDefinition definition)
		{
			return "Object '" + (definition.Id ?? "(inner " + definition.ObjectType + ")") + "'";
		}

		private object Resolve(ObjectValue value)
		{
			if (value.Ref != null)
				return GetObject(value.Ref);
			if (value.Inner != null)
				return Create(value.Inner);
			if (value.Items != null)
			{
				object[] items = new object[value.Items.Count];
				for (int i = 0; i < items.Length; i++)
					items[i] = Resolve(value.Items[i]);
				return items;
			}
			return value.Text;
		}

		private static bool TryConvertArgs(List<ObjectValue> values, object[] resolved, ParameterInfo[] parameters, out object[] args)
		{
			args = new object[parameters.Length];
			if (parameters.Length != resolved.Length)
				return false;
			for (int i = 0; i < args.Length; i++)
				if (!TryConvert(values[i], resolved[i], parameters[i].ParameterType, out args[i]))
					return false;
			return true;
		}

		/// <summary>
		/// Texts are converted to the target type; references and inner objects must already be of
		/// it; lists become arrays, List&lt;T&gt; or ArrayList as the target asks.
		/// </summary>
		private static bool TryConvert(ObjectValue value, object resolved, Type target, out object result)
		{
			result = resolved;
			if (value.Items != null)
				return TryConvertList(value.Items, (object[])resolved, target, out result);
			if (value.Text == null)
				return resolved == null ? !target.IsValueType : target.IsInstanceOfType(resolved);
			if (target.IsAssignableFrom(typeof(string)))
				return true;
			TypeConverter converter = TypeDescriptor.GetConverter(target);
			if (!converter.CanConvertFrom(typeof(string)))
				return false;
			try
			{
				result = converter.ConvertFromInvariantString(value.Text);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static bool TryConvertList(List<ObjectValue> values, object[] resolved, Type target, out object result)
		{
			Type element = target.IsArray ? target.GetElementType() : null;
			if (element == null && target.IsGenericType && target.GetGenericArguments().Length == 1)
				element = target.GetGenericArguments()[0];
			IList list;
			if (target.IsArray)
				list = Array.CreateInstance(element, resolved.Length);
			else if (element != null && target.IsAssignableFrom(typeof(List<>).MakeGenericType(element)))
				list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
			else if (target.IsAssignableFrom(typeof(ArrayList)))
			{
				list = new ArrayList();
				element = typeof(object);
			}
			else
			{
				result = null;
				return false;
			}
			result = list;
			for (int i = 0; i < resolved.Length; i++)
			{
				object item;
				if (!TryConvert(values[i], resolved[i], element, out item))
					return false;
				if (target.IsArray)
					list[i] = item;
				else
					list.Add(item);
			}
			return true;
		}
	}
}
