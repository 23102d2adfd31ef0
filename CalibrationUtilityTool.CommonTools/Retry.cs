using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace CalibrationUtilityTool.CommonTools
{
    /// <summary>
    /// Retry is a common task for retry
    /// </summary>
    public static class Retry
    {
        /// <summary>
        /// Do the specified action, retryInterval and retryCount.
        /// </summary>
        /// <returns>The do.</returns>
        /// <param name="action">Action.</param>
        /// <param name="retryInterval">Retry interval.</param>
        /// <param name="retryCount">Retry count.</param>
        public static async Task Do(
            Func<Task> action,
            TimeSpan retryInterval,
            int retryCount = 3)
        {
            await Do<object>(async () =>
            {
                await action();
                return null;
            }, retryInterval, retryCount);
        }

        /// <summary>
        /// Do the specified action, retryInterval and retryCount.
        /// </summary>
        /// <returns>The do.</returns>
        /// <param name="action">Action.</param>
        /// <param name="retryInterval">Retry interval.</param>
        /// <param name="retryCount">Retry count.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static async Task<T> Do<T>(
            Func<Task<T>> action,
            TimeSpan retryInterval,
            int retryCount = 3)
        {
            var exceptions = new List<Exception>();

            int retry = 0;
            while (retry < retryCount)
            {
                try
                {
                    if (retry > 0)
                    {
                        await Task.Delay(retryInterval);
                    }
                    return await action();
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                }
                retry++;
            }

            throw new AggregateException(exceptions);
        }
    }
}
