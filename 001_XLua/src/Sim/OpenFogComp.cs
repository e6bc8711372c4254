/*
 * Opens map fog around a moving role, checking at most once every 10 updates. It finds the map
 * ground and fog controller through MapCtrl.Instance on first use. The role's world position is
 * converted to a tile, and MapFogCtrl.OpenFogByRole is called only when that tile differs from the
 * last one recorded. OnOpenFogStart and OnOpenFogEnd switch the checking on and off.
 */
using UnityEngine;
using XPEngine;
using RaltaRia;

namespace Sim
{
    /// <summary>
    /// 打开迷雾的组件
    /// 检测当前角色所在的格子，格子变化时通过MapFogCtrl.OpenFogByRole打开角色半径以内的迷雾
    /// 优化只有相关格子发生过改变在进行逻辑
    /// </summary>
    public class OpenFogComp:CompBase
    {
        private bool isNeedCheckFog = true;
        private MapFogCtrl mapFogCtrl;
        private MapGround mapGround;
        private Vector3 vec3RoleCurWorldPos;
        private Vector2Int vec2RoleCurTilePos;
        /// <summary>
        /// Countdown to the next check; starting at 1 makes the first OnUpdate check immediately.
        /// </summary>
        private int updateFrame=0;

        private bool enabeleFog = true;

        /// <summary>
        /// Frames between fog checks, so each check is skipped for nine updates in between.
        /// </summary>
        private const int Updata_Farme_Interval = 10;
        private const int Role_Radius = 20;

        public override void Init(RoleBase pOwner)
        {
            base.Init(pOwner);
            updateFrame = 1;
            isNeedCheckFog = true;
        }
        protected override void Destroy()
        {
            base.Destroy();
        }
        public override void OnUpdate()
        {
            if (enabeleFog == false)
                return;
            if (isNeedCheckFog && updateFrame > 0)
            {
                //与更新频率相关的数据都要放到这个下面
                updateFrame--;
                if (updateFrame <= 0)
                {
                    updateFrame = Updata_Farme_Interval;
                    // Fetched lazily because MapCtrl may not have its map ready when Init runs.
                    if (mapGround == null)
                        mapGround = MapCtrl.Instance.MapGround;
                    if (mapFogCtrl == null)
                        mapFogCtrl = MapCtrl.Instance.MapFogCtrl;

                    Vector3 curRoleWorldPos = transOwner.position;
                    // Only a changed world position needs the tile conversion, and only a changed
                    // tile opens fog.
                    if (curRoleWorldPos != vec3RoleCurWorldPos)
                    {
                        vec3RoleCurWorldPos = curRoleWorldPos;
                        Vector2Int curTilePos = new Vector2Int();
                        // When the position is outside the map, a warning is logged and whatever
                        // tile the call left is still compared.
                        if (!mapGround.WorldPos2TilePos(curRoleWorldPos.x, curRoleWorldPos.z, ref curTilePos))
                            Debuger.LogWarning("role 已经超出地图区域");
                        if (curTilePos != vec2RoleCurTilePos)
                        {
                            vec2RoleCurTilePos = curTilePos;
                            mapFogCtrl.OpenFogByRole(Role_Radius, vec3RoleCurWorldPos);
                        }
                    }
                }
            }

        }

        public void OnOpenFogStart()
        {
            // The last recorded position and tile are kept, so after restarting, fog opens only
            // once the role enters a different tile.
            isNeedCheckFog = true;
        }

        public void OnOpenFogEnd()
        {
            // Checks stop first, then the fog controller is told the role's fog opening has ended.
            isNeedCheckFog = false;
            if (enabeleFog)
            {
                mapFogCtrl.RoleOpenFogEnd();
            }
        }
    }
}
