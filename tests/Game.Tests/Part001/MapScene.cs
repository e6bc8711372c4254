using System.Linq;
using System.Reflection;
using RaltaRia;
using Sim;
using UnityEngine;
using XLua;

namespace Game.Tests.Part001
{
    /// <summary>A fresh scene holding what Unity's map scene would: "MapRoot", the directional light, the map camera.</summary>
    static class MapScene
    {
        public static readonly LuaEnv Env = new LuaEnv();

        public static LuaTable Table(string fields) => (LuaTable)Lua("return {" + fields + "}");

        public static object Lua(string code) => Env.DoString(code)?.FirstOrDefault();

        /// <summary>MapCtrl built as Lua builds it, for a map of 40 x 30 tiles.</summary>
        public static MapCtrl Build()
        {
            Engine.Reset();
            new GameObject("MapRoot");
            new GameObject(GameDefine.DirectionalLightName).AddComponent<Light>().type = LightType.Directional;
            MapCtrl.Instance.Init(Table("mapId = 7, mapw = 40, mapH = 30, mapAltitude = 2, splitFogObsIds = '3,7', fogExtend = { lw = 2 }, isMainMap = true"));
            return MapCtrl.Instance;
        }

        /// <summary>The scene's grid graph over the map's tiles (nearest nodes within 1 unit), blocked on the obstacle layer; not yet scanned.</summary>
        public static void Graph()
        {
            var astar = new GameObject("A*").AddComponent<AstarPath>();
            astar.width = 40;
            astar.depth = 30;
            astar.nodeSize = 0.5f;
            astar.center = new Vector3(10, 0, 7.5f);
            astar.obstacleMask = MapDefine.Obstacles_Layer_Mask;
            astar.maxNearestNodeDistance = 1;
        }

        /// <summary>The map camera 10 above the origin looking down, orthographic, 10 units half height.</summary>
        public static void Camera()
        {
            var go = new GameObject("MapCamera");
            go.SetActive(false);
            var camera = go.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 10;
            go.transform.position = new Vector3(0, 10, 0);
            go.transform.rotation = Quaternion.Euler(90, 0, 0);
            var mapCamera = go.AddComponent<MapCamera>();
            typeof(MapCamera).GetField("mainCamera", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mapCamera, camera);
            go.SetActive(true);
        }

        /// <summary>A map object with Lua params { id = id } and a unit box on the layer, y above it.</summary>
        public static T Place<T>(string name, int id, int layer, float y) where T : MapObjectBase
        {
            var obj = new GameObject(name).AddComponent<T>();
            obj.ID = id;
            obj.LuaParams = Table("id = " + id);
            Box("mesh", layer, new Vector3(0, y, 0), Vector3.one, obj.transform);
            return obj;
        }

        /// <summary>A box collider on the layer, its centre at the position (under the parent when one is given).</summary>
        public static GameObject Box(string name, int layer, Vector3 position, Vector3 size, Transform parent = null)
        {
            var go = Child(parent, name).gameObject;
            go.layer = layer;
            go.transform.localPosition = position;
            go.AddComponent<BoxCollider>().size = size;
            return go;
        }

        /// <summary>New objects along the path ("a/b/c"), the first under the parent; the last.</summary>
        public static Transform Child(Transform parent, string path)
        {
            foreach (var name in path.Split('/'))
            {
                var child = new GameObject(name).transform;
                child.SetParent(parent, false);
                parent = child;
            }
            return parent;
        }
    }
}
