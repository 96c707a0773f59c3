/*
 * Picks the SoundFileOperator subclass for an output format from the format's table FileFormat,
 * and passes the format and the starting byte count to its constructor.
 */
using DSS.FileOperationLib.Log;
using OptionManagement;
using System;
using System.Reflection;

namespace CoreAudioLib.Utility
{
    public static class SoundFileOperatorCreator
    {
        public static SoundFileOperator CreateOperator(AudioFormat destFormat, long writedBytes)
        {
            // AudioFormat -> FileFormat
            var fileFormat = SoundTypeConverter.ConvertAudioFormatToFileFormat(destFormat);

            SoundFileOperator ret = null;
            // StandardMode and SaveSpaceMode share one operator; any other FileFormat value is
            // logged and raised as IndexOutOfRangeException. A format with no table row fails
            // earlier, inside the converter.
            switch (fileFormat)
            {
                case FileFormat.StandardMode: // DORVETRO and DORVETRO_Quallity
                case FileFormat.SaveSpaceMode:
                    ret = new DSSFileOperator(destFormat, writedBytes);
                    break;
                case FileFormat.NativeMode:
                    ret = new WaveFileOprator(destFormat, writedBytes);
                    break;
                case FileFormat.Wma:
                    ret = new WMAFileOperator(destFormat, writedBytes);
                    break;
                default:
                    Logging.Error(MethodBase.GetCurrentMethod(), string.Format("Target is not support.AudioFormat:[{0}]", destFormat));
                    throw new IndexOutOfRangeException(string.Format("Target is not support.AudioFormat:[{0}]", destFormat));
            }

            return ret;
        }
    }
}
