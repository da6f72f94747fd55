namespace NORSALIO.Platform
{
    /// <summary>
    /// Starts another program of the suite (the Transfer Manager or the mail client's add-in).
    /// </summary>
    public interface IApplicationStarter
    {
        void Start();
    }
}
