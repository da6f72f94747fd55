/*
 * Gives out objects from a Spring object factory, found either by name or by type. Lookup by type
 * uses a name registered with RegisterObjectName, or else the single object of that type in the
 * factory. SetContext must be called before any lookup, and Dispose drops the factory, so later
 * lookups throw.
 */
using System;
using System.Collections;
using Spring.Objects.Factory;

namespace NORSALIO.Framework
{
    /// <summary>
    /// Container of services
    /// </summary>
    public class ServiceLocator : IServiceLocator, IDisposable
    {

        #region IServiceLocator Members
        public ObjectType GetObject<ObjectType>()
        {
            return GetObject<ObjectType>(GetName(typeof(ObjectType)));
        }
        public ObjectType GetObject<ObjectType>(string name)
        {
            CheckDisposed();
            return (ObjectType)objectsFinder.GetObject(name);
        }
        private string GetName(Type type)
        {
            CheckDisposed();
            // A registered name is used first, with no check against the factory.
            string name = (string)registeredNames[type];
            if (name == null)
            {
                string[] names = objectsFinder.GetObjectNamesForType(type);
                // Without a registered name, exactly one object of the type must exist. Both zero
                // and several raise ArgumentException.
                if (names.Length > 1)
                    throw new ArgumentException("Ambigious object type. There are several objects in context of type " + type.FullName);
                else if (names.Length == 0)
                    throw new ArgumentException("Ambigious object type. There is no objects of type " + type.FullName + " in context");
                name = names[0];
            }
            return name;
        }
        private void CheckDisposed()
        {
            if (objectsFinder == null)
                throw new ObjectDisposedException("ServiceLocator");
        }
        #endregion

        #region Container
        public void SetContext(IListableObjectFactory context)
        {
            // Calling this again, even after Dispose, replaces the factory and makes lookups work
            // again.
            objectsFinder = context;
        }
        public void RegisterObjectName<ObjectType>(string name)
        {
            registeredNames[typeof(ObjectType)] = name;
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            objectsFinder = null;
        }

        #endregion

        private IListableObjectFactory objectsFinder = null;
        /// <summary>
        /// Keyed by Type. Registering the same type twice keeps the later name.
        /// </summary>
        private readonly IDictionary registeredNames = new Hashtable();
    }

}
