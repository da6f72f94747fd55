// Stand-in for Spring.NET's object factory: reads the <objects> XML form of the suite's contexts.
using System;
using System.Collections.Generic;
using System.Xml;
using Spring.Core;
using Spring.Core.IO;
using Spring.Objects.Factory.Config;
using Spring.Objects.Factory.Support;

namespace Spring.Objects.Factory.Xml
{
	/// <summary>
	/// Reads every definition while being constructed, so the caller may close the resource's
	/// stream afterwards. Objects themselves are created on first GetObject.
	/// </summary>
	public class XmlObjectFactory : ListableObjectFactory
	{
		public XmlObjectFactory(IResource resource) : this(resource, null)
		{
		}

		public XmlObjectFactory(IResource resource, IObjectFactory parent) : base(parent)
		{
			if (resource.InputStream == null)
				throw new ObjectsException("Cannot read object definitions: resource '" + resource.Description + "' not found");
			XmlDocument document = new XmlDocument();
			document.Load(resource.InputStream);
			if (document.DocumentElement.LocalName != "objects")
				throw new ObjectsException(resource.Description + ": the root element must be <objects>");
			foreach (XmlElement element in Elements(document.DocumentElement))
			{
				ObjectDefinition definition = ReadObject(element);
				if (definition.Id == null)
					throw new ObjectsException(resource.Description + ": an <object> of type " + definition.ObjectType + " has no id");
				RegisterDefinition(definition);
			}
		}

		private static IEnumerable<XmlElement> Elements(XmlElement parent)
		{
			foreach (XmlNode node in parent.ChildNodes)
				if (node is XmlElement)
					yield return (XmlElement)node;
		}

		private static string Attribute(XmlElement element, string name)
		{
			return element.HasAttribute(name) ? element.GetAttribute(name) : null;
		}

		private static ObjectDefinition ReadObject(XmlElement element)
		{
			Expect(element, "object", null);
			ObjectDefinition definition = new ObjectDefinition();
			definition.Id = Attribute(element, "id");
			// Spring.NET also accepts attributes such as init-method, lazy-init or parent on an
			// object, and index or name on a constructor-arg; this stub throws on them.
			CheckAttributes(element, definition.Id, "id", "type", "singleton", "factory-object", "factory-method");
			definition.FactoryObject = Attribute(element, "factory-object");
			definition.FactoryMethod = Attribute(element, "factory-method");
			definition.Singleton = Attribute(element, "singleton") != "false";
			string typeName = Attribute(element, "type");
			if (typeName != null)
			{
				try
				{
					definition.ObjectType = Type.GetType(typeName, true);
				}
				catch (Exception e)
				{
					throw new ObjectsException("Object '" + definition.Id + "': cannot load type '" + typeName + "': " + e.Message, e);
				}
			}
			else if (definition.FactoryObject == null || definition.FactoryMethod == null)
				throw new ObjectsException("Object '" + definition.Id + "' has no type");

			foreach (XmlElement child in Elements(element))
			{
				if (child.LocalName == "constructor-arg" && CheckAttributes(child, definition.Id, "ref", "value"))
					definition.ConstructorArgs.Add(ReadValue(child, definition.Id));
				else if (child.LocalName == "property" && Attribute(child, "name") != null && CheckAttributes(child, definition.Id, "name", "ref", "value"))
					definition.Properties.Add(new KeyValuePair<string, ObjectValue>(child.GetAttribute("name"), ReadValue(child, definition.Id)));
				else
					Expect(child, "constructor-arg> or <property name", definition.Id);
			}
			return definition;
		}

		/// <summary>
		/// A ref or value attribute, or one child: <value>, <ref object>, <object> or <list>.
		/// </summary>
		private static ObjectValue ReadValue(XmlElement element, string owner)
		{
			ObjectValue value = new ObjectValue();
			value.Ref = Attribute(element, "ref");
			value.Text = Attribute(element, "value");
			if (value.Ref != null || value.Text != null)
				return value;
			foreach (XmlElement child in Elements(element))
				return ReadItem(child, owner);
			throw new ObjectsException("Object '" + owner + "': <" + element.LocalName + "> gives no value");
		}

		private static ObjectValue ReadItem(XmlElement element, string owner)
		{
			ObjectValue value = new ObjectValue();
			switch (element.LocalName)
			{
				case "value":
					value.Text = element.InnerText;
					break;
				case "ref":
					value.Ref = Attribute(element, "object");
					Expect(element, value.Ref == null ? "ref object" : "ref", owner);
					break;
				case "object":
					value.Inner = ReadObject(element);
					break;
				case "list":
					value.Items = new List<ObjectValue>();
					foreach (XmlElement child in Elements(element))
						value.Items.Add(ReadItem(child, owner));
					break;
				default:
					Expect(element, "value>, <ref>, <object> or <list", owner);
					break;
			}
			return value;
		}

		/// <summary>
		/// An attribute this reader does not know fails, rather than being silently ignored.
		/// </summary>
		private static bool CheckAttributes(XmlElement element, string owner, params string[] known)
		{
			foreach (XmlAttribute attribute in element.Attributes)
				if (attribute.Prefix != "xmlns" && attribute.Name != "xmlns" && Array.IndexOf(known, attribute.Name) < 0)
					throw new ObjectsException("Object '" + owner + "': attribute " + attribute.Name + " of <" + element.LocalName + "> is not supported");
			return true;
		}

		private static void Expect(XmlElement element, string expected, string owner)
		{
			if (element.LocalName != expected)
				throw new ObjectsException("Object '" + owner + "': found <" + element.LocalName + "> where <" + expected + "> belongs");
		}
	}
}
