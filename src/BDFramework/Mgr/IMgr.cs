/*
 * Declares a manager contract covering Init, Start and Update lifecycle calls, type checking,
 * creating instances by type name and class-data lookup.
 */
using System;

namespace BDFramework.Mgr
{
    public interface IMgr
    {
        void               Init();
        void               Start();
        void               Update();
        void               CheckType(Type type);
        T2                 CreateInstance<T2>(string typeName, params object[] args) where T2 : class;
        ClassData          GetCalssData(string   typeName);
    }
}
