// Stand-in for UnityEngine.Ray: an origin and a normalized direction.
namespace UnityEngine
{
    public struct Ray
    {
        private Vector3 originValue;
        private Vector3 directionValue;

        public Ray(Vector3 origin, Vector3 direction)
        {
            originValue = origin;
            directionValue = direction.normalized;
        }

        public Vector3 origin { get => originValue; set => originValue = value; }
        public Vector3 direction { get => directionValue; set => directionValue = value.normalized; }

        public Vector3 GetPoint(float distance) => originValue + directionValue * distance;
    }
}
