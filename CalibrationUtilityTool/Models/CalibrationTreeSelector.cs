/*
 * Looks up sensors, channels, settings, calibration coefficients and scheme image paths in a
 * calibration tree, for either its inputs side or its outputs side. The side is fixed once at
 * construction, and almost every method switches on it. A lookup first finds the sensor by
 * SensorName and then the channel by ChannelName.FullName. Most lookups return null when either
 * one is missing, though a few return a default value or throw. Apart from the tree and the side,
 * nothing is stored between calls, so the methods can be called in any order. A few methods ignore
 * the side and always read the Outputs or PointsInputs branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Scaling;
using Calibration.Calculation;
using Calibration.Calculation.Models;
using Calibration.Configuration.CalibrationTree;
using Calibration.Configuration.CalibrationTree.Base;
using Calibration.Configuration.CalibrationTree.PointsInputsCalibration;

namespace CalibrationUtilityTool.Models
{
    /// <summary>
    /// Answers questions about one side of a CalibrationTree. Both properties are get-only, so an
    /// instance stays bound to one tree and one side. To query the other side, build a second
    /// selector over the same tree.
    /// </summary>
    public class CalibrationTreeSelector
    {
        private CalibrationTree CalibrationTree { get; }
        /// <summary>
        /// Only Inputs and Outputs are handled. Any other value passes the constructor, but then
        /// makes each side-switching method throw ArgumentOutOfRangeException when it is called.
        /// </summary>
        private IOType IoType { get; }

        /// <summary>
        /// Stores both arguments without checking them. A null tree only shows up later, as a
        /// NullReferenceException on the first lookup.
        /// </summary>
        public CalibrationTreeSelector(CalibrationTree calibrationTree, IOType ioType)
        {
            CalibrationTree = calibrationTree;
            IoType = ioType;
        }

        /// <summary>
        /// Returns the Signal of the named channel on the matching sensor. It gives null if the
        /// sensor is missing, the channel is missing, or the channel has no Signal.
        /// </summary>
        public Signal GetSignal(Sensor selectedSensor, string selectedChannel)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    // Sensors are compared by SensorName and the first match wins when names
                    // repeat. A null selectedSensor only fails inside the lambda, so it fails only
                    // when the sensor collection is not empty.
                    var sensor = CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName);
                    return sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Signal;
                }
                case IOType.Outputs:
                {
                    var sensor = CalibrationTree.Outputs.Sensors
                        .FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName);
                    return sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Signal;
                }

                // This branch is reached only for an IoType value other than Inputs or Outputs.
                // The same throw closes every switch in this class.
                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// The channel's Formula value is cast straight to TypeAlgorithm, so the tree's numbering
        /// must match that enum. A missing sensor or channel gives the default value 0.
        /// </summary>
        public TypeAlgorithm GetTypeAlgorithm(Sensor selectedSensor, string selectedChannel)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    var sensor = CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName);
                    return (TypeAlgorithm)(sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.CalibrationAlgorithm.Formula ?? 0);
                }
                case IOType.Outputs:
                {
                    var sensor = CalibrationTree.Outputs.Sensors
                        .FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName);
                    return (TypeAlgorithm)(sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.CalibrationAlgorithm.Formula ?? 0);

                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Ignores any selection and reads the first sensor, then its first channel, then that
        /// channel's first calibration coefficient. It returns the coefficient's AccessRule.Type.
        /// If any of those three levels is empty, the result is null.
        /// </summary>
        public string GetCalibrationServiceType()
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    var sensor = CalibrationTree.Inputs.Sensors.FirstOrDefault();
                    if (sensor == null) return null;

                    var channel = sensor.Channels.FirstOrDefault();
                    if (channel == null) return null;

                    // Only the first coefficient is read, so the types of any later coefficients
                    // have no effect on the result.
                    return channel.CalibrationAlgorithm.CalibrationCoefficients.FirstOrDefault()?.AccessRule.Type;
                }
                case IOType.Outputs:
                {
                    var sensor = CalibrationTree.Outputs.Sensors.FirstOrDefault();
                    if (sensor == null) return null;

                    var channel = sensor.Channels.FirstOrDefault();
                    if (channel == null) return null;

                    return channel.CalibrationAlgorithm.CalibrationCoefficients.FirstOrDefault()?.AccessRule.Type;
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Turns each calibration coefficient of the selected channel into a CheckPoint that
        /// carries its XValue and YValue, keeping their order. A missing sensor or channel gives
        /// null. A channel with no coefficients gives an empty list, so callers can tell the two
        /// cases apart.
        /// </summary>
        public List<CheckPoint> GetCheckPoints(Sensor selectedSensor, string selectedChannel)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    var sensor = CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName);
                    if (sensor == null) return null;

                    var channel = sensor.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel);
                    if (channel == null) return null;

                    // For example, two coefficients (0, 4) and (100, 20) give two check points
                    // with X=0, Y=4 and X=100, Y=20. The new CheckPoint objects hold only the
                    // numbers, not the coefficients themselves.
                    return channel.CalibrationAlgorithm.CalibrationCoefficients
                        .ToList()
                        .Select(cc => new CheckPoint {X = cc.XValue, Y = cc.YValue})
                        .ToList();
                }
                case IOType.Outputs:
                {
                    var sensor =
                        CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor=> sensor.SensorName == selectedSensor.SensorName);
                    if (sensor == null) return null;

                    var channel = sensor.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel);
                    if (channel == null) return null;

                    return channel.CalibrationAlgorithm.CalibrationCoefficients
                        .ToList()
                        .Select(cc => new CheckPoint { X = cc.XValue, Y = cc.YValue })
                        .ToList();
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Returns the channel's CalibrationCoefficients list exactly as the tree exposes it, not a
        /// projection. It returns null when the sensor or the channel is not found.
        /// </summary>
        public List<CalibrationCoefficient> GetCalibrationCoefficients(Sensor selectedSensor, string selectedChannel)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    var sensor = CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName);
                    if (sensor == null) return null;

                    var channel = sensor.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel);
                    return channel?.CalibrationAlgorithm.CalibrationCoefficients;
                }
                case IOType.Outputs:
                {
                    var sensor =
                        CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor=> sensor.SensorName == selectedSensor.SensorName);
                    if (sensor == null) return null;

                    var channel = sensor.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel);
                    return channel?.CalibrationAlgorithm.CalibrationCoefficients;
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Returns the selected channel's settings whose Communication is set. A missing sensor, a
        /// missing channel or a null Settings list gives null. A channel whose settings all lack
        /// Communication gives an empty list.
        /// </summary>
        public List<ChannelSetting> GetChannelSettings(Sensor selectedSensor, string selectedChannel)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    var sensor = CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName);
                    var settings = sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Settings;
                    if (settings == null) return null;

                    // The first lookup only checks that the channel and its Settings exist. The
                    // returned list comes from this second lookup of the same sensor by the same
                    // name.
                    var mainSensor = CalibrationTree.Inputs.Sensors.FirstOrDefault(s => s.SensorName == selectedSensor.SensorName);
                    if (mainSensor == null) return null;

                    // Find channel settings by communication
                    return mainSensor.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)
                            ?.Settings.FindAll(setting => setting.Communication != null);
                }
                case IOType.Outputs:
                {
                    var sensor =
                        CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor=> sensor.SensorName == selectedSensor.SensorName);
                    var settings = sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Settings;
                    if (settings == null) return null;

                    var mainSensor = CalibrationTree.Outputs.Sensors.FirstOrDefault(s => s.SensorName == selectedSensor.SensorName);
                    if (mainSensor == null) return null;

                    // Find channel settings by communication
                    return mainSensor.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)
                        ?.Settings.FindAll(setting => setting.Communication != null);
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Adds up the Value of each setting whose exact runtime type is SensorTimeout, then adds
        /// CalibrationTree.MainTimeout.Value. For example, a main timeout of 5000 and two
        /// SensorTimeout values of 1000 and 500 give 6500. A null or empty list gives the main
        /// timeout alone.
        /// </summary>
        public int GetTimeout(List<ChannelSetting> channelSettings)
        {
            var sensorTimeout = 0;

            // The exact-type test leaves out subclasses of SensorTimeout. Each Value goes through
            // Convert.ToInt32, so a value it cannot convert throws here, and a large sum can
            // overflow int.
            if (channelSettings != null && channelSettings.Any())
                sensorTimeout = channelSettings.FindAll(setting =>
                                    setting.GetType() == typeof(SensorTimeout))
                                .Select(setting => Convert.ToInt32(setting.Value)).Sum();

            return CalibrationTree.MainTimeout.Value + sensorTimeout;
        }
        /// <summary>
        /// Always searches the Outputs branch, whatever IoType is. It returns the first setting
        /// whose exact type is SignalSetting, or null if there is no sensor, no channel, no
        /// Settings list, or no such setting.
        /// </summary>
        public SignalSetting GetSignalSetting(Sensor selectedSensor, string selectedChannel)
        {
            var sensor =
                CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor=> sensor.SensorName == selectedSensor.SensorName);
            var settings = sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Settings;
            if (settings == null) return null;

            var mainSensor = CalibrationTree.Outputs.Sensors.FirstOrDefault(s => s.SensorName == selectedSensor.SensorName);
            if (mainSensor == null) return null;

            return mainSensor.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)
                ?.Settings.FirstOrDefault(setting => setting.GetType() == typeof(SignalSetting)) as SignalSetting;
        }
        /// <summary>
        /// Also reads only the Outputs branch. It keeps settings that have a Communication and
        /// whose exact type is not SignalSetting, so a subclass of SignalSetting still passes the
        /// filter. A missing sensor, channel or Settings list gives null.
        /// </summary>
        public List<ChannelSetting> GetChannelSettingsToInitializeForOutputs(Sensor selectedSensor, string selectedChannel)
        {
            var sensor =
                CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor=> sensor.SensorName == selectedSensor.SensorName);
            var settings = sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Settings;
            if (settings == null) return null;

            var mainSensor = CalibrationTree.Outputs.Sensors.FirstOrDefault(s => s.SensorName == selectedSensor.SensorName);
            if (mainSensor == null) return null;

            // Find settings instances by communication but without SignalSettings
            return mainSensor.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Settings
                .FindAll(setting => setting.GetType() != typeof(SignalSetting) && setting.Communication != null);
        }
        /// <summary>
        /// Returns the Channel object itself, so the caller can read any of its parts directly. It
        /// gives null when the sensor or the channel name is not found.
        /// </summary>
        public Channel GetCurrentChannel(Sensor selectedSensor, string selectedChannel)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    var sensor = CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName);
                    return sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel);
                }
                case IOType.Outputs:
                {
                    var sensor =
                        CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor=> sensor.SensorName == selectedSensor.SensorName);
                    return sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel);
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Chooses the sensor's reference-signal scheme when selectedCalibrationCase equals the
        /// localized Resources.ReferenceSignalCase text. Any other value, null included, chooses
        /// the measuring-signal scheme. The chosen path is used only if the file exists under
        /// Config.Default.ImageTempPath. Otherwise the result is the fixed stub image resource
        /// path.
        /// </summary>
        public string GetCalibrationImagePath(Sensor selectedSensor, string selectedCalibrationCase)
        {
            CalibrationSchemes calibrationSchemes;
            string path;

            switch (IoType)
            {
                case IOType.Inputs:
                {
                    calibrationSchemes = 
                        CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName)
                            ?.CalibrationSchemes;

                    // The comparison is against the localized resource string. Callers must
                    // therefore pass the same text as the resources in use, not a fixed literal.
                    path = selectedCalibrationCase == Resources.ReferenceSignalCase ? 
                        calibrationSchemes?.ReferenceSignalSchemePath : 
                        calibrationSchemes?.MeasuringSignalSchemePath;
                    break;
                }
                case IOType.Outputs:
                {
                    calibrationSchemes = 
                        CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName)
                            ?.CalibrationSchemes;

                    path = selectedCalibrationCase == Resources.ReferenceSignalCase ? 
                        calibrationSchemes?.ReferenceSignalSchemePath : 
                        calibrationSchemes?.MeasuringSignalSchemePath;
                    break;
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }

            // Path.Combine returns the second part unchanged when it is rooted, so a scheme path
            // stored as an absolute path is checked and returned as it is. For example, a temp
            // folder "Temp" and a path "scheme.svg" give "Temp/scheme.svg", using the platform's
            // separator.
            if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(System.IO.Path.Combine(Config.Default.ImageTempPath, path)))
                return System.IO.Path.Combine(Config.Default.ImageTempPath, path);

            // Returned when the sensor is missing, the scheme path is null or empty, or the file
            // does not exist, so callers always get a path they can show.
            return @"/CalibrationUtilityTool;component/Resources/stub.svg";
        }
        /// <summary>
        /// Unlike the overload above, this one neither checks that the file exists nor falls back
        /// to the stub. Path.Combine throws ArgumentNullException when selectedPoint.Image is null.
        /// </summary>
        public string GetCalibrationImagePath(SensorPoint selectedPoint)
        {
            return System.IO.Path.Combine(Config.Default.ImageTempPath, selectedPoint.Image);
        }

        /// <summary>
        /// Reads the PointsInputs branch whatever IoType is, matching equipment Name against the
        /// point's Sensor value. First throws InvalidOperationException when nothing matches,
        /// instead of returning null.
        /// </summary>
        public SensorEquipment GetSensorEquipmentByPoint(SensorPoint currentPoint)
        {
            return CalibrationTree.PointsInputs.Sensors.First(x => x.Name == currentPoint.Sensor);
        }

        /// <summary>
        /// Expands the localized Resources.AllChannels text into the full names of all the sensor's
        /// channels, in tree order. A missing sensor gives null in that case.
        /// </summary>
        public List<string> GetChannelsList(Sensor selectedSensor, string selectedChannel)
        {
            // Any other channel text, including null, comes back as a one-item list without being
            // checked against the tree, so a name that is not in the tree still passes through.
            if (selectedChannel != Resources.AllChannels) return new List<string> {selectedChannel};

            switch (IoType)
            {
                case IOType.Inputs:
                {
                    var sensor = CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName);
                    return sensor?.Channels.Select(channel => channel.ChannelName.FullName).ToList();
                }
                case IOType.Outputs:
                {
                    var sensor =
                        CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor=> sensor.SensorName == selectedSensor.SensorName);
                    return sensor?.Channels.Select(channel => channel.ChannelName.FullName).ToList();
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Returns the selected channel's settings whose BackupValue is not null. A missing sensor,
        /// channel or Settings list gives null, and a channel with no backed-up settings gives an
        /// empty list.
        /// </summary>
        public List<ChannelSetting> GetBackupedChannelSettings(Sensor selectedSensor, string selectedChannel)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    var sensor = CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName);
                    var settings = sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Settings;
                    if (settings == null) return null;

                    var mainSensor = CalibrationTree.Inputs.Sensors.FirstOrDefault(s => s.SensorName == selectedSensor.SensorName);
                    if (mainSensor == null) return null;

                    // Find channel settings by backup value
                    return mainSensor.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)
                        ?.Settings.FindAll(setting => setting.BackupValue != null);
                }
                case IOType.Outputs:
                {
                    var sensor =
                        CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor=> sensor.SensorName == selectedSensor.SensorName);
                    var settings = sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Settings;
                    if (settings == null) return null;

                    var mainSensor = CalibrationTree.Outputs.Sensors.FirstOrDefault(s => s.SensorName == selectedSensor.SensorName);
                    if (mainSensor == null) return null;

                    // Find channel settings by backup value
                    return mainSensor.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)
                        ?.Settings.FindAll(setting => setting.BackupValue != null);
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Filters the channel's calibration coefficients down to those with a non-null
        /// BackupValue. A missing sensor or channel gives null.
        /// </summary>
        public List<CalibrationCoefficient> GetBackupedCalibrationCoefficients(Sensor selectedSensor, string selectedChannel)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    var sensor = CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName);
                    if (sensor == null) return null;

                    var channel = sensor.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel);
                    return channel?.CalibrationAlgorithm.CalibrationCoefficients.FindAll(coeff => coeff.BackupValue != null);
                }
                case IOType.Outputs:
                {
                    var sensor =
                        CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor=> sensor.SensorName == selectedSensor.SensorName);
                    if (sensor == null) return null;

                    var channel = sensor.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel);
                    return channel?.CalibrationAlgorithm.CalibrationCoefficients.FindAll(coeff => coeff.BackupValue != null);
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Picks a scaling type in a fixed order. Resistance wins first, when the channel's Formula
        /// equals the integer value of TypeAlgorithm.Resistance. Otherwise LinearCharacteristic
        /// applies when the channel has both an AinH and an AinL setting. Otherwise the result is
        /// None.
        /// </summary>
        public ScalingType GetScalingType(Sensor selectedSensor, string selectedChannel)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    var sensor = CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName);

                    // When the sensor or channel is missing, the left side is null, so the
                    // comparison is false and control falls through to the settings check. A
                    // channel whose formula is Resistance gives Resistance even when it also has
                    // AinH and AinL.
                    if (sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.CalibrationAlgorithm.Formula ==
                        (int)TypeAlgorithm.Resistance)
                        return ScalingType.Resistance;

                    var channelSettings = CalibrationTree.Inputs.Sensors.FirstOrDefault(s => s.SensorName == selectedSensor.SensorName)
                            ?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Settings;

                    // The "== true" turns a null Settings list into false, so a missing channel
                    // gives None. The exact-type tests ignore subclasses of AinH or AinL.
                    if (channelSettings?.Any(setting => setting.GetType() == typeof(AinH)) == true &&
                        channelSettings.Any(setting => setting.GetType() == typeof(AinL)))
                        return ScalingType.LinearCharacteristic;

                    return ScalingType.None;
                }
                case IOType.Outputs:
                {
                    var sensor =
                        CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor=> sensor.SensorName == selectedSensor.SensorName);

                    if (sensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.CalibrationAlgorithm.Formula ==
                        (int)TypeAlgorithm.Resistance)
                        return ScalingType.Resistance;

                    var channelSettings = CalibrationTree.Outputs.Sensors.FirstOrDefault(s => s.SensorName == selectedSensor.SensorName)
                        ?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Settings;

                    if (channelSettings?.Any(setting => setting.GetType() == typeof(AinH)) == true &&
                        channelSettings.Any(setting => setting.GetType() == typeof(AinL)))
                        return ScalingType.LinearCharacteristic;

                    return ScalingType.None;
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Returns the sensor's MaxLimit as an object, boxed when it is a value type. It gives null
        /// when no sensor matches, so callers must test for null before converting it.
        /// </summary>
        public object GetSensorMaxLimit(Sensor selectedSensor)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    return CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName)?.MaxLimit;
                }
                case IOType.Outputs:
                {
                    return CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName)?.MaxLimit;
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Returns LowLimit, the counterpart of GetSensorMaxLimit, with the same null result when
        /// no sensor matches.
        /// </summary>
        public object GetSensorMinLimit(Sensor selectedSensor)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    return CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName)?.LowLimit;
                }
                case IOType.Outputs:
                {
                    return CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName)?.LowLimit;
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Returns the DefaultValue of the first setting whose exact type is AinH. It gives null if
        /// there is no sensor, no channel, no Settings list, or no such setting. GetScalingType
        /// checks for the presence of this same setting type.
        /// </summary>
        public object GetAinH(Sensor selectedSensor, string selectedChannel)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    var channelSettings = CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName)
                        ?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Settings;

                    return (channelSettings?.FirstOrDefault(setting => setting.GetType() == typeof(AinH)) as AinH)?.DefaultValue;
                }
                case IOType.Outputs:
                {
                    var channelSettings = CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName)
                        ?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Settings;

                    return (channelSettings?.FirstOrDefault(setting => setting.GetType() == typeof(AinH)) as AinH)?.DefaultValue;
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Mirrors GetAinH for the first setting whose exact type is AinL, with the same null
        /// cases.
        /// </summary>
        public object GetAinL(Sensor selectedSensor, string selectedChannel)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    var channelSettings = CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName)
                        ?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Settings;

                    return (channelSettings?.FirstOrDefault(setting => setting.GetType() == typeof(AinL)) as AinL)?.DefaultValue;
                }
                case IOType.Outputs:
                {
                    var channelSettings = CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName)
                        ?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == selectedChannel)?.Settings;

                    return (channelSettings?.FirstOrDefault(setting => setting.GetType() == typeof(AinL)) as AinL)?.DefaultValue;
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
        /// <summary>
        /// Returns the sensor's Accuracy, using 3 when the sensor is missing, Accuracy is null, or
        /// Accuracy is zero. For example, an Accuracy of 2 gives 2, and both null and 0 give 3.
        /// Negative values pass through unchanged.
        /// </summary>
        public int GetAccuracy(Sensor selectedSensor)
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    var accuracy = 0;
                    var accuracyOpt = CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName)?.Accuracy;
                    if (accuracyOpt != null) accuracy = accuracyOpt.Value;

                    return accuracy != 0 ? accuracy : 3;
                }
                case IOType.Outputs:
                {
                    var accuracy = 0;
                    var accuracyOpt = CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor => sensor.SensorName == selectedSensor.SensorName)?.Accuracy;
                    if (accuracyOpt != null) accuracy = accuracyOpt.Value;

                    return accuracy != 0 ? accuracy : 3;
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }

        /// <summary>
        /// Returns the sensor collection of the chosen side as the tree holds it, with no filtering
        /// or copying done here. The Sensor objects in it can be passed back into the other methods
        /// of this class.
        /// </summary>
        public IEnumerable<Sensor> GetSensors()
        {
            switch (IoType)
            {
                case IOType.Inputs:
                {
                    return CalibrationTree.Inputs.Sensors;
                }
                case IOType.Outputs:
                {
                    return CalibrationTree.Outputs.Sensors;
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
    }
}
