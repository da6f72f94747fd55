/*
 * Decides what a failed web-service call means for the session. Errors whose server code is in a
 * fixed list, and any exception that is not a SOAP fault, a ServerError or a thread abort, make
 * the session policy expire the server's session. HandleException then rethrows or wraps the
 * exception. It returns quietly only for an expired-session or certificate-trust failure, so a
 * retrying caller can log in again.
 */
using System;
using System.Collections.Generic;

using log4net;


namespace NORSALIO.WS {

	public class WSCallExceptionHandler {
	
		/// <summary>
		/// Server error codes that force session expiration; the static constructor fills it once
		/// and it is only read afterwards.
		/// </summary>
		private static List<ServerErrorCode> errorsExpireSession = new List<ServerErrorCode>();
		
		private static ILog log = LogManager.GetLogger(typeof (WSCallExceptionHandler));
		
		
		static WSCallExceptionHandler() {
			errorsExpireSession.Add(ServerErrorCode.ACCESS_DENIED);
			errorsExpireSession.Add(ServerErrorCode.UNKNOWN_ERROR);
			errorsExpireSession.Add(ServerErrorCode.UNKNOWN_SERVER_ERROR);
			errorsExpireSession.Add(ServerErrorCode.ACCESS_DENIED_SITE_EXPIRED);
			errorsExpireSession.Add(ServerErrorCode.ACCESS_DENIED_SITE_DISABLED); 
			errorsExpireSession.Add(ServerErrorCode.ACCESS_DENIED_USER_DELETED);
			errorsExpireSession.Add(ServerErrorCode.ACCESS_DENIED_USER_DISABLED);
			errorsExpireSession.Add(ServerErrorCode.INVALID_CLIENT_IP);
			errorsExpireSession.Add(ServerErrorCode.SESSION_DOES_NOT_EXIST);
			errorsExpireSession.Add(ServerErrorCode.SITE_DOES_NOT_EXIST);
			errorsExpireSession.Add(ServerErrorCode.PASSWORD_EXPIRED);
			errorsExpireSession.Add(ServerErrorCode.USER_IS_LOCKED_OUT);
		}
		
		/// <summary>
		/// Expiration runs first, so a qualifying exception has already cleared the session even
		/// when it is rethrown below.
		/// </summary>
		public static void HandleException(ISessionPolicy policy, IServerKey server, Exception ex) {
			if (ExpireSession(ex)) {
				if (log.IsDebugEnabled) {
					log.Debug("Exception lead to session expiration", ex);
				}
				policy.ExpireSession(server, ex);
			}
			if (IsNonSslWebException(ex)) {
				throw ex;
			}
			// Any InvalidOperationException is replaced by a generic "Internal server error" one
			// that keeps the original as its inner exception.
			if (ex is InvalidOperationException && !IsSslWebException(ex)) {
				throw InvalidOperationException(ex);
			}
			if (!IsSessionExpiredException(ex)) {
				throw ex;
			}
		}
		
		/// <summary>
		/// Exceptions of any other type, web exceptions included, count as session-expiring; a
		/// thread abort never does.
		/// </summary>
		private static bool ExpireSession(Exception ex) {
			if (ex is System.Threading.ThreadAbortException) {
				return false;
			}
			if (ex is System.Web.Services.Protocols.SoapException) {
				return AffectSession(ServerError.FromSoap((System.Web.Services.Protocols.SoapException) ex));
			}
			if (ex is ServerError) {
				return AffectSession((ServerError) ex);
			}
			return true;
		}
		
		private static bool AffectSession(ServerError e) {
			return errorsExpireSession.Contains(e.ErrorCode);
		}
		
		private static InvalidOperationException InvalidOperationException(Exception e) {
			return new InvalidOperationException("Internal server error", e);
		}

		
	    
	    public static bool IsSessionExpiredException(Exception e) {
	        // A ServerError is judged by its inner exception. A SOAP fault counts only for error
	        // id 101 or 4 taken from its detail, and a TrustFailure web exception always counts.
	        if (e is ServerError) e = e.InnerException;
	        if(e is System.Web.Services.Protocols.SoapException) {
	        	System.Web.Services.Protocols.SoapException se = (System.Web.Services.Protocols.SoapException)e;
	        	int exceptionId = WSExceptions.ExtractExceptionId(se);
        		if(exceptionId == WSExceptions.SESSION_DOES_NOT_EXIST ||
        				exceptionId == WSExceptions.ACCESS_DENIED_USER_DISABLED) {
        			return true;
        		}
	        } else if (IsSslWebException(e)) {
				return true;
			}
			return false;
	    }
	    
	    private static bool IsSslWebException(Exception e) {
			return e is System.Net.WebException && 
			((System.Net.WebException) e).Status == System.Net.WebExceptionStatus.TrustFailure;
	    }
	    
	    private static bool IsNonSslWebException(Exception e) {
			return e is System.Net.WebException && 
			((System.Net.WebException) e).Status != System.Net.WebExceptionStatus.TrustFailure;
	    }
	    
	}
}
