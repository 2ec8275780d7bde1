// Stand-in for the client's framework (O.Common.Thread): background work with stop flags and view callbacks.
using System;
using System.Collections.Generic;

namespace O.Common.Thread
{
    public class AsyncContext
    {
        public bool NeedStop { get; internal set; }
    }

    public enum AutoRunGroup { InsOrder1 }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class AutoRunGroupAttribute : Attribute
    {
        public AutoRunGroupAttribute(AutoRunGroup group) { Group = group; }
        public AutoRunGroup Group { get; }
    }

    public class AsyncManager
    {
        private readonly Action<Exception> onError;
        private readonly Dictionary<Delegate, AsyncContext> running = new Dictionary<Delegate, AsyncContext>();

        public AsyncManager(Action<Exception> onError) { this.onError = onError; }

        public bool IsRunning(Action<AsyncContext> work) => IsRunningCore(work);
        public bool IsRunning<T>(Action<AsyncContext, T> work) => IsRunningCore(work);
        public void StopInvoke(Action<AsyncContext> work) => StopCore(work);
        public void StopInvoke<T>(Action<AsyncContext, T> work) => StopCore(work);
        public void BeginInvoke(Action<AsyncContext> work) => Start(work, ctx => work(ctx));
        public void BeginInvoke<T>(Action<AsyncContext, T> work, T arg) => Start(work, ctx => work(ctx, arg));
        public void CallView(Action action) => action();
        public void CallView<T>(Action<T> action, T arg) => action(arg);

        private bool IsRunningCore(Delegate work)
        {
            lock (running) return running.ContainsKey(work);
        }

        private void StopCore(Delegate work)
        {
            lock (running)
            {
                if (running.TryGetValue(work, out AsyncContext ctx)) ctx.NeedStop = true;
            }
        }

        private void Start(Delegate key, Action<AsyncContext> body)
        {
            var ctx = new AsyncContext();
            lock (running) running[key] = ctx;
            var thread = new System.Threading.Thread(() =>
            {
                Exception error = null;
                try { body(ctx); }
                catch (Exception ex) { error = ex; }
                lock (running)
                {
                    if (running.TryGetValue(key, out AsyncContext cur) && cur == ctx) running.Remove(key);
                }
                if (error != null) onError?.Invoke(error);
            }) { IsBackground = true };
            thread.Start();
        }
    }
}
