/*
 * Takes a named, machine-wide mutex on construction and releases it on Dispose, so config access
 * is serialized across processes.
 */
using System;
using System.Threading;

namespace NORSALIO.Config
{
    public class ConfigMutex : IDisposable
    {
        private const String MUTEX_NAME = "GARNOZAConfigMutex";
        
        private Mutex mutex;

        public ConfigMutex()
        {
            mutex = new Mutex(false, MUTEX_NAME);
            try
            {
                mutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                // An abandoned wait already grants ownership, so it is released and then taken
                // again normally.
                mutex.ReleaseMutex();
                mutex.WaitOne();
            }
        }

        public void Dispose()
        {
            mutex.ReleaseMutex();
        }
    }
}
