/*
 * Converts a file format and its quality detail to and from one comma-separated text of six
 * integers: file format, quality, channels, samples per second, bits per second and bits per
 * sample, in that order. GetString writes fields in the order GetValue reads them, so its output
 * parses back to the same values.
 */
using System;
using DSS.DssFormat;

namespace DSS.UtilityLib
{
    /// <summary>
    /// 録音クオリティの定義の文字列
    /// </summary>
    public class AudioFormatString
    {
        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="fileFormat">File format.</param>
        /// <param name="qualityDetail">Quality detail.</param>
        public static void GetValue( string value,
                                     out DssFileFormat fileFormat,
                                     out DssQualityDetail qualityDetail
                                   )
        {
            // Both outputs start at format 0 and a new detail. With fewer than six fields these
            // defaults are returned, and fields after the sixth are ignored.
            String[] values = value.Split( new char[] { ',' } );
            fileFormat = (DssFileFormat)0;
            qualityDetail = new DssQualityDetail();

            if ( values.Length < 6 )
            {
                return;
            }
            try
            {
                // Parsing stops at the first non-numeric field and keeps what was already
                // assigned. For example, "1,2,x,4,5,6" keeps format 1 and quality 2, and the
                // remaining fields keep their new-detail values.
                fileFormat = (DssFileFormat)Convert.ToInt32( values[0] );
                qualityDetail.Quality = (DssQuality)Convert.ToInt32( values[1] );
                qualityDetail.Channels = Convert.ToInt32( values[2] );
                qualityDetail.SamplesPerSec = Convert.ToInt32( values[3] );
                qualityDetail.BitsPerSec = Convert.ToInt32( values[4] );
                qualityDetail.BitsPerSample = Convert.ToInt32( values[5] );
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <returns>The string.</returns>
        /// <param name="fileFormat">File format.</param>
        /// <param name="detail">Detail.</param>
        public static string GetString( DssFileFormat fileFormat,
                                        DssQualityDetail detail
                                      )
        {
            // Every field is cast to int, so enum values are written as numbers, the form GetValue
            // converts back.
            return String.Format( "{0},{1},{2},{3},{4},{5}",
                                  (int)fileFormat,
                                  (int)detail.Quality,
                                  (int)detail.Channels,
                                  (int)detail.SamplesPerSec,
                                  (int)detail.BitsPerSec,
                                  (int)detail.BitsPerSample
                                );
        }
    }
}
