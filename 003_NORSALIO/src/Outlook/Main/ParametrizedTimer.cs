/*
 * Adds an argument to OneShotTimer: Start stores the parameter and restarts the countdown, and
 * Tick then receives the stored value. A second Start before the tick replaces the argument and
 * delays the tick.
 */
using System;

using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Main
{
    public class ParametrizedTimer<ParameterType>: IDisposable
    {
        private OneShotTimer timer;
        private ParameterType arg;

        public event Action<ParameterType> Tick;

        public ParametrizedTimer(int interval)
        {
            timer = new OneShotTimer(interval);
            timer.Tick += OnTick;
        }

        public void Start(ParameterType parameter)
        {
            arg = parameter;
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }

        private void OnTick()
        {
            NORSALIO.Common.CollectionUtils.Fire.Event(Tick, arg);
        }

        public void Dispose()
        {        
            timer.Dispose();
        }
    }
}
