using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using NORSALIO.Config;
using NORSALIO.WS.Services;

namespace NORSALIO.Ticket
{
    [DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.42")]
    [WebServiceBinding(Name = "TicketServiceSoap", Namespace = "http://tickets.example/")]
    [DebuggerStepThrough]
    public class TicketService : SoapHttpClientProtocol, ITicketService, IProxiableWebService
    {
        private SendOrPostCallback GetTicketOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public IWebProxy SetupProxy(ProxyConfig config)
        {
            IWebProxy oldProxy = this.Proxy;
            if (config != null)
            {
                ProxySettings.ApplyTo(new ProxyAwareWebService(this), config);
            }
            return oldProxy;
        }

        public void SetProxy(IWebProxy proxy)
        {
            this.Proxy = proxy;
        }

        public TicketService()
        {
            this.Url = Properties.Settings.Default.NORSALIOCommon_NORSALIO_Ticket_TicketService;
            if (IsLocalFileSystemWebService(this.Url))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                if (IsLocalFileSystemWebService(base.Url)
                    && !useDefaultCredentialsSetExplicitly
                    && !IsLocalFileSystemWebService(value))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials
        {
            get
            {
                return base.UseDefaultCredentials;
            }
            set
            {
                base.UseDefaultCredentials = value;
                useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event GetTicketCompletedEventHandler GetTicketCompleted;

        [SoapDocumentMethod("http://tickets.example/GetTicket", RequestNamespace = "http://tickets.example/", ResponseNamespace = "http://tickets.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public NORSALIOTicketData GetTicket()
        {
            object[] results = this.Invoke("GetTicket", new object[0]);
            return (NORSALIOTicketData)results[0];
        }

        public IAsyncResult BeginGetTicket(AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetTicket", new object[0], callback, asyncState);
        }

        public NORSALIOTicketData EndGetTicket(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (NORSALIOTicketData)results[0];
        }

        public void GetTicketAsync()
        {
            this.GetTicketAsync(null);
        }

        public void GetTicketAsync(object userState)
        {
            if (this.GetTicketOperationCompleted == null)
            {
                this.GetTicketOperationCompleted = new SendOrPostCallback(this.OnGetTicketOperationCompleted);
            }
            this.InvokeAsync("GetTicket", new object[0], this.GetTicketOperationCompleted, userState);
        }

        private void OnGetTicketOperationCompleted(object arg)
        {
            if (this.GetTicketCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                this.GetTicketCompleted(this, new GetTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url)
        {
            if (url == null || url == string.Empty)
            {
                return false;
            }
            Uri wsUri = new Uri(url);
            if (wsUri.Port >= 1024
                && string.Compare(wsUri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
            return false;
        }
    }
}
