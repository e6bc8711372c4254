// Stand-in for UnityEngine.RectInt: an integer rectangle from its corner and size.
namespace UnityEngine
{
    public struct RectInt
    {
        public int x;
        public int y;
        public int width;
        public int height;

        public RectInt(int x, int y, int width, int height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public int xMax => x + width;
        public int yMax => y + height;
    }
}
