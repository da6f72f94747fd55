// Part of the file-transfer server's stand-in (stubs/NorsalioServer): the --https option. The
// site is served over TLS with a certificate the stand-in makes for itself at start (self-signed,
// so a client finds its issuer untrusted, as with a server whose certificate fails the check);
// each TLS connection is passed on, decrypted, to the stand-in's HTTP listener.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Threading;
using Mono.Security.X509;
using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;

namespace NorsalioServer
{
	public static class TlsFront
	{
		/// <summary>Accepts TLS connections on 127.0.0.1:port and passes them to the HTTP port.</summary>
		public static void Start(int port, int httpPort)
		{
			X509Certificate2 certificate = SelfSigned("CN=127.0.0.1");
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(() =>
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					ThreadPool.QueueUserWorkItem(_ => Pass(client, certificate, httpPort));
				}
			}) { IsBackground = true }.Start();
		}

		private static X509Certificate2 SelfSigned(string name)
		{
			RSA key = new RSACryptoServiceProvider(2048);
			X509CertificateBuilder builder = new X509CertificateBuilder(3);
			builder.SerialNumber = BitConverter.GetBytes(DateTime.UtcNow.Ticks);
			builder.IssuerName = name;
			builder.SubjectName = name;
			builder.NotBefore = DateTime.UtcNow.AddDays(-1);
			builder.NotAfter = DateTime.UtcNow.AddYears(1);
			builder.SubjectPublicKey = key;
			PKCS12 pfx = new PKCS12();
			pfx.Password = "stand-in";
			pfx.AddCertificate(new X509Certificate(builder.Sign(key)));
			pfx.AddPkcs8ShroudedKeyBag(key);
			return new X509Certificate2(pfx.GetBytes(), "stand-in");
		}

		/// <summary>
		/// Both ways at once until either side closes; a client that refuses the certificate ends
		/// only its own connection.
		/// </summary>
		private static void Pass(TcpClient client, X509Certificate2 certificate, int httpPort)
		{
			try
			{
				using (client)
				using (SslStream tls = new SslStream(client.GetStream()))
				using (TcpClient http = new TcpClient("127.0.0.1", httpPort))
				{
					tls.AuthenticateAsServer(certificate, false, SslProtocols.Tls12 | SslProtocols.Tls11 | SslProtocols.Tls, false);
					NetworkStream plain = http.GetStream();
					// When the client closes, so does the HTTP side, which ends the copy back.
					new Thread(() => { Copy(tls, plain); http.Close(); }) { IsBackground = true }.Start();
					Copy(plain, tls);
				}
			}
			catch (Exception)
			{
				// A refused certificate or a dropped connection ends this connection only.
			}
		}

		private static void Copy(Stream from, Stream to)
		{
			byte[] buffer = new byte[65536];
			try
			{
				int read;
				while ((read = from.Read(buffer, 0, buffer.Length)) > 0)
				{
					to.Write(buffer, 0, read);
					to.Flush();
				}
			}
			catch (Exception)
			{
				// Either side closed or broke the connection: the copy ends.
			}
		}
	}
}
