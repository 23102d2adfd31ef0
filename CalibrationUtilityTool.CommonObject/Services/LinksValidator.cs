/*
 * Checks that a calibration tree can be read in full by touching every property along its branches
 * and treating any exception from those reads as an invalid tree. The values read are discarded;
 * only whether a read throws matters. Inputs, Outputs and PointsInputs may each be absent, but
 * once present their names, sensors and channel names must all be readable.
 */
using System;
using System.Linq;
using Calibration.Configuration.CalibrationTree;

namespace CalibrationUtilityTool.CommonObject.Services
{
    public static class LinksValidator
    {
        /// <summary>
        /// Метод проверяет структуру дерева калибровки на наличие строковых значений в дочерних узлов
        /// </summary>
        /// <param name="calibrationTree">Дерево калибровки</param>
        /// <returns>Является ли структура дерева калибровки корректной</returns>
        public static bool IsValid(CalibrationTree calibrationTree)
        {
            try
            {
                // A null tree or a null DeviceName throws here and so yields false, as does any
                // getter that throws.
                _ = calibrationTree.DeviceName.ParameterValue;
                if (calibrationTree.Inputs != null)
                {
                    _ = calibrationTree.Inputs.Name;
                    // The loop body is empty because enumerating the query is the check itself: it
                    // reads every sensor's FullName and Unit and every channel's
                    // ChannelName.FullName. A sensor with no channels still has its name and unit
                    // read; null Sensors or Channels throws and gives false.
                    foreach (var sensor in from sensor in calibrationTree.Inputs.Sensors
                                           let fullName = sensor.FullName
                                           let unit = sensor.Unit
                                           from channelName in sensor.Channels.Select(channel => channel.ChannelName.FullName)
                                           select sensor)
                    {
                    }
                }
                if (calibrationTree.Outputs != null)
                {
                    _ = calibrationTree.Outputs.Name;
                    foreach (var sensor in from sensor in calibrationTree.Outputs.Sensors
                                           let fullName = sensor.FullName
                                           let unit = sensor.Unit
                                           from channelName in sensor.Channels.Select(channel => channel.ChannelName.FullName)
                                           select sensor)
                    {
                    }
                }
                if (calibrationTree.PointsInputs != null)
                {
                    _ = calibrationTree.PointsInputs.Channel.ChannelName;
                    // Unlike Inputs and Outputs, a null sensor list here is allowed and skipped.
                    if (calibrationTree.PointsInputs.Sensors != null)
                    {
                        foreach (var sensor in calibrationTree.PointsInputs.Sensors)
                        {
                            _ = sensor.EquipmentValue;
                            _ = sensor.FullNameEquipmentValue;
                            _ = sensor.FullNameValue;
                            _ = sensor.UnitValue;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, whatever its type, means the tree is not valid; it is not
                // rethrown.
                return false;
            }
            return true;
        }
    }
}
