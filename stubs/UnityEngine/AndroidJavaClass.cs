// Stand-in for UnityEngine.AndroidJavaClass: no Java VM. A class's static calls reach one store per class name, which plays the device's SDK: it keeps the value set under a key and answers an unset key with the default.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        private static readonly Dictionary<string, Dictionary<string, object>> classes = new Dictionary<string, Dictionary<string, object>>();

        private readonly Dictionary<string, object> values;

        public AndroidJavaClass(string className)
        {
            if (!classes.TryGetValue(className, out values)) classes[className] = values = new Dictionary<string, object>();
        }

        /// <summary>A setter: args are the key and the value to keep.</summary>
        public void CallStatic(string methodName, params object[] args) => values[(string)args[0]] = args[1];

        /// <summary>A getter: args are the key and the default.</summary>
        public T CallStatic<T>(string methodName, params object[] args) => (T)(values.TryGetValue((string)args[0], out var value) ? value : args[1]);
    }
}
