using System;
using System.Reflection;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>Reflection and waiting, shared by the tests of both programs.</summary>
    internal static class TestUtil
    {
        /// <summary>A field or property of owner, private ones and those of its base classes included.</summary>
        internal static T Get<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(owner);
                PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (p != null)
                    return (T)p.GetValue(owner);
            }
            throw new MissingMemberException(name);
        }

        internal static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }
    }
}
