/*
 * Calls a named method on the web-service proxy for a server's current session by reflection,
 * looping until a call succeeds or the exception handler throws. Each pass asks the session policy
 * for a logged-in session, so a session the handler expired is replaced on the next pass.
 */
using System;

using NORSALIO.WS.Services;
using System.Reflection;
using log4net;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.WS {

	public class WSInvoker : IWSInvoker {

		private static readonly ILog log = LogManager.GetLogger(typeof (WSInvoker));

		
		
		private IFTHServiceRegistry serviceRegistry;
		private ISessionPolicy policy;
		private IWSExceptionConverter exceptionConverter;
		public WSInvoker(IFTHServiceRegistry serviceRegistry, ISessionPolicy policy, IWSExceptionConverter exceptionConverter) {
			this.serviceRegistry = serviceRegistry;
			this.policy = policy;
			this.exceptionConverter = exceptionConverter;
		}
		
		public object Invoke(IServerKey server, string methodName, bool addGuid, params object[] parameters) {
			// The loop ends only by returning a result or by an exception escaping
			// HandleException.
			while(true) {
				try {
					NORSALIOSessionData sessionData = this.GetSessionData(server);
					
					IFTHService ftpService = this.serviceRegistry.GetService(WsUrlUtils.GetWsUrl(sessionData.ThruServerUrl), true);
					MethodInfo method = ftpService.GetType().GetMethod(methodName);
				
					object[] invokeParams = parameters;
					// With addGuid the session id goes first: parameters {a, b} become {SessionID,
					// a, b}.
					if(addGuid) {
						invokeParams = new object[parameters.Length + 1];
						invokeParams[0] = sessionData.SessionID;
						parameters.CopyTo(invokeParams, 1);
					}
					
					try {
						return method.Invoke(ftpService, invokeParams);
					} catch (System.Reflection.TargetInvocationException te) {
						if (te.InnerException is System.Net.WebException) {
							log.Debug("Retrying ws invoke after web exception", te);
							// One immediate retry for web exceptions; if it also fails, its
							// exception reaches the outer catch.
							return method.Invoke(ftpService, invokeParams); 
						}
						throw;
					}

				} catch (TargetInvocationException te) {
					// Only TargetInvocationException is caught here; any other exception leaves
					// the method unchanged.
					log.Error("Exception caught in WSInvoker", te.InnerException);
					Exception converted = exceptionConverter.Convert(te.InnerException);
					WSCallExceptionHandler.HandleException(this.policy, server, converted);
				}
			}
		}
    
		public IWSExceptionConverter ExceptionsConverter {
			get {
				return exceptionConverter;
			}
			set {
				exceptionConverter = value;
			}
		}

		
		public NORSALIOSessionData GetSessionData(IServerKey server) {
			return policy.EnsureLoggedIn(server);
		}
	}
}
