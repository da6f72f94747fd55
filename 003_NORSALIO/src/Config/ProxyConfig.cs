/*
 * Immutable description of how outgoing connections use a proxy: the system default, a direct
 * connection, or an explicit server with optional credentials. Instances come from the
 * constructor, Empty, Default or Copy and are read through getters only; Equals and GetHashCode
 * use all six fields. DefaultProxyUrl and IsProxyConfigured query the system default web proxy at
 * call time, so their results can change while the object does not.
 */
using System;
using System.Net;
using NORSALIO.Common.Utils;

namespace NORSALIO.Config {
	public class ProxyConfig {

        public enum ProxyType {
            /// <summary>
            /// DEFAULT_PROXY starts at 1, so the enum's zero value is not a named member; switches
            /// on it send such a value to their default branch.
            /// </summary>
            DEFAULT_PROXY = 1, DIRECT_CONNECTION, CONFIGURED_PROXY,
        }

        public const int DEFAULT_PORT = 3128;

        private ProxyType proxyType = ProxyType.DEFAULT_PROXY;
        private string address = "";

        private int port = DEFAULT_PORT;

        private bool requiresAuth = false;

        private string password = "";

        private string username = "";

        /// <summary>
        /// Leaves every field at its initializer: DEFAULT_PROXY, empty address, port 3128, no
        /// authentication, empty credentials.
        /// </summary>
        protected ProxyConfig() { }

        public ProxyConfig(ProxyType proxyType, string address, int port, bool requiresAuth, string username, string password) {
            this.proxyType = proxyType;
            this.address = address;
            this.port = port;
            this.requiresAuth = requiresAuth;
            this.password = password;
            this.username = username;
        }

        
        public static ProxyConfig Empty() {
            return new ProxyConfig();
        }

        public static ProxyConfig Copy(ProxyConfig config) {
            // Builds a new instance with the same field values; the strings themselves are shared.
            return new ProxyConfig(config.ServiceConnectionType, config.address, config.port, config.IsAuthRequired, config.Username, config.Password);
        }

        public static ProxyConfig Default {
            // Same as Empty: a fresh instance on every read.
            get { return new ProxyConfig(); }
        }

        public ProxyType ServiceConnectionType {
            get { return this.proxyType; }
        }

        public string Address {
            get { return address; }
        }

        public int Port {
            get { return port; }
        }

        public bool IsAuthRequired {
            get { return requiresAuth; }
        }

        public string Password {
            get { return password; }
        }

        public string Username {
            get { return username; }
        }

        public string DefaultProxyUrl {
            // Asks the system default proxy which proxy it would use for a fixed probe address;
            // returns null when there is no default proxy or the probe is bypassed, otherwise the
            // proxy URI as text.
            get {
                if (WebRequest.DefaultWebProxy != null) {
                    Uri uri = new Uri("http://proxyprobe.example");
                    if (!WebRequest.DefaultWebProxy.IsBypassed(uri)) {
                        return WebRequest.DefaultWebProxy.GetProxy(uri).ToString();
                    }
                }

                return null;
            }
        }

        public bool IsProxyConfigured() {
            // True for an explicit proxy, or for DEFAULT_PROXY whenever a system default proxy
            // object exists, even one that bypasses the probe; ProxyUtil.IsProxyConfigured also
            // requires DefaultProxyUrl to be non-null.
            return proxyType == ProxyType.CONFIGURED_PROXY || IsIESettingsActive();
        }

        private bool IsIESettingsActive() {
            return this.proxyType == ProxyType.DEFAULT_PROXY
                    && WebRequest.DefaultWebProxy != null;
        }

        public override int GetHashCode() {
            // Folds the fields in the order Equals compares them, multiplying by 29 at each step;
            // in an unchecked context the arithmetic wraps on overflow.
            int hashCode = proxyType.GetHashCode();
            hashCode = 29*hashCode + (address != null? address.GetHashCode() : 0);
            hashCode = 29*hashCode + port;
            hashCode = 29*hashCode + requiresAuth.GetHashCode();
            hashCode = 29*hashCode + (password != null? password.GetHashCode() : 0);
            hashCode = 29*hashCode + (username != null? username.GetHashCode() : 0);
            return hashCode;
        }

        public override bool Equals(object obj) {
            // Reference equality short-circuits; a null or non-ProxyConfig argument gives false.
            if (this == obj)
                return true;

            ProxyConfig config = obj as ProxyConfig;
            if (config == null)
                return false;

            if (!object.Equals(proxyType, config.proxyType))
                return false;
            if (!object.Equals(address, config.address))
                return false;
            if (!port.Equals(config.port))
                return false;
            if (!object.Equals(requiresAuth, config.requiresAuth))
                return false;
            if (!object.Equals(password, config.password))
                return false;
            if (!object.Equals(username, config.username))
                return false;

            return true;
        }
    }

}
