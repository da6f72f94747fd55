using System;
using System.Xml.Serialization;

namespace NORSALIO.WS {
	/// <summary> This class stores information about a logged in session. </summary>
	[Serializable(), XmlType(Namespace="http://www.fileshare.example/") ]
	[System.ComponentModel.DesignerCategory("code")]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThrough]
	public class NORSALIOSessionData {		
        private string thruServerUrl;		
        private System.Guid sessionIDField;
        private int userIDField;

		/// <summary> Value of the client.ThruServerUrl </summary>
		public string ThruServerUrl {
			get {
				return thruServerUrl;
			}
			set {
				thruServerUrl= value;
			}
		}

		public override bool Equals(object obj) {
			return (obj as NORSALIOSessionData) == null ? false : this.SessionID.Equals((obj as NORSALIOSessionData).SessionID);
		}

		/// <summary> Generated from web method. </summary>
		public System.Guid SessionID {
			get {
				return this.sessionIDField;
			}
			set {
				this.sessionIDField = value;
			}
		}

		/// <summary> Generated from web method. </summary>
		public int UserID {
			get {
				return this.userIDField;
			}
			set {
				this.userIDField = value;
			}
		}
	}
}
