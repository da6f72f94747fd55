/*
 * Hands out proxies from an FTHWSContext and sets the server key on each before returning it. The
 * interactive and silent kinds differ only in which named object the context supplies.
 */
using NORSALIO.WS;

namespace NORSALIO.WS {
    public class NORSALIOWebServiceFactory : IFTHWebServiceFactory {

        private FTHWSContext context;

        public NORSALIOWebServiceFactory(FTHWSContext context) {
            this.context = context;
        }

        public IFTHWebService CreateWebService(IServerKey server) {
            IFTHWebService ret = context.CreateInteractiveNORSALIOWebService();
            ret.Server = server;
            return ret;
        }

        /// <summary>
        /// Same as CreateWebService, with deleted records and denied folders turned into exceptions.
        /// </summary>
        public IFTHWebService CreateWebServiceWithExceptions(IServerKey server) {
            // Wraps a new interactive proxy, not a silent one.
            return new NORSALIOWebServiceWithExceptions(CreateWebService(server));
        }

        public IFTHWebService CreateSilentWebService(IServerKey server) {
            IFTHWebService ret = context.CreateSilentNORSALIOWebService();
            ret.Server = server;
            return ret;
        }
    }
}
