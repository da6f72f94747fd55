using System;
using System.Net;

namespace NORSALIO.TransferManager.Transfers.Common
{
	/// <summary>
	/// Web client for the file transfers: it sends the upload with the given ContentLength
	/// unbuffered and can abort the request it opened.
	/// </summary>
	public class TMWebClient : WebClient
	{
		private WebRequest request;

		/// <summary>
		/// Length of the request body; -1 leaves it to the framework.
		/// </summary>
		public long ContentLength = -1;

		protected override WebRequest GetWebRequest(Uri address)
		{
			request = base.GetWebRequest(address);
			HttpWebRequest httpRequest = request as HttpWebRequest;
			if (httpRequest != null && ContentLength >= 0)
			{
				httpRequest.ContentLength = ContentLength;
				httpRequest.AllowWriteStreamBuffering = false;
			}
			return request;
		}

		public void AbortTransfer()
		{
			if (request != null) request.Abort();
		}
	}
}
