// Stand-in for the Crestron SIMPL# runtime, which runs only on a Crestron control processor.
// It holds just the members that the user modules call, each doing the plain thing over .NET.
using System.Threading;

namespace Crestron.SimplSharp
{
    public class CCriticalSection
    {
        private readonly object gate = new object();

        public void Enter() { Monitor.Enter(gate); }
        public void Leave() { Monitor.Exit(gate); }
    }

    public class CEvent
    {
        private readonly EventWaitHandle handle = new EventWaitHandle(false, EventResetMode.AutoReset);

        public void Close() { handle.Close(); }
        public bool Reset() { return handle.Reset(); }
        public bool Set() { return handle.Set(); }
        public bool Wait(int timeOutInMs) { return handle.WaitOne(timeOutInMs); }
    }

    public class CMutex
    {
        private readonly Mutex mutex = new Mutex();

        public void Close() { mutex.Close(); }
        public void ReleaseMutex() { mutex.ReleaseMutex(); }
        public bool WaitForMutex() { return mutex.WaitOne(); }
    }

    public static class InitialParametersClass
    {
        public static bool ResolveHostName;
    }
}
