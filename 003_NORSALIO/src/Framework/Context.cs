/*
 * Builds Spring XmlObjectFactory instances from XML object definitions stored as embedded
 * resources, optionally with a parent factory.
 */
using System.IO;
using System.Reflection;
using Spring.Core.IO;
using Spring.Objects.Factory;
using Spring.Objects.Factory.Xml;

namespace NORSALIO.Framework
{
    public class Context
    {
        #region Load
        public static XmlObjectFactory Load(string resourceName)
        {
            // The resource is looked up in the assembly that calls Load, not in this one, and the
            // stream is closed when Load returns.
            using (Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(resourceName))
            {
                return new XmlObjectFactory(new InputStreamResource(stream, resourceName));
            }
        }
        public static XmlObjectFactory Load(string resourceName, IObjectFactory parentContext)
        {
            using (Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(resourceName))
            {
                return new XmlObjectFactory(new InputStreamResource(stream, resourceName), parentContext);
            }
        }
        #endregion
    }
}
