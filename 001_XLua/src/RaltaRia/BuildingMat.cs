using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 建筑材质参数: a value, so that what one controller writes into its CurMat stays its own and never
    /// reaches the shared templates of BuildingMatCtrl.
    /// </summary>
    public struct BuildingMat
    {
        public BuildingMatCtrl.EMatType MatType;
        public int MatQueue;
        public float GrabBlur;
        public float GrabBlurRatio;
        public Color HdrColor;
    }
}
