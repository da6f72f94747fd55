using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Net;

using log4net;

using NORSALIO.Config;

using NORSALIO.Common.CollectionUtils;


namespace NORSALIO.TransferManager.Transfers.Common
{
	/// <summary>
	/// This class encapsulates single WebClient async transfer (upload or download)
	/// and reports its progress. The exception is thrown asynchronously (on main thread)
	/// if transfer fails. The types of exceptions that can be thrown into event-handler 
	/// are same as in synchonious calls to WebClient API, as long as they cant be
	/// thrown by framework classes, such as ArgumentException.
	/// </summary>
	public class WebClientTransfer
	{	
		/// <summary>
		/// Private marker thrown from the worker on cancellation, so OnTransferCompleted can tell a
		/// user stop apart from a real failure and suppress TransferError.
		/// </summary>
		private class TransferCancelledException : Exception
		{
		}

        /// <summary>
		/// Creates new transfer object. New instance should be created
		/// for every new async transfer.
		/// </summary>
		public WebClientTransfer(ProxyConfig config)
		{
			proxyConfig = config;
		}
        	        
		/// <summary>
		/// Performs transfer of a file by the 'stream file' method
		/// (as files are uploaded over HTTP in THRU - unlike
		/// SOAP interface used there to handle all other file/folder properties).
		/// The progress is reported by the server response stream
		/// instead of the upload stream. 
		/// </summary>
		/// <param name="uri"> URI pointing to the resource to upload.</param>
		/// <param name="fileName">Name of file to upload. </param>
		/// <param name="queryParams"> Additional query parameters to attach to URI.</param>
		public void Upload(Uri uri, string fileName, params Pair<string, string>[] queryParams)
		{
			// The client and worker are replaced on every call, so one instance handles only one
			// transfer at a time.
			webClient = CreateWebClient(queryParams);
			worker = CreateWorker();

			worker.DoWork += new DoWorkEventHandler(UploadFile);
			worker.RunWorkerAsync(TransferArgs.UploadArgs(webClient, fileName, uri));
		}

        /// <summary>
		/// Performs file download.
		/// </summary>
		/// <param name="uri">URI pointing to the resource to download.</param>
		/// <param name="fileLength">Length of the file to be downloaded.
		///  Needed to report download progress.</param>
		/// <param name="fileName">Name of the file to create with downloaded data.</param>
		/// <param name="queryParams"> Additional query parameters to attach to URI.</param>
        public void Download(Uri uri, long fileLength, string fileName, params Pair<string, string>[] queryParams)
		{
			webClient = CreateWebClient(queryParams);
			worker = CreateWorker();

			worker.DoWork += new DoWorkEventHandler(DownloadFile);
			worker.RunWorkerAsync(TransferArgs.DownloadArgs(webClient, 
				fileName, uri, fileLength));
		}

        /// <summary>
		/// Creates WebClient suitable for transfers.
		/// </summary>
		/// <param name="queryParams">Additional query parameters to attach to the URI.</param>
		/// <returns></returns>
		private TMWebClient CreateWebClient(Pair<string, string>[] queryParams)
		{

			TMWebClient webClient = new TMWebClient();

			// The proxy must be applied before the query string is filled and before any request
			// is opened.
			ProxySettings.ApplyTo(new ProxyAwareWebClient(webClient), proxyConfig);

			// Unfortunately, the only way to add query parameters to the URI is adding
			// them to the 'QueryString' property after creating the request.
			// Otherwise all query parameters have to be added by the caller, since
			// URI by default contains only query parameters due to GET upload.

			foreach (Pair<string, string> param in queryParams)
				webClient.QueryString.Add(param.First, param.Second);

			return webClient;
		}

		private BackgroundWorker CreateWorker()
		{
			BackgroundWorker worker = new BackgroundWorker();
			worker.WorkerReportsProgress = true;
			worker.WorkerSupportsCancellation = true;
			worker.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnTransferCompleted);
			return worker;
		}

		private void DisposeWebClient()
		{
			if (webClient.IsBusy)
				webClient.CancelAsync();
			webClient.Dispose();
		}

		/// <summary>
		/// Runs on the thread that started the worker. If a progress handler throws, arg.Cancel is
		/// set and the exception is only logged, so the worker is never stopped by it.
		/// </summary>
		private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			TransferProgressArg arg = (TransferProgressArg)e.UserState;
			try
			{
				Fire.Event(TransferProgress, arg);
			}
			catch (Exception exception)
			{
				arg.Cancel = true;
				log.Debug("Error", exception);
			}
		}

		/// <summary>
		/// Occurs when transfer successfully completes.
		/// Message map contains headers sent in server response.
		/// </summary>
		public event Action<Dictionary<string, string>> TransferCompleted;

		/// <summary>
		/// Occurs when transfer fails.
		/// </summary>
		public event Action<Exception> TransferError;
        
		/// <summary>
		/// Informs about progress of performed file transfer
		/// (number of bytes of the file made it over the wire).
		/// </summary>
		public event Action<TransferProgressArg> TransferProgress;

		/// <summary>
		/// Exactly one of TransferCompleted or TransferError is raised, except after a Stop, which
		/// raises neither. The web client is disposed in every case.
		/// </summary>
		private void OnTransferCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			Exception error = e.Error;
			try
			{
				if (error == null)
				{
					Dictionary<string, string> headers = 
						ExtractResponseHeaders(webClient);

					// A transfer can finish at the HTTP level and still fail. The server reports
					// errors in a response header, and this check turns that header into a SOAP
					// exception raised through TransferError.
					ValidateTransfer(headers);

					Fire.Event(TransferCompleted, headers);
				}
				else
				{
					if (!IsTransferCancelledError(error))
					{
						Fire.Event(TransferError, error);
					}
				}
			}
			catch (Exception exception)
			{				
				log.Debug("Error", exception);
				Fire.Event(TransferError, exception);
			}
			finally
			{ // dispose webClient synchroneously after completed or canceled transfer
				DisposeWebClient();
			}
		}

		static void ValidateTransfer(Dictionary<string, string> headers)
		{
			const string ERROR_HEADER = "X-NORSALIO-Error";
			if (headers.ContainsKey(ERROR_HEADER))
			{				
				string errorValue = headers[ERROR_HEADER];
				if (errorValue != "")
				{
					// The header value must be "code|message", e.g. "12|Quota exceeded" gives code
					// 12. Any other shape, or a code that is not a number, yields a generic
					// exception with code -1.
					string[] parts = errorValue.Split(new char[]{'|'});

					int errorCode;
					string message;
					try
					{
						if (parts.Length == 2)
						{
							errorCode = Convert.ToInt32(parts[0]);
							message = parts[1];
						}
						else
							throw new Exception("X-NORSALIO-Error doesn't have correct format");
					}
					catch (Exception exception)
					{
						log.Error("Can't validate transfer. X-NORSALIO-Error=" + errorValue, exception);
						throw WS.WSExceptions.CreateSOAPException(
							"Unknown server problem.\nPlease contact your administrator if this problem persists.", -1);						
					}
					throw WS.WSExceptions.CreateSOAPException(message, errorCode);
				}
			}
				
		}

		static 



		bool IsTransferCancelledError(Exception error)
		{
			return error is TransferCancelledException;
		}

		private static Dictionary<string, string> ExtractResponseHeaders(WebClient client)
		{
			Dictionary<string, string> headers = new Dictionary<string, string>();
			foreach (string key in client.ResponseHeaders.Keys)
			{
				headers.Add(key, client.ResponseHeaders.Get(key));
			}
			return headers;
		}

		/// <summary>
		/// Stops async download or aborts async upload.
		/// </summary>
		public void Stop()
		{
			// The worker is null until Upload or Download is called, so calling Stop first throws.
			if (worker.IsBusy)
			{
				worker.CancelAsync();

				// note: this code substitutes mutexes etcsin the interest of simplicity :
				while (worker.IsBusy)
				{											
					System.Windows.Forms.Application.DoEvents();
				}
				
				// after cancelation of background worker,
				// OnTransferCompleted event is fired which disposes
				// web-client
			}
		}

		private static void DownloadFile(object sender, DoWorkEventArgs e)
		{
			NetworkOperation(e, sender, delegate(NetworkOperationArgs args)
			{
                long total = 0;
				
				// File.Create truncates any existing file at the target path.
				using (FileStream destination = File.Create(args.TransferArgs.FileName))
				{
					byte[] readBuffer = new byte[BUFFER_SIZE];

					int chunkSize;
					do
					{
						// The loop ends with a zero-length read; that last WriteChunk still
						// reports progress and checks for cancellation.
						chunkSize = args.Stream.Read(readBuffer, 0, readBuffer.Length);
						
						WriteChunk(args.Worker, destination, 
							readBuffer, chunkSize, args.TransferArgs.FileSize, ref total);
					} while (chunkSize > 0);
				}
			}, true);
		}

		private static void UploadFile(object sender, DoWorkEventArgs e)
		{
			NetworkOperation(e, sender, delegate(NetworkOperationArgs args)
			{
				byte[] header = System.Text.Encoding.ASCII.GetBytes(FormatHeader(args.TransferArgs));
				byte[] footer = System.Text.Encoding.ASCII.GetBytes(FormatFooter());
				
				long total = 0;
				// Header, file and footer are all reported against the full content length, so
				// progress reaches 100% only after the footer is sent.
				long overall = args.WebClient.ContentLength;

				// first send header
				WriteChunk(args.Worker, args.Stream, 
					header, header.Length, args.WebClient.ContentLength, ref total);
				
				// FileShare.ReadWrite lets the upload read a file that another process still has
				// open for writing. A change in its length after OpenStream makes the body
				// disagree with the declared ContentLength.
				using (FileStream source = new FileStream
					   (args.TransferArgs.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					byte[] readBuffer = new byte[BUFFER_SIZE];

					int chunkSize;
					do
					{					
						chunkSize = source.Read(readBuffer, 0, readBuffer.Length);

						WriteChunk(args.Worker, args.Stream, 
							readBuffer, chunkSize, overall, ref total);
					} while (chunkSize > 0);
				}


				// then send footer
				WriteChunk(args.Worker, args.Stream, 
					footer, footer.Length, overall, ref total);
			}, false);
		}

		static void NetworkOperation(DoWorkEventArgs e, object sender, Action<NetworkOperationArgs> op, bool reading)
		{
			BackgroundWorker worker = (BackgroundWorker)sender;
			TransferArgs transferArgs = (TransferArgs)e.Argument;

			TMWebClient webClient = transferArgs.WebClient;
			Stream stream = OpenStream(transferArgs, webClient, reading);
			try
			{
				try
				{
					op(new NetworkOperationArgs(transferArgs, stream, worker, webClient));
				}
				catch (TransferCancelledException)
				{
					// Aborts the request so that closing the stream does not wait for the rest of
					// the body.
					webClient.AbortTransfer();
					throw;
				}
			}
			finally
			{
				// An error from disposing the stream is only logged, so it cannot replace the
				// exception that is already propagating.
				try
				{
				    stream.Dispose();
				}
				catch (Exception exception)
				{
					log.Error(exception);
				}
			}
		}

		private static void WriteChunk(BackgroundWorker worker, Stream destination, byte[] buffer, 
			int size, long overall, ref long written)
		{
			// Cancellation is checked before every write, so a pending stop takes effect within
			// one 16 KB buffer.
			if (worker.CancellationPending)
			{
				throw new TransferCancelledException();
			}

			destination.Write(buffer, 0, size);
			written += size;

			TransferProgressArg arg = new TransferProgressArg(overall, written);
			worker.ReportProgress(arg.Percentage, arg);
		}


		private class TransferArgs
		{
			public TMWebClient WebClient;
			public string FileName;
			public Uri Uri;
			public long FileSize;

			private TransferArgs(TMWebClient webClient, string fileName, Uri uri, long fileSize)
			{
				WebClient = webClient;
				FileName = fileName;
				Uri = uri;
				FileSize = fileSize;
			}

			public static TransferArgs UploadArgs(TMWebClient webClient, string fileName, Uri uri)
			{
				return new TransferArgs(webClient, fileName, uri, 0);
			}

			public static TransferArgs DownloadArgs(TMWebClient webClient, string fileName, Uri uri, long fileSize)
			{
				return new TransferArgs(webClient, fileName, uri, fileSize);
			}
		}

		private class NetworkOperationArgs
		{
			public TransferArgs TransferArgs;
			public Stream Stream;
			public BackgroundWorker Worker;
			public TMWebClient WebClient;

			public NetworkOperationArgs(TransferArgs transferArgs, Stream source, 
				BackgroundWorker worker, TMWebClient webClient)
			{
				TransferArgs = transferArgs;
				Stream = source;
				Worker = worker;
				WebClient = webClient;
			}
		}

		static Stream OpenStream(TransferArgs args, TMWebClient webClient, bool forReading)
		{
			Stream stream;
			if (forReading)
			{
				stream = webClient.OpenRead(args.Uri);
			}
			else
			{
				// ContentLength is the file size plus the ASCII byte counts of the header and
				// footer. It must match exactly the bytes UploadFile writes, so any change to
				// FormatHeader or FormatFooter has to keep both in step.
				long fileSize = new FileInfo(args.FileName).Length;
				long headerLength = System.Text.Encoding.ASCII.GetByteCount(FormatHeader(args));
				long footerLength = System.Text.Encoding.ASCII.GetByteCount(FormatFooter());
				args.WebClient.ContentLength = fileSize + headerLength + footerLength;
				

				// Required to avoid FileNotFoundException when opening a data stream:
				args.WebClient.Headers.Add("Content-Type", string.Format("multipart/form-data; boundary={0}", BOUNDARY));
				args.WebClient.Headers.Add("Cache-Control", "no-cache");
				args.WebClient.Headers.Add("User-Agent", "Thru TransferManager " + NORSALIO.Common.Product.Version);
				stream = webClient.OpenWrite(args.Uri);
			}
			return stream;
		}

		static string FormatFooter()
		{
			return "\r\n--" + BOUNDARY + "--\r\n";
		}

		static string FormatHeader(TransferArgs args)
		{
			// The file name goes into the multipart header as ASCII, so characters outside ASCII
			// are not sent as written.
			return String.Format(HEADER_TEMPLATE, "--" + BOUNDARY, "file0", args.FileName);
		}

		private const int BUFFER_SIZE = 16 * 1024; // 16 KB
		private const string BOUNDARY = "---------5A5E4271-3437-46D5-846D-1BC7D891B49E-";
		private const string HEADER_TEMPLATE = 
			"{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\n"
			+ "Content-Type: application/octet-stream\r\n\r\n";
        
		private static readonly ILog log = LogManager.GetLogger(typeof(WebClientTransfer));
		private BackgroundWorker worker = null;
		private TMWebClient 
			webClient = null;
		private ProxyConfig proxyConfig;
	}
}
