// Stand-in for the file-transfer server (stubs/NorsalioServer): SOAP 1.1 document/literal
// (wrapped) over HTTP. The SOAPAction header names the operation ("<namespace><name>"); the
// request's parameters and the response are read and written by XmlSerializer member mappings
// built from the operation's method, as the client proxy builds its own from the same names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using NORSALIO.WS;

namespace NorsalioServer
{
	public class SoapEndpoint
	{
		private const string SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/";

		private class Operation
		{
			public MethodInfo Method;
			public object Target;
			public XmlSerializer Request;
			public XmlSerializer Response;
			public bool HasSession;
		}

		private readonly Dictionary<string, Operation> operations = new Dictionary<string, Operation>();

		/// <summary>
		/// Publishes the public methods of the target's type under the namespace: each one answers
		/// the SOAPAction namespace + method name.
		/// </summary>
		public void Publish(object target, string ns)
		{
			foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				ParameterInfo[] ps = m.GetParameters();
				XmlReflectionImporter importer = new XmlReflectionImporter(ns);
				XmlReflectionMember[] inMembers = ps.Select(p => new XmlReflectionMember
					{ MemberName = p.Name, MemberType = p.ParameterType, XmlAttributes = new XmlAttributes(p) }).ToArray();
				XmlReflectionMember[] outMembers = m.ReturnType == typeof(void) ? new XmlReflectionMember[0] : new[]
					{ new XmlReflectionMember { MemberName = m.Name + "Result", MemberType = m.ReturnType } };
				XmlMembersMapping inMap, outMap;
				try
				{
					inMap = importer.ImportMembersMapping(m.Name, ns, inMembers, true);
					outMap = importer.ImportMembersMapping(m.Name + "Response", ns, outMembers, true);
				}
				catch (InvalidOperationException)
				{
					continue; // not an operation (its types do not map to XML)
				}
				XmlSerializer[] serializers = XmlSerializer.FromMappings(new XmlMapping[] { inMap, outMap });
				operations[ns + m.Name] = new Operation
				{
					Method = m, Target = target, Request = serializers[0], Response = serializers[1],
					HasSession = ps.Length > 0 && ps[0].Name == "sessionID" && ps[0].ParameterType == typeof(Guid)
				};
			}
		}

		/// <summary>
		/// Answers one SOAP request. Returns the HTTP status (200, or 500 with a fault).
		/// </summary>
		public int Handle(string soapAction, Stream input, Stream output, string clientIP, Action<Action> inLock, bool secure)
		{
			Operation op;
			string action = (soapAction ?? "").Trim('"');
			object result = null;
			Exception error = null;
			if (!operations.TryGetValue(action, out op))
			{
				error = new ServerFault(ServerErrorCode.UNKNOWN_ERROR, "Unknown operation: " + action);
			}
			else
			{
				try
				{
					object[] args = ReadRequest(op, input);
					inLock(() =>
					{
						FileService service = op.Target as FileService;
						if (service != null) service.Enter(op.HasSession ? (Guid?)args[0] : null, clientIP, secure);
						result = op.Method.Invoke(op.Target, args);
					});
				}
				catch (TargetInvocationException e)
				{
					error = e.InnerException;
				}
				catch (Exception e)
				{
					error = e;
				}
			}
			XmlWriter w = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
			w.WriteStartDocument();
			w.WriteStartElement("soap", "Envelope", SOAP_NS);
			w.WriteAttributeString("xmlns", "xsi", null, XmlSchema.InstanceNamespace);
			w.WriteAttributeString("xmlns", "xsd", null, XmlSchema.Namespace);
			w.WriteStartElement("Body", SOAP_NS);
			if (error == null)
			{
				op.Response.Serialize(w, op.Method.ReturnType == typeof(void) ? new object[0] : new[] { result });
			}
			else
			{
				WriteFault(w, error);
			}
			w.WriteEndElement();
			w.WriteEndElement();
			w.Flush();
			return error == null ? 200 : 500;
		}

		private static object[] ReadRequest(Operation op, Stream input)
		{
			XmlReader r = XmlReader.Create(input, new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true });
			r.MoveToContent();
			r.ReadStartElement("Envelope", SOAP_NS);
			r.MoveToContent();
			if (r.LocalName == "Header" && r.NamespaceURI == SOAP_NS) r.Skip();
			r.ReadStartElement("Body", SOAP_NS);
			r.MoveToContent();
			return (object[])op.Request.Deserialize(r);
		}

		/// <summary>
		/// The fault's detail carries the error code in its errorcode attribute and the message as
		/// its text (WSExceptions.ExtractExceptionId and ServerError.FromSoap read them).
		/// </summary>
		private static void WriteFault(XmlWriter w, Exception error)
		{
			ServerFault fault = error as ServerFault;
			int code = fault != null ? (int)fault.Code : (int)ServerErrorCode.UNKNOWN_SERVER_ERROR;
			if (fault == null) Console.Error.WriteLine(error);
			w.WriteStartElement("Fault", SOAP_NS);
			w.WriteElementString("faultcode", "soap:Server");
			w.WriteElementString("faultstring", error.Message);
			w.WriteStartElement("detail");
			w.WriteAttributeString("errorcode", code.ToString());
			w.WriteString(error.Message);
			w.WriteEndElement();
			w.WriteEndElement();
		}
	}

	/// <summary>
	/// Stand-in for the single sign-on ticket service: hands a ticket for the user named on the
	/// command line (--ticket-user), which OpenWithTicket then takes once.
	/// </summary>
	public class TicketStandIn
	{
		private readonly FileService service;
		private readonly string userName;
		private readonly string siteUrl;

		public TicketStandIn(FileService service, string userName, string siteUrl)
		{
			this.service = service;
			this.userName = userName;
			this.siteUrl = siteUrl;
		}

		public NORSALIO.Ticket.NORSALIOTicketData GetTicket()
		{
			if (userName == null) throw new ServerFault(ServerErrorCode.ACCESS_DENIED, "No user signs in here.");
			return new NORSALIO.Ticket.NORSALIOTicketData { Ticket = service.IssueTicket(userName), SiteUrl = siteUrl };
		}
	}
}
