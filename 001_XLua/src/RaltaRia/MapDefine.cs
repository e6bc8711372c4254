/*
 * Holds the map's shared constants: the tile size and the values derived from it, the physics
 * layer index and bit mask for each named layer, the combined floor mask, and the enums and margin
 * struct used by the fog and map object code. All values are static fields set once, when the
 * class is first used, in the order they are written. Each derived field therefore reads fields
 * declared above it. The layer masks drive MapCtrl's raycasts, and FogExtend carries the fog
 * margins from the Lua map parameters into both fog controllers.
 */
using UnityEngine;

namespace RaltaRia
{
    public static class MapDefine
    {
        /// <summary>
        /// Tiles are 0.5 units, so the half size is 0.25 and the reciprocal is 2, which turns a
        /// world length into a tile count by multiplication. The derived fields are computed once,
        /// so assigning TILE_SIZE later leaves them unchanged.
        /// </summary>
        public static float TILE_SIZE = 0.5f;
        public static float AddYInFoundMode = 0.3f;
        public static float TILE_HALF_SIZE = TILE_SIZE * 0.5f;
        public static float TILE_RECIP_SIZE = 1.0f / TILE_SIZE;

        public static string Building_Layer = "Building";
        /// <summary>
        /// LayerMask.NameToLayer returns -1 for a layer name not defined in the project. The mask
        /// then becomes 1 &lt;&lt; -1, which in C# equals 1 &lt;&lt; 31 because the shift count is
        /// masked to its low five bits.
        /// </summary>
        public static int Building_Layer_Index = LayerMask.NameToLayer(Building_Layer);
        public static int Building_Layer_Mask = 1 << LayerMask.NameToLayer(Building_Layer);

        public static string Collection_Layer = "Collection";
        public static int Collection_Layer_Index = LayerMask.NameToLayer(Collection_Layer);
        public static int Collection_Layer_Mask = 1 << LayerMask.NameToLayer(Collection_Layer);

        public static string Editing_Building_Layer = "EditingBuilding";
        public static int Editing_Building_Layer_Index = LayerMask.NameToLayer(Editing_Building_Layer);
        public static int Editing_Building_Layer_Mask = 1 << LayerMask.NameToLayer(Editing_Building_Layer);

        public static string Outline_Building_Layer = "OutlineBuilding";
        public static int Outline_Building_Layer_Index = LayerMask.NameToLayer(Outline_Building_Layer);
        public static int Outline_Building_Layer_Mask = 1 << LayerMask.NameToLayer(Outline_Building_Layer);

        public static string Ground_Layer = "Ground";
        public static int Ground_Layer_Index = LayerMask.NameToLayer(Ground_Layer);
        public static int Ground_Layer_Mask = 1 << LayerMask.NameToLayer(Ground_Layer);

        public static string Obstacles_Layer = "Obstacles";
        public static int Obstacles_Layer_Index = LayerMask.NameToLayer(Obstacles_Layer);
        public static int Obstacles_Layer_Mask = 1 << LayerMask.NameToLayer(Obstacles_Layer);

        public static string Map_Obstacles_Layer = "FogObstacles";
        public static int Map_Obstacles_Layer_Index = LayerMask.NameToLayer(Map_Obstacles_Layer);
        public static int Map_Obstacles_Layer_Mask = 1 << LayerMask.NameToLayer(Map_Obstacles_Layer);

        public static string Role_Layer = "Role";
        public static int Role_Layer_Index = LayerMask.NameToLayer(Role_Layer);
        public static int Role_Layer_Mask = 1 << LayerMask.NameToLayer(Role_Layer);

        public static string Map_Water_Layer = "Water";
        public static int Map_Water_Layer_Index = LayerMask.NameToLayer(Map_Water_Layer);
        public static int Map_Water_Layer_Mask = 1 << LayerMask.NameToLayer(Map_Water_Layer);

        /// <summary>
        /// For raycasts, floor means ground, obstacles or water. MapCtrl's ground point, fixed
        /// ground point and screen centre casts all use this mask.
        /// </summary>
        public static int Map_Floor_Mask = Ground_Layer_Mask | Obstacles_Layer_Mask | Map_Water_Layer_Mask;

        #region 迷雾相关

        /// <summary>
        /// 建筑完全迷雾状态
        /// </summary>
        public enum EBuildingFogState
        {
            AllInFog = 1,
            PartEdgeFog = 2,
            AllOutFog = 3,
        }
        public enum EObjVisibleCond
        {
            Destory = 0,
            Fog = 1,
        }
        /// <summary>
        /// 格子的迷雾状态
        /// </summary>
        public enum ETileFogState
        {
            /// <summary>
            /// Tile fog states run from 1 (Close) to 3 (Open), like the building fog states above.
            /// No member has the value 0, so a default-initialized field holds none of them.
            /// </summary>
            Close = 1,
            Edge = 2,
            Open = 3,
        }
        /// <summary>
        /// 格子的使用状态
        /// </summary>
        public enum ETileUseState
        {
            /// <summary>
            /// Here 0 is CanotUse, so a default-initialized value means a tile that cannot be used.
            /// </summary>
            CanotUse = 0,
            CanUse = 1,
            InUsing = 2,
        }

        public enum EMapLogicType
        {
            /// <summary>
            /// Numbering is explicit from 1 to 14, so each value stays fixed if members are
            /// reordered.
            /// </summary>
            animal = 1,  // 动物
            decoration = 2,     // 装饰物
            collection = 3,    // 采集物
            box = 4,            // 宝箱
            timerFactory = 5,       // 定时工坊
            counterFactory = 6,       // 计数工坊
            building = 7,        // 普通建筑
            animalFood = 8,  // 动物食槽
            farmLand = 9, // 种植土地
            gameMachine = 10,   // 游戏机物
            fish = 11,   // 鱼
            monster = 12,   // 怪物
            bomb = 13,  //地雷
            specialcollection = 14,    // 特殊采集物
        }

        public enum EMapObjectType
        {
            Static = 1,      // 静态物体，不会主动移动或动画变动
            Dynamic = 2,     // 动态物体，可能会主动移动或动画变动
        }

        /// <summary>
        /// 迷雾扩展范围参数
        /// </summary>
        public struct FogExtend
        {
            /// <summary>
            /// 内左宽
            /// </summary>
            public int lw;
            /// <summary>
            /// 内右宽
            /// </summary>
            public int rw;
            /// <summary>
            /// 内上高
            /// </summary>
            public int th;
            /// <summary>
            /// 内下高
            /// </summary>
            public int bh;
            /// <summary>
            /// 外左宽
            /// </summary>
            public int lw_out;
            /// <summary>
            /// 外右宽
            /// </summary>
            public int rw_out;
            /// <summary>
            /// 外上高
            /// </summary>
            public int th_out;
            /// <summary>
            /// 外下高
            /// </summary>
            public int bh_out;
        }
        #endregion
    }
}
