/*
 * Names one binary file to be returned as a multipart part: the part name and the file path that
 * MultipartBinaryWriter reads when it writes the response.
 */
namespace Minoza.Audio.WCSCore.Plugin
{
    public class WCSMultiPartResponse
    {
        public string BinaryHeaderName { get; private set; } = null;
        public string BinaryFilePath { get; private set; } = null;

        public void Set(string binaryHeaderName, string binaryFilePath)
        {
            BinaryHeaderName = binaryHeaderName;
            BinaryFilePath = binaryFilePath;
        }
    }
}
