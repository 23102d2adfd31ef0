using System.Threading.Tasks;

namespace CalibrationUtilityTool.CommonTools
{
    public static class TaskExtension
    {
        /// <summary>
        /// Do not wait, instead continue current execution.
        /// </summary>
        public static async void Await(this Task task) => await task;
    }
}
