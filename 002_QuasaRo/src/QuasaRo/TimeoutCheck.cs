/*
 * Counts calls to IsTimeout while a transfer is checked. After timeoutTick calls, it reports a
 * timeout if fewer than timeoutBytes were added in that span, then starts over.
 */
namespace QuasaRo
{
    public class TimeoutCheck
    {
        // 超时检测 次数
        private int timeoutRangeTick = 0;

        // 超时检测 比对的字节
        private long timeoutRangeBytes = 0;

        // 超时是次数 即 “checkTimeoutTick * 2 = n”s内没有任何进度及超时.
        private int timeoutTick = 5000;

        // 超时的字节数. 只有小于该值时才算超时.
        private long timeoutBytes = 1024;

        // 检测中
        private bool isChecking = false;

        public TimeoutCheck()
        {
            this.ResetTimeout();
        }

        public void Checking()
        {
            this.ResetTimeout();
            this.isChecking = true;
        }

        public void AddBytes(long addBytes)
        {
            this.timeoutRangeBytes += addBytes;
        }

        public void ResetTimeout()
        {
            this.timeoutRangeTick = 0;
            this.timeoutRangeBytes = 0;

            this.isChecking = false;
        }

        public bool IsTimeout()
        {
            if (isChecking == false)
            {
                return false;
            }

            // With the defaults, the 5000th call decides, and under 1024 bytes in that span means
            // a timeout. It counts calls, not time, so the span's length depends on how often the
            // owner updates.
            this.timeoutRangeTick++;

            if (this.timeoutRangeTick < this.timeoutTick)
            {
                return false;
            }

            bool isTimeout = this.timeoutRangeBytes < this.timeoutBytes;

            // ResetTimeout also clears isChecking, so after this check later calls return false
            // until Checking is called again.
            this.ResetTimeout();

            return isTimeout;
        }
    }
}
