/*
 * Holds the web client, target URI and file name a file transfer operation needs. All three are
 * set once in the constructor and exposed only through read-only getters.
 */
namespace NORSALIO.TransferManager.Transfers.Common {
  using System;

  public class FileTransferOperationArgs {
    private readonly TMWebClient webClient;
    private readonly Uri uri;
    private readonly string fileName;

    public FileTransferOperationArgs(TMWebClient webClient, Uri uri, string fileName) {
      this.webClient       = webClient;
      this.uri             = uri;
      this.fileName        = fileName;
    }

    public TMWebClient WebClient {
      get { return this.webClient; }
    }

    public Uri Uri {
      get { return this.uri; }
    }

    public string FileName {
      get { return this.fileName; }
    }
  }
}
