/*
 * Drops the object along its local y axis under constant acceleration and lets it bounce with
 * damping. Run records the start height and initial speed. Update then integrates speed and
 * position each frame, snaps to the floor at startHeight - dropDistance, and reflects the speed
 * until bounceCount bounces are used up, then stops and calls onBounceEnd. GetRunTime predicts the
 * total duration in closed form, using GetTime and the same acceleration.
 */
using UnityEngine;

namespace DALLELIA
{
    //=====================================================
    // 上下弹窗口（按纵向轴弹动）
    // 和单一上下的普通弹窗口不同，它是带力学效果的弹窗口。
    public class BounceEffect : MonoBehaviour
    {
        /// <summary>
        /// Acts as the gravity scale: acceleration is -mass * 10, so the default 10 gives -100
        /// units per second squared.
        /// </summary>
        public float mass = 10f;                // 质量
        public float dropDistance = 10f;        // 最大高度到回落最低值的差值
        public int bounceCount = 2;             // 落到最低点后的反弹次数
        public float bounceDamping = 0.2f;      // 阻尼
        /// <summary>
        /// A positive value throws the object upward first; zero starts it in free fall.
        /// </summary>
        public float initSpeed;                 // 初始速度值

        public bool autoRun;                                // 自动运行
        public bool IsRunning { get; set; }                 // 是否正在运行中
        public float runTime;                               // 运行时间
        public System.Action onBounceEnd = null;            // 弹跳结束的回调

        int currentBounceCount;                 // 当前弹跳的进行次数
        float startHeight = 0f;                 // 起始高度
        float currentSpeed = 0f;                // 当前速度

        void Start()
        {
            if (autoRun)
            {
                Run();
            }
        }

        void Update()
        {
            if (IsRunning == true)
            {
                // Speed is updated before position, so the simulated path depends slightly on
                // frame time.
                currentSpeed += Time.deltaTime * GetAccelerate(); // 初始速度叠加时间计算

                Vector3 tempPos = transform.localPosition;
                tempPos.y += currentSpeed * Time.deltaTime;      // 当前位置的高度叠加当前速度的距离
                transform.localPosition = tempPos;               // 修改物体的位置

                //--------------------------------------------------
                // 如果高度弹到底部，那么高度值为 startHeight - dropDistance
                if (tempPos.y <= (startHeight - dropDistance) && currentSpeed <= 0)
                {
                    // Snaps to the floor. The speed check stops an object that is already moving
                    // up after a bounce from being caught again.
                    tempPos.y = startHeight - dropDistance;
                    transform.localPosition = tempPos;
                    //------------------------------------------
                    // 判断是否超过了弹跳的次数
                    if (currentBounceCount >= bounceCount)
                    {
                        // With bounceCount 2 the first two floor contacts bounce and the third
                        // stops; with 0 the first landing stops.
                        IsRunning = false;
                        if (onBounceEnd != null)
                        {
                            onBounceEnd();
                        }
                        return;
                    }

                    // Reflects and damps the speed: hitting at -50 with damping 0.2 leaves +40.
                    currentSpeed = -currentSpeed * (1 - bounceDamping); // 初始化速度设置（乘全反弹比例减去阻尼比）

                    currentBounceCount += 1;
                }
            }
        }

        protected virtual float GetAccelerate()
        {
            // GetTime and GetRunTime call this too, so an override keeps the predicted time
            // consistent with the motion.
            return -mass * 10f;     // 加速度
        }

        public void Run()
        {
            currentSpeed = initSpeed;        // 初速度
            currentBounceCount = 0;          // 弹跳次数
            startHeight = transform.localPosition.y; // 开始的高度
            IsRunning = true;                // 运行状态设为true；
        }


        /// <summary>
        /// Solves distance = v0*t + a*t*t/2 for t and returns the arrival speed through endSpeed.
        /// It returns float.MaxValue if the distance can never be reached.
        /// </summary>
        float GetTime(float startSpeed, float distance, out float endSpeed)
        {
            endSpeed = 0f;
            float a = GetAccelerate();           // 加速度
            float value = startSpeed * startSpeed + 2 * a * distance;       // 针对距离的计算结果值，判断结果正负

            //--------------------------------------
            // 值小于0时无法到达该距离
            if (value < 0)
            {
                return float.MaxValue;  // 返回最大值
            }

            endSpeed = Mathf.Sqrt(value);           // 平方根
            // Example with v0 0, distance -20 and a -100: value is 4000 and the root is about
            // 63.25. That gives t about -0.63, so the next branch flips the root to -63.25 and t
            // becomes about 0.632.
            float time = (-startSpeed + endSpeed) / a;          // 计算结束时间
            //---------------------------------------
            // 负数结果的情况，结束的速度取负，
            if (time < 0)
            {
                endSpeed = -endSpeed;
                time = (-startSpeed + endSpeed) / a;    // 结束的时间
            }

            return time;
        }

        public float GetRunTime()
        {
            float a = GetAccelerate();
            // First leg: from the start height down to the floor.
            float time = GetTime(initSpeed, -dropDistance, out float endSpeed);

            for (int i = 0; i < bounceCount; i++)
            {
                endSpeed = -endSpeed * (1 - bounceDamping);   // 反弹速度
                // After the reflection endSpeed is positive and a is negative, so this is the
                // positive time to the apex.
                float t = -endSpeed / a;                      // 反弹的时间计算
                time += t;                                    // 反弹到顶点的时间
                // Apex height above the floor; the next call times the fall from rest back down
                // that height.
                float dis = endSpeed * t + 0.5f * a * t * t;  // 反弹的距离（v0t + 1/2 at2）
                float t2 = GetTime(0, -dis, out endSpeed);    // 下落的时间计算
                time += t2;                                   // 下落到底部的时间
            }

            // This is the continuous answer; Update's per-frame steps can end slightly earlier or
            // later.
            return time;
        }
    }
}
