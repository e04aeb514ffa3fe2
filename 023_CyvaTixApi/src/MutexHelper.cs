/*
 * Runs a delegate while holding a named operating-system mutex, so that callers in any thread or
 * process that use the same id run their work one at a time. Each overload creates the mutex
 * through CreateMutex, waits for it through GetHandle, runs the delegate, and in finally releases
 * it only if it was acquired; the using block then disposes the handle. The overloads differ only
 * in the number of arguments and in whether a result is returned.
 */
using System;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
    public static class MutexHelper
    {
        /// <summary>
        /// The rule gives the world SID full control, so processes under other accounts can open
        /// the same name. initiallyOwned is false, so ownership comes only from the later wait.
        /// createdNew is not used, and the security is applied only when this call creates the
        /// mutex.
        /// </summary>
        private static Mutex CreateMutex(string id)
        {
            bool createdNew;
            var rule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
            var sec = new MutexSecurity();
            sec.AddAccessRule(rule);
            
            return new Mutex(false, id, out createdNew, sec);
        }
        private static bool GetHandle(Mutex mutex)
        {
            var hasHandle = false;
            try
            {
                // Waits at most 30000 ms. On timeout a TimeoutException with a localized message
                // goes to the caller; the delegate is not run and no release is tried.
                hasHandle = mutex.WaitOne(30000, false);
                if (!hasHandle) { throw new TimeoutException(Babl.GetString("TimeoutMutexError")); }
            }
            catch (AbandonedMutexException)
            {
                hasHandle = true;
            }
            return hasHandle;
        }
        /// <summary>
        /// If the delegate throws, the mutex is still released in finally and the exception
        /// propagates.
        /// </summary>
        public static void DoAction(string id, Action action)
        {
            using (var mutex = CreateMutex(id))
            {
                var hasHandle = false;
                try
                {
                    hasHandle = GetHandle(mutex);
                    action();
                }
                finally
                {
                    // Releasing a mutex that this thread does not own throws, so release happens
                    // only after a successful wait.
                    if (hasHandle) { mutex.ReleaseMutex(); }
                }
            }
        }
        public static void DoAction<T>(string id, Action<T> action, T arg)
        {
            using (var mutex = CreateMutex(id))
            {
                var hasHandle = false;
                try
                {
                    hasHandle = GetHandle(mutex);
                    action(arg);
                }
                finally
                {
                    if (hasHandle) { mutex.ReleaseMutex(); }
                }
            }
        }
        public static void DoAction<T1, T2>(string id, Action<T1, T2> action, T1 arg1, T2 arg2)
        {
            using (var mutex = CreateMutex(id))
            {
                var hasHandle = false;
                try
                {
                    hasHandle = GetHandle(mutex);
                    action(arg1, arg2);
                }
                finally
                {
                    if (hasHandle) { mutex.ReleaseMutex(); }
                }
            }
        }

        /// <summary>
        /// The function's result is computed while the mutex is held; finally releases the mutex
        /// before the value reaches the caller.
        /// </summary>
        public static TResult DoFunction<TResult>(string id, Func<TResult> function)
        {
            using (var mutex = CreateMutex(id))
            {
                var hasHandle = false;
                try
                {
                    hasHandle = GetHandle(mutex);
                    return function();
                }
                finally
                {
                    if (hasHandle) { mutex.ReleaseMutex(); }
                }
            }
        }
        public static TResult DoFunction<T, TResult>(string id, Func<T, TResult> function, T arg)
        {
            using (var mutex = CreateMutex(id))
            {
                var hasHandle = false;
                try
                {
                    hasHandle = GetHandle(mutex);
                    return function(arg);
                }
                finally
                {
                    if (hasHandle) { mutex.ReleaseMutex(); }
                }
            }
        }
        public static TResult DoFunction<T1, T2, TResult>(string id, Func<T1, T2, TResult> function, T1 arg1, T2 arg2)
        {
            using (var mutex = CreateMutex(id))
            {
                var hasHandle = false;
                try
                {
                    hasHandle = GetHandle(mutex);
                    return function(arg1, arg2);
                }
                finally
                {
                    if (hasHandle) { mutex.ReleaseMutex(); }
                }
            }
        }
        public static TResult DoFunction<T1, T2, T3, TResult>(string id, Func<T1, T2, T3, TResult> function, T1 arg1, T2 arg2, T3 arg3)
        {
            using (var mutex = CreateMutex(id))
            {
                var hasHandle = false;
                try
                {
                    hasHandle = GetHandle(mutex);
                    return function(arg1, arg2, arg3);
                }
                finally
                {
                    if (hasHandle) { mutex.ReleaseMutex(); }
                }
            }
        }
    }
}
