/*
 * Shared enums and constants: move outcomes, quality levels, tile sizes and the directional
 * light's name.
 */
using UnityEngine;
using XPEngine;

namespace Sim
{
    public static class GameDefine
    {
        public enum MoveDoneState
        {
            Complete = 0,//正常走完一格
            Interrupted = 1,//恰好走完当前格返回，表示移动被中断
        };

        public enum QualityType
        {
            low = 1,
            lowmid = 2,
            mid = 3,
            highmid = 4,
            high = 5
        };

        public static float TILE_SIZE = 0.5f;

        /// <summary>
        /// Computed once at type initialization: 0.25 and 2 for TILE_SIZE 0.5; reassigning
        /// TILE_SIZE later leaves them unchanged.
        /// </summary>
        public static float TILE_HALF_SIZE = TILE_SIZE * 0.5f;

        public static float TILE_RECIP_SIZE = 1.0f / TILE_SIZE;

        public static string DirectionalLightName = "Directional Light";
    }
}
