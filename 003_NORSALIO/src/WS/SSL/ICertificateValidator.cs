namespace NORSALIO.WS.SSL
{

    // <summary>
    //
    // Validates SSL certificate.
    // </summary>
    public interface ICertificateValidator
    {
        // <summary>
        // Validates certificate found by its URL.
        // </summary>
        // <param name="url">URL to take certificate from</param>
        void ValidateCertificate(string url);
    }
}
