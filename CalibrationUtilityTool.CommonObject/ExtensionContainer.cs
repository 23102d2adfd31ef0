/*
 * Converts container IDs between four-hex-digit text and an integer. The two methods are a matched
 * pair: ContainerIdToString output such as "00A1" parses back to 161 through ContainerIdToInt.
 */
using Calibration.Configuration.TreeNodes;
using CalibrationUtilityTool.CommonObject.ConfigurationClasses;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonTools;
using CalibrationUtilityTool.Config.Logging;

namespace CalibrationUtilityTool.CommonObject
{
    /// <summary>
    /// Расширяет методы контейнера
    /// </summary>
    public static class ExtensionContainer
    {
        /// <summary>
        /// Рассчитывает ID контейнера из 4-ех символов
        /// </summary>
        /// <param name="id">4-ый код контейнера</param>
        public static int ContainerIdToInt(string id)
        {
            int result;
            // Parses as hexadecimal with no "0x" prefix; null, empty or non-hex input falls
            // through to 0.
            if (int.TryParse(id, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return 0;
        }

        public static string ContainerIdToString(int id)
        {
            // X4 pads to at least four digits: 161 gives "00A1", while 74565 gives "12345".
            return $"{id:X4}";
        }
    }
}
