// Stand-in for the client's framework (O.Common.GlobalContext): the global service registry and the session interfaces.
using System;
using System.Collections.Generic;

namespace O.Common.GlobalContext
{
    public static class GContext
    {
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public static void Register<T>(T service)
        {
            lock (services) services[typeof(T)] = service;
        }

        public static T Get<T>()
        {
            lock (services)
            {
                if (services.TryGetValue(typeof(T), out object service)) return (T)service;
            }
            throw new InvalidOperationException("No service registered for " + typeof(T).FullName);
        }
    }

    public interface IAppSession
    {
        int CompanyId { get; }
        IOperatorInfo OperatorInfo { get; }
        IBizDate BizDate { get; }
    }

    public interface IOperatorInfo
    {
        int CompanyId { get; }
        int OperatorNo { get; }
        bool CombiEnable { get; }
    }

    public interface IBizDate
    {
        int ShBizDate { get; }
    }

    public interface IAppPath
    {
        string ConfigPath { get; }
    }

    public interface ILogManager
    {
        void LogException(string message, string source, Exception ex);
    }
}
