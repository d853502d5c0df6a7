/*
 * Adds extension methods that run a delegate on the thread that owns a control. InvokeAsync
 * returns a Task so callers can await the UI work and see its exception. InvokeIfNotNull is a
 * blocking call that does nothing when the control is gone.
 */
using System.Windows.Forms;
using System.Threading.Tasks;

namespace workStation2.CommonMethod
{
    /// <summary>
    /// 控件跨线程调用的扩展方法
    /// </summary>
    public static class FuncControls
    {
        /// <summary>
        /// 对指定控件执行通用、安全的跨线程操作 (支持 await)
        /// </summary>
        public static async Task InvokeAsync(this Control control, System.Action action)
        {
            // A null control or a null action returns a completed task, and the action is not run.
            if (control == null || action == null) return;

            if (control.InvokeRequired)
            {
                var tcs = new TaskCompletionSource<bool>();
                // 用TaskCompletionSource将回调委托转为 Task（异步任务），配合 await 使用.
                control.Invoke(new System.Action(() =>
                {
                    try
                    {
                        action();
                        tcs.SetResult(true);
                    }
                    catch (System.Exception ex)
                    {
                        tcs.SetException(ex);
                    }
                }));
                await tcs.Task;
            }
            else
            {
                // On the owning thread the action runs directly, and any exception it throws
                // propagates to the caller.
                action();
            }
        }
        /// <summary>
        /// 安全调用控件的方法（自动处理跨线程和Null）
        /// </summary>
        public static void InvokeIfNotNull(this Control control, System.Action action)
        {
            // Controls that are disposed or being disposed are skipped silently, so a late
            // callback after a form closes does nothing.
            if (control != null && !control.IsDisposed && !control.Disposing)
            {
                if (control.InvokeRequired)
                    control.Invoke(action);
                else
                    action();
            }
        }
    }
}
