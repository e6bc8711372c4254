/*
 * Sorts the device into a quality tier at startup and applies matching rendering settings. Awake
 * registers the singleton, caches the main camera's URP data, computes the tier from SystemInfo
 * and passes it to SetGameQuality. SetGameQuality sets the pipeline asset, then the render-texture
 * scale, then post-processing. For scales below 1, the main camera draws into an off-screen
 * texture that a RawImage on a UI canvas displays. RT_SCALE publishes the scale actually in use.
 */
using static Sim.GameDefine;
using System;
using System.Collections.Generic;
using UnityEngine;
using XPEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

namespace Sim
{
    public class PerformStrategy : MonoBehaviour
    {
        /// <summary>
        /// SetGameQuality indexes this directly, so a tier missing here throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<QualityType, string> qualityName = new Dictionary<QualityType, string>
        {
            { QualityType.low, "低端机" },
            { QualityType.lowmid, "低中端" },
            { QualityType.mid, "中端机" },
            { QualityType.highmid, "高中机" },
            { QualityType.high, "高端机" }
        };

        [SerializeField] private bool enableRT = true;
        [SerializeField] private Camera mainCamera;
        [SerializeField] private Camera uiCamera;

        [SerializeField] private RenderPipelineAsset renderPipelineAsset_low;
        [SerializeField] private RenderPipelineAsset renderPipelineAsset_med;
        [SerializeField] private RenderPipelineAsset renderPipelineAsset_high;

        private RenderTexture cameraOutputRT;
        /// <summary>
        /// Stays 1 unless an off-screen texture is actually created.
        /// </summary>
        public static float RT_SCALE = 1f;
        public static PerformStrategy Instance = null;
        private QualityType deviceQuality;
        private UniversalAdditionalCameraData cameraData;
        public UniversalAdditionalCameraData CameraData => cameraData;

        private void Awake()
        {
            Instance = this;
            // Must run before SetGameQuality, because the post-process and RT steps use
            // cameraData.
            cameraData = mainCamera.GetUniversalAdditionalCameraData();
            deviceQuality = CalcPerform();
            SetGameQuality(deviceQuality);
        }

        /// <summary>
        /// 设置游戏档位
        /// </summary>
        /// <param name="quality"></param>
        public void SetGameQuality(QualityType quality)
        {
            var qualityText = qualityName[quality];
            Debuger.Log($" ------------ 策略 机型配置-- {qualityText} ------------ ");
            Debuger.WriteToLogFile($" ------------ 策略 机型配置-- {qualityText} ------------ ", "black");
            SetRenderPipelineByQuality(quality);
            SetRTScaleByQuality(quality);
            SetCameraPostProcessByQuality(quality);
        }

        #region 后处理策略

        public void SetCameraPostProcessByQuality(QualityType quality)
        {
            var turnOn = true;
            // Only low and lowmid change anything here: post-processing is switched off for them
            // and left as configured for the other tiers.
            if (quality == QualityType.low) turnOn = false;
            else if (quality == QualityType.lowmid) turnOn = false;
            else if (quality == QualityType.mid) turnOn = true;
            else if (quality == QualityType.highmid) turnOn = true;
            else if (quality == QualityType.high) turnOn = true;
            else
            {
                Debuger.LogError(" ------------ 等级设置错误 ");
            }

            // 关闭后处理
            if (!turnOn)
            {
                Debuger.WriteToLogFile(" ------------ 策略 -- 关闭后处理 ------------ ", "black");
                SetPostProcessState(false);
            }
        }

        #endregion

        #region RT策略

        /// <summary>
        /// RT策略
        /// </summary>
        /// <param name="quality"></param>
        public void SetRTScaleByQuality(QualityType quality)
        {
            // Tiers map to 0.5 for low and lowmid, 0.8 for mid and highmid, and 1 for high; any
            // other value keeps 1.
            var scale = 1f;
            if (quality == QualityType.low)
            {
                scale = 0.5f;
            }
            else if (quality == QualityType.lowmid)
            {
                scale = 0.5f;
            }
            else if (quality == QualityType.mid)
            {
                scale = 0.8f;
            }
            else if (quality == QualityType.highmid)
            {
                scale = 0.8f;
            }
            else if (quality == QualityType.high)
            {
                scale = 1;
            }

            SetCameraOutputRTScale(scale);
        }

        #endregion

        #region 管线策略

        /// <summary>
        /// 管线策略
        /// </summary>
        /// <param name="quality"></param>
        public void SetRenderPipelineByQuality(QualityType quality)
        {
            if (quality == QualityType.low)
            {
                // Low and lowmid share the low asset, and mid and highmid share the medium one.
                GraphicsSettings.renderPipelineAsset = renderPipelineAsset_low;
                Debuger.WriteToLogFile($" ------------ 策略 -- 低配管线 ------------ ", "black");
            }
            else if (quality == QualityType.lowmid)
            {
                GraphicsSettings.renderPipelineAsset = renderPipelineAsset_low;
                Debuger.WriteToLogFile($" ------------ 策略 -- 低配管线 ------------ ", "black");
            }
            else if (quality == QualityType.mid)
            {
                GraphicsSettings.renderPipelineAsset = renderPipelineAsset_med;
                Debuger.WriteToLogFile($" ------------ 策略 -- 中配管线 ------------ ", "black");
            }
            else if (quality == QualityType.highmid)
            {
                GraphicsSettings.renderPipelineAsset = renderPipelineAsset_med;
                Debuger.WriteToLogFile($" ------------ 策略 -- 中配管线 ------------ ", "black");
            }
            else if (quality == QualityType.high)
            {
                GraphicsSettings.renderPipelineAsset = renderPipelineAsset_high;
                Debuger.WriteToLogFile($" ------------ 策略 -- 高配管线 ------------ ", "black");
            }
            else
            {
                Debuger.LogError(" ------------ 等级设置错误 ");
            }

            // Logs whether the device supports the default HDR render-texture format.
            Debuger.WriteToLogFile(string.Format("========是否支持HDR======{0}", SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.DefaultHDR)),
                "black");
        }

        #endregion

        #region RT封装

        /// <summary>
        /// 设置相机输出RT
        /// </summary>
        private void SetCameraOutputRTScale(float pRTScale)
        {
            // Only the first successful creation takes effect; once cameraOutputRT exists, later
            // calls change nothing. If no texture was created, a later call can still create one.
            if (cameraOutputRT == null)
            {
                bool createRT = true;

                //创建RT
                GameObject canvasRT = null;
                //RT倍率为1：不需要创建
                if (Math.Abs(pRTScale - 1.0f) < 0.00001f)
                {
                    createRT = false;
                }
                else
                {
                    // 获取 prefab
                    canvasRT = GameObject.Find("UIRoot/CanvasRT");
                    if (canvasRT == null)
                    {
                        Debuger.LogError("---------------- CanvasRT 丢失 ------------ ");
                        createRT = false;
                    }
                }

                //设置RT
                if (!enableRT || !createRT)
                {
                    Debuger.WriteToLogFile("---------------- 策略 -- 原始camera-render-type模式 ------------ ", "black");
                    RT_SCALE = 1;
                    return;
                }

                var uiCameraData = uiCamera.GetUniversalAdditionalCameraData();
                // The UI camera becomes a standalone Base camera and leaves the main camera's
                // stack, since the main camera's output now goes to a texture.
                uiCameraData.renderType = CameraRenderType.Base;
                cameraData.cameraStack.Remove(uiCamera);

                RT_SCALE = pRTScale;

                var canvasRoot = canvasRT.transform;
                int screenW = Screen.width;
                int screenH = Screen.height;
                // Truncates to whole pixels: a 1920 by 1080 screen at 0.8 gives 1536 by 864. The
                // canvas reference resolution and the image size are set to the same values.
                int rtW = (int)(screenW * RT_SCALE);
                int rtH = (int)(screenH * RT_SCALE);
                canvasRoot.GetComponent<CanvasScaler>().referenceResolution = new Vector2(rtW, rtH);

                // Adds a 24-bit depth buffer for the scene camera.
                cameraOutputRT = new RenderTexture(rtW, rtH, 24);
                mainCamera.targetTexture = cameraOutputRT;
                var nodRawImage = canvasRoot.Find("sceneRT");
                nodRawImage.GetComponent<RectTransform>().sizeDelta = new Vector2(rtW, rtH);
                var rawImage = nodRawImage.GetComponent<RawImage>();
                // The scene image ignores raycasts, so it doesn't catch UI pointer events.
                rawImage.raycastTarget = false;
                rawImage.texture = cameraOutputRT;

                Debuger.WriteToLogFile($" ------------------- 策略 -- 实际渲染的RT尺寸 {rtW} * {rtH} ------------------- ", "black");
            }
        }

        #endregion

        #region 后处理设置接口

        /// <summary>
        /// 设置后处理
        /// </summary>
        public void SetPostProcessState(bool state)
        {
            cameraData.renderPostProcessing = state;
        }

        #endregion

        #region 手机策略

        private QualityType CalcPerform()
        {
            // SystemInfo reports memory sizes in MB and processor frequency in MHz.
            var memorySize = SystemInfo.systemMemorySize;
            var frequency = SystemInfo.processorFrequency;
            var processorCount = SystemInfo.processorCount;
            var graphiceSize = SystemInfo.graphicsMemorySize;
            var deviceName = SystemInfo.graphicsDeviceName;
            var deviceType = SystemInfo.graphicsDeviceType;

            //默认中端机
            QualityType qualityType = QualityType.mid;
            //IOS
            if (PlatformDef.IS_UNITY_IOS)
            {
                // iOS is graded on memory alone: over 2500 MB is high, over 1500 MB is mid,
                // anything else is low.
                if (memorySize > 2500)
                {
                    qualityType = QualityType.high;
                }
                else if (memorySize > 1500)
                {
                    qualityType = QualityType.mid;
                }
                else
                {
                    qualityType = QualityType.low;
                }
            }
            //安卓
            else if (PlatformDef.IS_UNITY_ANDROID)
            {
                // Android high needs all three of 8 or more cores, 2400 MHz or more and 6000 MB or
                // more; low needs all of at most 4 cores, 1800 MHz and 3000 MB.
                if (processorCount >= 8 && frequency >= 2400 && memorySize >= 6000)
                {
                    qualityType = QualityType.high;
                }
                else if (processorCount <= 4 && frequency <= 1800 && memorySize <= 3000)
                {
                    qualityType = QualityType.low;
                }
                else
                {
                    // Other Android devices are graded by graphics memory: 2048 MB or more is
                    // highmid, 1024 MB or less is lowmid, and anything between stays mid. For
                    // example, an 8-core 2200 MHz device with 8000 MB and 1536 MB of graphics
                    // memory stays mid.
                    if (graphiceSize >= 2048)
                        qualityType = QualityType.highmid;
                    else if (graphiceSize <= 1024)
                        qualityType = QualityType.lowmid;
                }
            }
            else
            {
                // Any platform other than iOS and Android gets high.
                qualityType = QualityType.high;
            }

            return qualityType;
        }

        #endregion
    }
}
