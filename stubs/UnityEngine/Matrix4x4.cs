// Stand-in for UnityEngine.Matrix4x4: column-vector constructor, general inverse, projective MultiplyPoint.
namespace UnityEngine
{
    public struct Matrix4x4
    {
        /// <summary>Row-major elements: m[row * 4 + column].</summary>
        private readonly float[] m;

        public Matrix4x4(Vector4 column0, Vector4 column1, Vector4 column2, Vector4 column3)
        {
            m = new float[16];
            var columns = new[] { column0, column1, column2, column3 };
            for (int c = 0; c < 4; c++)
            {
                m[c] = columns[c].x;
                m[4 + c] = columns[c].y;
                m[8 + c] = columns[c].z;
                m[12 + c] = columns[c].w;
            }
        }

        private Matrix4x4(float[] elements) => m = elements;

        /// <summary>The elements; a default matrix is all zeros, as in Unity.</summary>
        private float[] e => m ?? new float[16];

        /// <summary>The inverse by Gauss-Jordan elimination; a singular matrix gives the zero matrix.</summary>
        public Matrix4x4 inverse
        {
            get
            {
                var a = (float[])e.Clone();
                var inv = new float[16];
                for (int i = 0; i < 4; i++) inv[i * 5] = 1;
                for (int col = 0; col < 4; col++)
                {
                    int pivot = col;
                    for (int r = col + 1; r < 4; r++)
                    {
                        if (Mathf.Abs(a[r * 4 + col]) > Mathf.Abs(a[pivot * 4 + col])) pivot = r;
                    }
                    if (a[pivot * 4 + col] == 0) return new Matrix4x4(new float[16]);
                    for (int k = 0; k < 4; k++)
                    {
                        (a[col * 4 + k], a[pivot * 4 + k]) = (a[pivot * 4 + k], a[col * 4 + k]);
                        (inv[col * 4 + k], inv[pivot * 4 + k]) = (inv[pivot * 4 + k], inv[col * 4 + k]);
                    }
                    float d = a[col * 4 + col];
                    for (int k = 0; k < 4; k++)
                    {
                        a[col * 4 + k] /= d;
                        inv[col * 4 + k] /= d;
                    }
                    for (int r = 0; r < 4; r++)
                    {
                        float f = a[r * 4 + col];
                        if (r == col || f == 0) continue;
                        for (int k = 0; k < 4; k++)
                        {
                            a[r * 4 + k] -= f * a[col * 4 + k];
                            inv[r * 4 + k] -= f * inv[col * 4 + k];
                        }
                    }
                }
                return new Matrix4x4(inv);
            }
        }

        /// <summary>Transforms the point and divides by the resulting w.</summary>
        public Vector3 MultiplyPoint(Vector3 p)
        {
            var m = e;
            float w = m[12] * p.x + m[13] * p.y + m[14] * p.z + m[15];
            return new Vector3(
                (m[0] * p.x + m[1] * p.y + m[2] * p.z + m[3]) / w,
                (m[4] * p.x + m[5] * p.y + m[6] * p.z + m[7]) / w,
                (m[8] * p.x + m[9] * p.y + m[10] * p.z + m[11]) / w);
        }
    }
}
