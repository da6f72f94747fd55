/*
 * Each read of Serializer returns a new BinaryFormatter, so callers never share formatter state.
 */
using NORSALIO.Common.Utils;

namespace NORSALIO.Common.Serialization
{
	/// <summary>
	/// Serialization helper class.
	/// </summary>
	public class SerializationConfig
	{
		public static System.Runtime.Serialization.IFormatter Serializer
		{
			get 
			{ 
				return new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			}
		}
	}	
}
