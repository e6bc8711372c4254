// Stand-in for UnityEngine.AndroidJavaProxy: a C# object that implements a Java interface; the device calls its methods by name through Invoke.
namespace UnityEngine
{
    public class AndroidJavaProxy
    {
        /// <summary>No Java side exists, so the interface's name is not kept.</summary>
        public AndroidJavaProxy(string javaInterface) { }

        public virtual object Invoke(string methodName, object[] args) => GetType().GetMethod(methodName).Invoke(this, args);
    }
}
