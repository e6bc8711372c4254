// Stand-in for UnityEngine.SystemInfo: this machine's name serves as the device's id.
using System;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;
    }
}
