/*
 * Runs an async delegate to completion on a synchronous caller. The delegate is started on the
 * default thread-pool scheduler, so its awaits do not resume on the caller's synchronization
 * context while the caller blocks.
 */
#region Using Directives

using System;
using System.Threading;
using System.Threading.Tasks;

#endregion

namespace CalibrationUtilityTool.Helpers
{
    public static class AsyncHelper
    {
        private static readonly TaskFactory _taskFactory = new TaskFactory(
            CancellationToken.None,
            TaskCreationOptions.None,
            TaskContinuationOptions.None,
            TaskScheduler.Default);

        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
            => _taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();

        public static void RunSync(Func<Task> func)
            => _taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
    }
}
