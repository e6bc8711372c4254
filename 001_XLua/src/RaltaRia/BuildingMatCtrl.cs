/*
 * Keeps one current building material setting, CurMat, and switches it among five preset entries
 * in the static m_matInfoDic table, which every instance shares. The Show methods and SetFlashLoop
 * replace CurMat with a table entry. ShowGrab and SetFlashLoop then write blur or colour values
 * into it. SetHdrColor changes whichever material is current, so its effect depends on the call
 * made before it.
 */
using System.Collections.Generic;
using UnityEngine;
namespace RaltaRia
{
    public class BuildingMatCtrl
    {
        public enum EMatType
        {
            Render = 0,
            OutLine,
            Grab,
            TreeWave,
            Flash,
            /// <summary>
            /// Max is the one value with no entry in m_matInfoDic.
            /// </summary>
            Max,
        }

        public void ResetNormalRender()
        {
            // Compares with Equals and assigns only when they differ, so the end state matches
            // ShowNormal.
            if (!CurMat.Equals(m_matInfoDic[EMatType.Render]))
            {
                CurMat = m_matInfoDic[EMatType.Render];
            }
        }

        public void ShowNormal()
        {
            CurMat = m_matInfoDic[EMatType.Render];
        }

        public void ShowOutLine()
        {
            CurMat = m_matInfoDic[EMatType.OutLine];
        }

        public void ShowGrab(float grabBlurSize = 0.8588235f, bool isIphoneXFlash = true)
        {
            CurMat = m_matInfoDic[EMatType.Grab];
            CurMat.GrabBlur = grabBlurSize;
            // A true isIphoneXFlash halves the ratio: ShowGrab() gives 0.5 and ShowGrab(1f, false)
            // gives 1.0.
            CurMat.GrabBlurRatio = isIphoneXFlash ? 0.5f : 1.0f;
        }

        public void ShowTreeWave()
        {
            CurMat = m_matInfoDic[EMatType.TreeWave];
        }

        public void SetHdrColor(float r = 0.604f, float g = 0.099f, float b = 0f, float br = 1.5f)
        {
            CurMat.HdrColor.r = r;
            CurMat.HdrColor.g = g;
            CurMat.HdrColor.b = b;
            CurMat.HdrColor.a = br;
        }

        public void SetFlashLoop(int patten = 1, float flashSpeed = 0.3f, float maxBrightness = 1.2f)
        {
            // Packs the flash settings into the HdrColor channels, with patten converted to float;
            // SetFlashLoop(2) leaves HdrColor at (2, 0.3, 0, 1.2).
            CurMat = m_matInfoDic[EMatType.Flash];
            CurMat.HdrColor.r = patten;
            CurMat.HdrColor.g = flashSpeed;
            CurMat.HdrColor.b = 0;
            CurMat.HdrColor.a = maxBrightness;
        }

        /// <summary>
        /// Starts as a fresh BuildingMat rather than a table entry, and stays that way until a Show
        /// method or SetFlashLoop runs.
        /// </summary>
        public BuildingMat CurMat = new BuildingMat();
        static Dictionary<EMatType, BuildingMat> m_matInfoDic = new Dictionary<EMatType, BuildingMat>() {
        { EMatType.Render        , new BuildingMat{MatType = EMatType.Render,        MatQueue = 2000 ,GrabBlur = 0,GrabBlurRatio = 0} },
        { EMatType.OutLine        , new BuildingMat{MatType = EMatType.OutLine,       MatQueue = 2601 ,GrabBlur = 0,GrabBlurRatio = 0} },
        { EMatType.Grab          ,  new BuildingMat{MatType = EMatType.Grab ,         MatQueue = 2600 ,GrabBlur = 3,GrabBlurRatio = 1} },
        { EMatType.TreeWave       , new BuildingMat{MatType = EMatType.TreeWave,      MatQueue = 2450,GrabBlur = 0,GrabBlurRatio = 0} },
        { EMatType.Flash         ,  new BuildingMat{MatType = EMatType.Flash,         MatQueue = 2000,GrabBlur = 0,GrabBlurRatio = 0} }
    };
    }
}
