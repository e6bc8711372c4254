// Stand-in for UnityEngine.RectOffset: edge offsets, as a serialized field holds them.
using System;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        public int left;
        public int right;
        public int top;
        public int bottom;
    }
}
