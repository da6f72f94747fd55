/*
 * Marks the default server: every instance reports IsDefault, equals any other DefaultServerKey
 * and hashes to 1, so all instances act as one dictionary key.
 */
using System;
using System.Diagnostics;

namespace NORSALIO.WS
{
	[Serializable]
	public class DefaultServerKey: IServerKey
	{
		public void Accept(IServerKeyVisitor visitor)
		{
			Debug.Assert( visitor != null );

			visitor.Visit(this);
		}

		public bool IsDefault
		{
			get { return true; }
		}

		public override bool Equals(object obj)
		{
			return obj is DefaultServerKey;
		}

		public override int GetHashCode()
		{
			return 1;
		}
	}
}
