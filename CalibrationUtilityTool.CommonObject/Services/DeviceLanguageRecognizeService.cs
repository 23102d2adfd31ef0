/*
 * Picks the interface language from the device name: any letter in the Cyrillic character class
 * gives "ru", anything else gives "en" (for example "Прибор" gives "ru", "Device" gives "en"); a
 * null name makes Regex.IsMatch throw.
 */
using System.Text.RegularExpressions;
using CalibrationUtilityTool.CommonObject.ConfigurationClasses;

namespace CalibrationUtilityTool.CommonObject.Services
{
    public class DeviceLanguageRecognizeService
    {
        public string GetDeviceLanguage(DeviceMetaData dataFromDevice)
        {
            if (!Regex.IsMatch(dataFromDevice.Name, @"[а-яА-ЯеЁ]"))
            {
                return "en";
            }
            return "ru";
        }
    }
}
