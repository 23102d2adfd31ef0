using CommandLine;

namespace CalibrationUtilityTool.Common
{
    /// <summary>
    /// Параметры командной строки: --embedded (запуск из программы-хоста), --password (пароль прибора)
    /// </summary>
    public class CommandLineOptions
    {
        [Option("embedded")]
        public bool IsEmbedded { get; set; }

        [Option("password")]
        public string Password { get; set; }
    }
}
