/*
 * Drives the URP Bloom override of a Volume on the same GameObject and exposes one scene-wide
 * instance through Instance. Direct setters and fades all write through SetIntensityValue and
 * SetThresholdValue. Each Bloom parameter has its own tweener, and any new set or fade of a
 * parameter kills that parameter's running tween first, so two tweens never write the same value.
 * OnDestroy frees the static slot and kills both tweens.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

/**
 * 泛光效果变化控制
 **/
namespace Sim
{
    public class BloomCtrl : MonoBehaviour
    {

        /// <summary>
        /// Set by the first instance to wake; a later duplicate destroys its own component and logs
        /// an error, and OnDestroy clears the slot only when the dying instance is the stored one.
        /// </summary>
        public static BloomCtrl Instance { get; private set; }
        private Volume volume;
        private Bloom bloom;

        /// <summary>
        /// One tweener per Bloom parameter, so an intensity fade and a threshold fade can run at
        /// the same time without killing each other.
        /// </summary>
        private Tweener tweenerIntensity;
        private Tweener tweenerThreshold;


        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;

            }
            else
            {
                Destroy(this);
                Debug.LogError("场景中只能有一个BloomCtrl");
            }


            // Every setter writes through bloom, so the Volume's profile needs a Bloom override;
            // TryGet leaves bloom null when there is none.
            volume = GetComponent<Volume>();
            volume.profile.TryGet(out bloom);

            if (bloom == null)
            {
                Debug.LogError("没有找到Bloom");
            }
        }


        /// <summary>
        /// 设置泛光亮度
        /// </summary>
        /// <param name="pValue"></param>
        public void SetIntensity(float pValue)
        {
            KillTweener(ref tweenerIntensity);

            SetIntensityValue(pValue);
        }

        /// <summary>
        /// 设置亮度阈值,>阈值可呈现Bloom效果
        /// </summary>
        /// <param name="pValue"></param>
        public void SetThreshold(float pValue)
        {
            KillTweener(ref tweenerThreshold);

            SetThresholdValue(pValue);
        }


        public void SetThresholdFade(float pStartValue, float pEndValue, float pDuration)
        {
            KillTweener(ref tweenerThreshold);

            // A start value above zero is applied at once; zero or less means continue from the
            // current threshold, e.g. SetThresholdFade(0, 1.5f, 2f) fades from whatever threshold
            // is set now to 1.5 over two seconds.
            if (pStartValue > 0)
            {
                SetThresholdValue(pStartValue);
            }
            else
            {
                pStartValue = bloom.threshold.value;
            }

            // Getter and setter share the captured pStartValue, so each tweened step is written to
            // the Bloom and fed back as the next current value.
            tweenerThreshold = DOTween.To(() => { return pStartValue; }, (pValue) => { SetThresholdValue(pValue); pStartValue = pValue; }, pEndValue, pDuration);
        }

        /// <summary>
        /// 亮度动态变化
        /// </summary>
        /// <param name="pStartValue">起始值</param>
        /// <param name="pEndValue">结束值</param>
        /// <param name="pDuration">移动时间</param>
        public void SetIntensityFade(float pStartValue, float pEndValue, float pDuration)
        {
            KillTweener(ref tweenerIntensity);

            // Same rule as the threshold fade: a start value of zero or less resumes from the
            // current intensity.
            if (pStartValue > 0)
            {
                SetIntensityValue(pStartValue);
            }
            else
            {
                pStartValue = bloom.intensity.value;
            }

            tweenerIntensity = DOTween.To(() => { return pStartValue; }, (pValue) => { SetIntensityValue(pValue); pStartValue = pValue; }, pEndValue, pDuration);
        }



        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
            KillTweener(ref tweenerThreshold);
            KillTweener(ref tweenerIntensity);
        }

        /// <summary>
        /// Taken by ref so the caller's field is nulled after Kill, letting later calls skip the
        /// dead tweener.
        /// </summary>
        private void KillTweener(ref Tweener pTweener)
        {
            if (pTweener != null)
            {
                pTweener.Kill();
                pTweener = null;
            }
        }

        private void SetIntensityValue(float pValue)
        {
            bloom.intensity.value = pValue;

        }

        private void SetThresholdValue(float pValue)
        {
            bloom.threshold.value = pValue;
        }


    }

}
