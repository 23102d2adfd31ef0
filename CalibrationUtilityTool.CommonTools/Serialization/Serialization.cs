using System.Runtime.Serialization.Json;
using System;
using System.Text;
using System.IO;

namespace CalibrationUtilityTool.CommonTools.Serialization
{
    /// <summary>
    /// Serialization class JSON DataContractJsonSerializer
    /// </summary>
    public static class Serialization
    {
        /// <summary>
        /// Serializes the json.
        /// </summary>
        /// <returns>The json.</returns>
        /// <param name="obj">Object.</param>
        /// <param name="knownTypes">Known types.</param>
        public static string SerializeJson(
            object obj,
            Type[] knownTypes)
        {
            using (var mso = new MemoryStream())
            {
                var serializer = new DataContractJsonSerializer(obj.GetType(), knownTypes);
                serializer.WriteObject(mso, obj);
                mso.Position = 0;
                using (var sr = new StreamReader(mso))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Deserializes the json.
        /// </summary>
        /// <returns>The json.</returns>
        /// <param name="json">Json.</param>
        /// <param name="type">Type.</param>
        /// <param name="knownTypes">Known types.</param>
        public static object DeserializeJson(
            string json,
            Type type,
            Type[] knownTypes)
        {
            using (var msi = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                var serializer = new DataContractJsonSerializer(type, knownTypes);
                return serializer.ReadObject(msi);
            }
        }
    }
}
