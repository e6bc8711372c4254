using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 地图迷雾: the fog layer over the map and its margin, one byte a fog cell as its texture holds it
    /// (Fog_Close fogged, Fog_Open open), drawn with its own material.
    /// </summary>
    public class MapFog : MonoBehaviour
    {
        public const byte Fog_Close = 255;
        public const byte Fog_Open = 0;

        public int Width { get; private set; }
        public int Height { get; private set; }
        public byte[] FogData { get; private set; } = new byte[0];
        public Material FogMat { get; private set; }

        public static MapFog New(Transform parent)
        {
            GameObject go = new GameObject("MapFog");
            go.transform.SetParent(parent, false);
            MapFog mapFog = go.AddComponent<MapFog>();
            mapFog.FogMat = new Material(Shader.Find("RaltaRia/MapFog"));
            go.AddComponent<MeshRenderer>().sharedMaterial = mapFog.FogMat;
            return mapFog;
        }

        /// <summary>
        /// 全部盖上迷雾
        /// </summary>
        public void Init(int w, int h)
        {
            Width = w;
            Height = h;
            FogData = new byte[w * h];
            System.Array.Fill(FogData, Fog_Close);
        }

        /// <summary>
        /// Outside the fog's cells counts as fogged.
        /// </summary>
        public bool IsOpen(int x, int y)
        {
            return x >= 0 && y >= 0 && x < Width && y < Height && FogData[y * Width + x] == Fog_Open;
        }

        public void Open(int x, int y)
        {
            FogData[y * Width + x] = Fog_Open;
        }
    }
}
