/*
 * Drives the scene light's colour, rotation and intensity through a stage transition.
 * InitStageParams loads current and next light values plus the timing from a Lua table, and
 * RefreshLightByTime maps a stage time to light values through CalcLightParamByTime and applies
 * them. BeginSwitch plays that timeline in real time from the current point to lastTime +
 * switchTime via Update, and SwitchEnd stops playback and fires the callback given to BeginSwitch.
 */
using System;
using UnityEngine;

/**
 * 阳光，关卡里主要用于不同关卡之间阳光光照变化
 **/
namespace Sim
{
    public class SunLight : MonoBehaviour
    {
        private Color curColor;
        private Vector3 curRotation;
        private float curIntensity;
        private float initTime; // 当前关卡开场已经过的时间
        private float lastTime; // 过渡开始之前已经过的时间，过渡开始前灯光不变化
        private float switchTime; // 过渡时间，从现在的关卡过渡到下一关过渡的时间
        private float lightOffTime; // 灯光熄灭渐变时间
        private bool isNight;   // 当前关是否夜晚，如果是，则当lightOffTime > 0 时，灯光不会转向水平
        private Vector3 horizontalRotation;    // 过渡时，如果是陆地关卡，那么最终旋转角度是水平

        private Color nextColor;
        private float nextIntensity;
        private Vector3 nextRotation;
        private bool isSwitching;   // 是否正在过渡

        private Action OnSwitchEnd; // 过渡结束的回调

        private float beginSwitchTime;  // 开始过渡的时间标记
        private float switchInitTime;   // 灯光开始渐变过渡时，认为当前的时间，调用当前函数会传入curInitTime 和 curLastTime 的较大值

        private Light lightComp;    // 场景中唯一的灯光

        /// <summary>
        /// Scratch values filled by CalcLightParamByTime on each refresh.
        /// </summary>
        private Color tempColor;
        private Vector3 tempRotation;
        private float tempIntensity;

        private void Awake()
        {
            // RefreshLightByTime writes to this Light, so the component must sit on the same
            // GameObject.
            lightComp = GetComponent<Light>();
        }


        public void BeginSwitch(Action pOnSwitchEnd)
        {
            // A switch already in progress keeps its callback; the new one is dropped.
            if (isSwitching)
            {
                return;
            }

            OnSwitchEnd = pOnSwitchEnd;


            // realtimeSinceStartup keeps the transition running regardless of Time.timeScale;
            // playback resumes from the later of initTime and lastTime, e.g. 12 and 10 start it 2
            // seconds into the transition.
            beginSwitchTime = Time.realtimeSinceStartup;
            switchInitTime = initTime > lastTime ? initTime : lastTime;
            isSwitching = true;
        }



        /// <summary>
        /// 初始化关卡相关状态，lua和C#共用，这里使用 XLua.LuaTable 的定义，[ env.Get<colorType>("x", out x) ]这里性能比较快，这个函数不会经常调用
        /// </summary>
        /// <param name="pParams"></param>
        public void InitStageParams(XLua.LuaTable pParams)
        {
            curColor = pParams.Get<Color>("curColor");
            curRotation = pParams.Get<Vector3>("curRotation");
            curIntensity = pParams.Get<float>("curIntensity");
            initTime = pParams.Get<float>("initTime");
            lastTime = pParams.Get<float>("lastTime");
            switchTime = pParams.Get<float>("switchTime");
            lightOffTime = pParams.Get<float>("lightOffTime");
            // Lua passes the night flag as a number; any value above zero counts as night.
            isNight = pParams.Get<int>("isNight") > 0;

            nextColor = pParams.Get<Color>("nextColor");
            nextRotation = pParams.Get<Vector3>("nextRotation");
            nextIntensity = pParams.Get<float>("nextIntensity");

            if (lightOffTime > 0)
            {
                // Picks 0 or 180 for x, whichever is nearer the current x: 30 gives 0, 150 gives
                // 180, and 90 ties to 180.
                float horizonX = Mathf.Abs(this.curRotation.x - 180f) > Mathf.Abs(this.curRotation.x - 0f) ? 0 : 180;
                horizontalRotation = new Vector3(horizonX, this.curRotation.y, this.curRotation.z);
            }
        }



        public void RefreshLightByTime(float pTime)
        {
            CalcLightParamByTime(pTime, out tempColor, out tempRotation, out tempIntensity);

            lightComp.color = tempColor;
            lightComp.transform.rotation = Quaternion.Euler(tempRotation);
            lightComp.intensity = tempIntensity;
        }


        private void CalcLightParamByTime(float pTime, out Color pColor, out Vector3 pRotation, out float pIntensity)
        {
            // Before lastTime the current stage values hold; after it pTime is measured from the
            // start of the transition.
            if (pTime < lastTime)
            {
                pColor = this.curColor;
                pRotation = this.curRotation;
                pIntensity = this.curIntensity;
                return;
            }
            else
            {
                pTime -= lastTime;

                if (lightOffTime > 0)
                {
                    // 关灯过程[0, curOffTime]
                    if (pTime < lightOffTime)
                    {
                        // Intensity fades to zero over lightOffTime, e.g. lastTime 10 and
                        // lightOffTime 1 give half the current intensity at time 10.5.
                        float lerpOffFactor = pTime / lightOffTime;
                        pColor = this.curColor;
                        pRotation = isNight ? this.curRotation : Vector3.Lerp(this.curRotation, this.horizontalRotation, lerpOffFactor);    // 当是夜晚时，不做变化
                        pIntensity = Mathf.Lerp(this.curIntensity, 0, lerpOffFactor);
                        return;
                    }

                    // 开灯过程
                    {
                        // After the fade the light jumps to the next colour and rotation and ramps
                        // intensity up over switchTime - lightOffTime, so switchTime must exceed
                        // lightOffTime; with switchTime 4 and lightOffTime 1, a pTime of 2 gives
                        // one third of nextIntensity.
                        float lerpOnFactor = (pTime - lightOffTime) / (switchTime - lightOffTime);
                        pColor = this.nextColor;
                        pRotation = this.nextRotation;
                        pIntensity = Mathf.Lerp(0f, this.nextIntensity, lerpOnFactor);
                        return;
                    }
                }
                else
                {
                    // Without a fade everything blends directly; the Lerp calls clamp the ratio,
                    // so times past lastTime + switchTime hold the next values.
                    float lerpRadio = pTime / switchTime;
                    pColor = Color.Lerp(this.curColor, this.nextColor, lerpRadio);
                    pRotation = Vector3.Lerp(this.curRotation, this.nextRotation, lerpRadio);
                    pIntensity = Mathf.Lerp(this.curIntensity, this.nextIntensity, lerpRadio);
                }
            }
        }


        #region life cycle
        private void Update()
        {
            if (!isSwitching)
            {
                return;
            }

            float realPassTime = Time.realtimeSinceStartup - beginSwitchTime;
            // Real elapsed time is added to the starting point, so one real second advances the
            // stage timeline by one second.
            float calcInitTime = switchInitTime + realPassTime;

            // The switch ends once the computed time reaches lastTime + switchTime, at the end
            // values.
            if (calcInitTime >= this.lastTime + switchTime)
            {
                RefreshLightByTime(this.lastTime + switchTime);
                this.SwitchEnd();
                return;
            }

            RefreshLightByTime(calcInitTime);
        }


        private void SwitchEnd()
        {
            // isSwitching is cleared and the callback detached before it runs, so the callback can
            // start a new switch without it being ignored or its new callback wiped.
            this.isSwitching = false;
            if (this.OnSwitchEnd != null)
            {
                Action pOnSwitchEnd = this.OnSwitchEnd;
                this.OnSwitchEnd = null;
                pOnSwitchEnd();
            }
        }

        #endregion

    }
}
