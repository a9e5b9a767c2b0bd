/*
 * Keeps one shared object per class name. On the first request it finds a type with that simple
 * name in this assembly and calls its parameterless constructor.
 */
using System;
using System.Collections.Generic;

namespace AlnoMex.Domain
{
    /// <summary>
    /// 按类名取共享实例，第一次调用时创建
    /// </summary>
    public class InstanceBase
    {
        private static readonly Dictionary<string, object> instances = new Dictionary<string, object>();

        public static object GetInstance(string className)
        {
            lock (instances)
            {
                object instance;
                if (!instances.TryGetValue(className, out instance))
                {
                    // An unknown name leaves type null, so CreateInstance throws and nothing is
                    // cached. The lock makes concurrent first calls create only one instance.
                    Type type = Array.Find(typeof(InstanceBase).Assembly.GetTypes(), t => t.Name == className);
                    instance = Activator.CreateInstance(type);
                    instances[className] = instance;
                }
                return instance;
            }
        }
    }
}
