/*
 * Copies each public instance field and property value from a source object onto the destination
 * member with the same name, when that member is writable and its declared type accepts the value.
 * The method reports which values changed. GetPublicMembers lists the members of both types.
 * CreateIMemberInfoAdapter wraps fields and properties behind one read/write interface and drops
 * every other kind of member. CopyProperties pairs the wrapped members by name. The returned
 * dictionary maps each changed member name to a pair of the previous destination value and the
 * copied value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;

namespace NORSALIO.Common
{
	public class PropertiesUtil : IPropertiesUtil
	{
		// Find properties from destObject, that are also present in srcObject with AssignableFrom type hierarchy.
		public Dictionary<string, Pair<object, object>> CopyProperties(object source, object dest)
		{
			Type destType = dest.GetType();
			Type srcType = source.GetType();
			
			MemberInfo[] destMembers = GetPublicMembers(destType);
			MemberInfo[] srcMembers = GetPublicMembers(srcType);
			
			Dictionary<string, Pair<object, object>> result = new Dictionary<string, Pair<object, object>>();

			// Despite the variable names, this loop walks the source type's members and the inner
			// loop walks the destination type's members.
			foreach (MemberInfo destMember in srcMembers)
			{
				IMemberInfoAdapter destInfoAdapter = CreateIMemberInfoAdapter(destMember);
				if (destInfoAdapter == null)
				{
					continue;
				}
				
				if (destInfoAdapter.CanRead == false)
				{
					continue;
				}
				
				foreach (MemberInfo sourceMember in destMembers)
				{
					IMemberInfoAdapter sourceInfoAdapter = CreateIMemberInfoAdapter(sourceMember);
					if (sourceInfoAdapter == null)
					{
						continue;
					}
					
					if (sourceInfoAdapter.CanWrite == false) continue;
					// Every destination member is scanned for every source member; only name,
					// writability and type decide a match.
					if (sourceInfoAdapter.Name != destInfoAdapter.Name) continue;
					
					
					object destValue = destInfoAdapter.GetValue(source);
					// A null value is always copied; a non-null one only if the destination's
					// declared type accepts its runtime type, so a string goes into an object
					// property but not into an int field.
					if(destValue == null || sourceInfoAdapter.UnderlyingType.IsAssignableFrom(destValue.GetType()))
					{
						object sourceValue = null;

						// For a write-only destination property the previous value stays null.
						if (sourceInfoAdapter.CanRead)
							sourceValue = sourceInfoAdapter.GetValue(dest);

						if (!Check.Value(sourceValue).Equals(destValue))
							result.Add(sourceInfoAdapter.Name, Create.Pair(sourceValue, destValue));

						// The value is written even when it equals the old one.
						sourceInfoAdapter.SetValue(dest, destValue);
					}
				}

			}

			return result;
		}
		
		/// <summary>
		/// GetMembers also returns methods, constructors, events and nested types; these give null
		/// and callers skip them.
		/// </summary>
		private IMemberInfoAdapter CreateIMemberInfoAdapter(MemberInfo info)
		{
			if (info is FieldInfo)
				return new FieldInfoAdapter((FieldInfo) info);
			else if (info is PropertyInfo)
				return new PropertyInfoAdapter((PropertyInfo) info);
			else
				return null;
		}

		// Returns public properties for the Source or Destination class
		public PropertyInfo[] GetPublicProperties(Type destType)
		{
			// Returns properties only, unlike GetPublicMembers; CopyProperties does not call it.
			return destType.GetProperties(BindingFlags.Instance | BindingFlags.Public);
		}
		
		// Returns public fields and properties from the object
		private MemberInfo[] GetPublicMembers(Type destType)
		{
			return destType.GetMembers(BindingFlags.Instance | BindingFlags.Public);
		}
		
		private interface IMemberInfoAdapter
		{
			bool CanRead { get; }
			bool CanWrite { get; }
			
			object GetValue(object source);
			
			Type UnderlyingType { get; }
			
			void SetValue(object obj, object value);
			
			string Name { get; }
		}
		
		private class FieldInfoAdapter : IMemberInfoAdapter
		{
			private FieldInfo info;
			
			public FieldInfoAdapter(FieldInfo info)
			{
				this.info = info;
			}
			
			/// <summary>
			/// Fields report themselves readable and writable unconditionally.
			/// </summary>
			public bool CanRead
			{
				get { return true; }
			}

			public bool CanWrite
			{
				get { return true; }
			}

			public object GetValue(object source)
			{
				return info.GetValue(source);
			}

			public Type UnderlyingType
			{
				get { return info.FieldType; }
			}

			public void SetValue(object obj, object value)
			{
				info.SetValue(obj, value);
			}

			public string Name
			{
				get { return info.Name; }
			}
		}
		
		private class PropertyInfoAdapter : IMemberInfoAdapter
		{
			private PropertyInfo info;
			
			public PropertyInfoAdapter(PropertyInfo info)
			{
				this.info = info;
			}
			
			public bool CanRead
			{
				get { return info.CanRead; }
			}

			public bool CanWrite
			{
				get { return info.CanWrite; }
			}

			public object GetValue(object source)
			{
				// The null index array reads the property as non-indexed.
				return info.GetValue(source, (object[]) null);
			}

			public Type UnderlyingType
			{
				get { return info.PropertyType; }
			}

			public void SetValue(object obj, object value)
			{
				info.SetValue(obj, value, (object[]) null);
			}

			public string Name
			{
				get { return info.Name; }
			}
		}
	}
}
