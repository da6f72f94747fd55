namespace NORSALIO.Common.Utils
{
    /// <summary>
    /// A timer that fires once after each start (see OneShotTimer).
    /// </summary>
    public interface IOneShotTimer
    {
    }
}
