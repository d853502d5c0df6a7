/*
 * Wraps Thread.Sleep so that short waits run while the Windows system timer resolution is raised
 * to 1 ms through winmm. This makes millisecond-scale delays closer to the requested length.
 */
using System.Runtime.InteropServices;
using System.Threading;

namespace workStation2.CommonMethod
{
    /// <summary>
    /// 全局高分辨率计时器，解决几十毫秒级别的通讯误差漂移问题
    /// </summary>
    public class FuncTimer
    {
        public static class TimerHelper
        {
            // 调用操作系统底层的时间推进接口，请求操作系统提供动作切片到 1 毫秒
            [DllImport("winmm.dll", EntryPoint = "timeBeginPeriod")]
            static extern uint timeBeginPeriod(uint uPeriod);
            // 释放时间切片较小标志给系统
            [DllImport("winmm.dll", EntryPoint = "timeEndPeriod")]
            static extern uint timeEndPeriod(uint uPeriod);

            public static void StartHighResolution() { timeBeginPeriod(1); }
            public static void StopHighResolution() { timeEndPeriod(1); }

            public static void SleepTime(int ms)
            {
                // Only sleeps of 1 to 16 ms raise the resolution, and each call is paired with its
                // release. Other values sleep at the default granularity. A value of 0 just yields
                // the rest of the time slice.
                if (ms > 0 && ms <= 16)
                {
                    StartHighResolution();
                    Thread.Sleep(ms);
                    StopHighResolution();
                }
                else
                {
                    Thread.Sleep(ms);
                }
            }
        }
    }
}
