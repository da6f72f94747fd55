namespace NORSALIO.WS.SSL {

    /// <summary>
    /// 
    /// Registry containing untrusted certificates for specific servers.
    /// 
    /// @learn to get cetificate problem use <code>GetCertificateProblem()</code>,
    /// to accept cetificate use <code>AcceptCertificate()</code>. If certificat
    /// problem description is desired call <code>GetProblemDescription()</code>
    /// and pass problem ID to it
    /// </summary>
	public interface ISslCertRegistry {

        /// <summary>
        /// Accepts certificate for a specific server.
        /// </summary>
        /// <param name="server">a host to accept certificate for</param>
        void AcceptCertificate( string server );

        /// <summary>
        /// Gets certificate problem for a specific server.
        /// </summary>
        /// <param name="host">a host to get problem for</param>
        /// <returns>a certificate problem for the host</returns>
        CertificateProblem GetCertificateProblem( string host );

        /// <summary>
        /// Gets description for a specific certificate problem
        /// </summary>
        /// <param name="problem">a problem to give a description for</param>
        /// <returns>description of the specified problem</returns>
        string GetProblemDescription( CertificateProblemId problem );
    }
}
