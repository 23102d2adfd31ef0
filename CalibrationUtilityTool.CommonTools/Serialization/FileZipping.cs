using System.IO;
using System.IO.Compression;
using System.Text;

namespace CalibrationUtilityTool.CommonTools.Serialization
{
    /// <summary>
    /// File zipping class will zip a string and also return result after unzipping
    /// </summary>
    public static class FileZipping
    {
        /// <summary>
        /// Unzip the specified bytes.
        /// </summary>
        /// <returns>The unzip.</returns>
        /// <param name="bytes">Bytes.</param>
        public static string Unzip(byte[] bytes)
        {
            using (var msi = new MemoryStream(bytes))
            using (var mso = new MemoryStream())
            {
                using (var gs = new GZipStream(msi, CompressionMode.Decompress))
                {
                    gs.CopyTo(mso);
                    mso.Position = 0;
                    return new StreamReader(mso).ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Zip the specified str.
        /// </summary>
        /// <returns>The zip.</returns>
        /// <param name="str">String..</param>
        public static byte[] Zip(string str)
        {
            using (var msi = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            using (var mso = new MemoryStream())
            {
                using (var gs = new GZipStream(mso, CompressionMode.Compress))
                {
                    msi.CopyTo(gs);
                }
                return mso.ToArray();
            }
        }
    }
}
