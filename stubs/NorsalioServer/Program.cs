// Stand-in for the file-transfer server (stubs/NorsalioServer): a small working replacement of
// the server the client suite talks to, run under Mono on 127.0.0.1.
//
//   mono NorsalioServer.exe --port 8080 --data /tmp/thru-data --user alice:secret[:alice@example.org] [--user …] [--ticket-user alice] [--https 8443]
//
// It answers, under http://127.0.0.1:<port>/ (with --https also under https://127.0.0.1:<https port>/,
// the site's address then, see TlsFront.cs):
//   WS3/NORSALIOService.asmx  SOAP operations of the core's NORSALIOService proxy (FileService)
//   TicketService.asmx        the single sign-on ticket service (TicketStandIn)
//   upload.aspx               multipart upload of the Transfer Manager (UploadService)
//   download.aspx             download by FileID and sessionId (DownloadService)
// SOAP requests are told apart by their SOAPAction, so any path ending in .asmx serves both.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using NORSALIO.WS;

namespace NorsalioServer
{
	public class Program
	{
		// The namespaces of the proxies' WebServiceBinding (NORSALIOService, TicketService).
		private const string SERVICE_NS = "http://www.service.example/";
		private const string TICKET_NS = "http://tickets.example/";

		private readonly object gate = new object();
		private Store store;
		private FileService service;
		private readonly SoapEndpoint soap = new SoapEndpoint();

		public static int Main(string[] args)
		{
			int port = 0;
			int httpsPort = 0;
			string data = null, ticketUser = null;
			List<string[]> users = new List<string[]>();
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--port": port = int.Parse(args[i + 1]); break;
					case "--data": data = args[i + 1]; break;
					case "--user": users.Add(args[i + 1].Split(new[] { ':' }, 3)); break;
					case "--ticket-user": ticketUser = args[i + 1]; break;
					case "--https": httpsPort = int.Parse(args[i + 1]); break;
				}
			}
			if (port <= 0 || data == null)
			{
				Console.Error.WriteLine("usage: NorsalioServer.exe --port N --data DIR [--user name:password[:email]]… [--ticket-user name] [--https N]");
				return 2;
			}
			new Program().Run(port, data, users, ticketUser, httpsPort);
			return 0;
		}

		private void Run(int port, string data, List<string[]> users, string ticketUser, int httpsPort)
		{
			string httpUrl = "http://127.0.0.1:" + port + "/";
			string siteUrl = httpsPort > 0 ? "https://127.0.0.1:" + httpsPort + "/" : httpUrl;
			store = new Store(data);
			foreach (string[] u in users)
				store.EnsureUser(u[0], u.Length > 1 ? u[1] : "", u.Length > 2 ? u[2] : null);
			store.Save();
			service = new FileService(store, siteUrl);
			soap.Publish(service, SERVICE_NS);
			soap.Publish(new TicketStandIn(service, ticketUser, siteUrl), TICKET_NS);

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(httpUrl);
			listener.Start();
			if (httpsPort > 0) TlsFront.Start(httpsPort, port);
			Console.WriteLine("NorsalioServer listening on " + siteUrl + " (data in " + Path.GetFullPath(data) + ")");
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(_ => Serve(context));
			}
		}

		/// <summary>Runs an action on the state alone, then saves the state.</summary>
		private void InLock(Action action)
		{
			lock (gate)
			{
				action();
				store.Save();
			}
		}

		private void Serve(HttpListenerContext context)
		{
			HttpListenerRequest req = context.Request;
			HttpListenerResponse resp = context.Response;
			string path = req.Url.AbsolutePath.ToLowerInvariant();
			string ip = req.RemoteEndPoint.Address.ToString();
			try
			{
				if (path.EndsWith(".asmx") && req.HttpMethod == "POST")
				{
					MemoryStream body = new MemoryStream();
					// A request through the TLS front names the https port in its Host, not this listener's.
					resp.StatusCode = soap.Handle(req.Headers["SOAPAction"], req.InputStream, body, ip, InLock,
						new Uri("http://" + req.UserHostName).Port != req.LocalEndPoint.Port);
					resp.ContentType = "text/xml; charset=utf-8";
					resp.ContentLength64 = body.Length;
					body.WriteTo(resp.OutputStream);
				}
				else if (path.EndsWith("/upload.aspx") && req.HttpMethod == "POST")
				{
					Upload(req, resp, ip);
				}
				else if (path.EndsWith("/download.aspx"))
				{
					Download(req, resp, ip);
				}
				else
				{
					resp.StatusCode = 404;
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				try { resp.StatusCode = 500; } catch (InvalidOperationException) { }
			}
			finally
			{
				try { resp.Close(); } catch (Exception) { }
			}
		}

		private static Guid? SessionOf(HttpListenerRequest req)
		{
			Guid id;
			return Guid.TryParse(req.QueryString["sessionId"] ?? "", out id) ? id : (Guid?)null;
		}

		/// <summary>
		/// upload.aspx: the query names the session, folder, overwrite and the URL-encoded file
		/// name; the body is one multipart part holding the file. Answers X-FileID0 with the file's
		/// ID, or X-NORSALIO-Error "code|message".
		/// </summary>
		private void Upload(HttpListenerRequest req, HttpListenerResponse resp, string ip)
		{
			string temp = store.NewTempPath();
			try
			{
				string boundary = Boundary(req.ContentType);
				using (FileStream f = File.Create(temp))
					req.InputStream.CopyTo(f);
				CutToContent(temp, boundary);
				int folderId;
				int.TryParse(req.QueryString["FolderID"], out folderId);
				string name = HttpUtility.UrlDecode(req.QueryString["filename0"] ?? "");
				bool overwrite = req.QueryString["overwrite"] == "1";
				int fileId = 0;
				InLock(() =>
				{
					service.Enter(SessionOf(req) ?? Guid.Empty, ip);
					fileId = service.StoreUpload(folderId, name, overwrite, temp);
				});
				resp.AddHeader("X-FileID0", fileId.ToString());
			}
			catch (ServerFault fault)
			{
				resp.AddHeader("X-NORSALIO-Error", (int)fault.Code + "|" + fault.Message.Replace('|', '/'));
			}
			finally
			{
				if (File.Exists(temp)) File.Delete(temp);
			}
			resp.StatusCode = 200;
		}

		private static string Boundary(string contentType)
		{
			int at = (contentType ?? "").IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
			if (at < 0) throw new ServerFault(ServerErrorCode.UNKNOWN_SERVER_ERROR, "Not a multipart upload.");
			return contentType.Substring(at + "boundary=".Length).Trim('"');
		}

		/// <summary>
		/// Leaves in the file only the part's content: what follows the part's header (up to the
		/// first empty line) and precedes the closing boundary.
		/// </summary>
		private static void CutToContent(string path, string boundary)
		{
			byte[] closing = Encoding.ASCII.GetBytes("\r\n--" + boundary);
			using (FileStream f = new FileStream(path, FileMode.Open, FileAccess.ReadWrite))
			{
				byte[] head = new byte[(int)Math.Min(f.Length, 64 * 1024)];
				f.Read(head, 0, head.Length);
				int start = IndexOf(head, Encoding.ASCII.GetBytes("\r\n\r\n"), 0);
				if (start < 0) throw new ServerFault(ServerErrorCode.UNKNOWN_SERVER_ERROR, "Malformed upload.");
				start += 4;
				long tailFrom = Math.Max(start, f.Length - closing.Length - 256);
				byte[] tail = new byte[f.Length - tailFrom];
				f.Position = tailFrom;
				f.Read(tail, 0, tail.Length);
				int end = LastIndexOf(tail, closing);
				if (end < 0) throw new ServerFault(ServerErrorCode.UNKNOWN_SERVER_ERROR, "Malformed upload.");
				long length = tailFrom + end - start;
				byte[] buffer = new byte[81920];
				for (long done = 0; done < length; )
				{
					f.Position = start + done;
					int n = f.Read(buffer, 0, (int)Math.Min(buffer.Length, length - done));
					f.Position = done;
					f.Write(buffer, 0, n);
					done += n;
				}
				f.SetLength(length);
			}
		}

		private static int IndexOf(byte[] data, byte[] what, int from)
		{
			for (int i = from; i <= data.Length - what.Length; i++)
				if (At(data, what, i)) return i;
			return -1;
		}

		private static int LastIndexOf(byte[] data, byte[] what)
		{
			for (int i = data.Length - what.Length; i >= 0; i--)
				if (At(data, what, i)) return i;
			return -1;
		}

		private static bool At(byte[] data, byte[] what, int i)
		{
			for (int j = 0; j < what.Length; j++)
				if (data[i + j] != what[j]) return false;
			return true;
		}

		/// <summary>download.aspx?FileID=…&amp;sessionId=…: the file's bytes.</summary>
		private void Download(HttpListenerRequest req, HttpListenerResponse resp, string ip)
		{
			string blob = null;
			try
			{
				int fileId;
				int.TryParse(req.QueryString["FileID"], out fileId);
				InLock(() =>
				{
					service.Enter(SessionOf(req) ?? Guid.Empty, ip);
					blob = service.ContentForDownload(fileId);
				});
			}
			catch (ServerFault fault)
			{
				resp.AddHeader("X-NORSALIO-Error", (int)fault.Code + "|" + fault.Message.Replace('|', '/'));
				resp.StatusCode = fault.Code == ServerErrorCode.FILE_DOES_NOT_EXISTS ? 404 : 403;
				return;
			}
			resp.ContentType = "application/octet-stream";
			using (FileStream f = File.OpenRead(blob))
			{
				resp.ContentLength64 = f.Length;
				f.CopyTo(resp.OutputStream);
			}
		}
	}
}
