/*
 * A combo box that lists audio formats as localized display strings and converts between those
 * strings and AudioFormat values. One static table, built on first use and shared by every
 * instance, maps each display string to its format. Initialize fills the list from the formats a
 * caller passes in. The AudioFormat property looks up the selected string in the same table to get
 * the format, or finds a format's string to select it, so both directions rely on each string and
 * each format appearing once.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
	public class AudioAttributeCombobox : ComboBox
	{
        #region variables

        /// <summary>
        /// Shared by all instances and built only once, so each display string keeps the text the
        /// glossary returned at that first build.
        /// </summary>
        static private Hashtable _hstAudioAttribureTable;
		private Hashtable _hstFormatAttrAttribute;

        #endregion

        #region private method

        /// <summary>
        /// 音声フォーマットHashtableを作成。
        /// </summary>
        private static Hashtable GetAudioAttributeTable()
        {
		    // Built lazily on the first lookup rather than in a static constructor.
		    if (_hstAudioAttribureTable == null)
            {
                _hstAudioAttribureTable = new Hashtable();
                // The key is the display text and the value is the format; Hashtable.Add throws
                // ArgumentException if two terms return the same text.
                _hstAudioAttribureTable.Add(Glossary.GetString(Term.ID1189), AudioFormat.PCM_WAV_16KHZ_16Bit_Mono);
                _hstAudioAttribureTable.Add(Glossary.GetString(Term.ID1194), AudioFormat.PCM_WAV_44KHZ_16Bit_Stereo);
                _hstAudioAttribureTable.Add(Glossary.GetString(Term.ID1199), AudioFormat.MP3_8KHz_64Kbps_Mono);
                _hstAudioAttribureTable.Add(Glossary.GetString(Term.ID1201), AudioFormat.MP3_16KHz_64Kbps_Mono);

                _hstAudioAttribureTable.Add(Glossary.GetString(Term.ID2984), AudioFormat.MP3_44KHz_160Kbps_Stereo);
                _hstAudioAttribureTable.Add(Glossary.GetString(Term.ID2985), AudioFormat.MP3_44KHz_320Kbps_Stereo);

                _hstAudioAttribureTable.Add(Glossary.GetString(Term.ID1203), AudioFormat.AAC_44KHz_128Kbps_Stereo);
                _hstAudioAttribureTable.Add(Glossary.GetString(Term.ID1204), AudioFormat.AAC_44KHz_256Kbps_Stereo);
                _hstAudioAttribureTable.Add(Glossary.GetString(Term.ID1205), AudioFormat.AAC_44KHz_320Kbps_Stereo);
            }
            return _hstAudioAttribureTable;
        }

        #endregion

        #region constructor

        public AudioAttributeCombobox()
        {
            // 設定項目は初期化処理で表示しない
		}

        #endregion

        #region public method

        /// <summary>
        /// リストを作成する
        /// </summary>
        /// <param name="targetList">音声フォーマットリスト</param>
        public void Initialize(List<AudioFormat> targetList)
        {
            int Index = 0;
            // ResetText clears only the edit text; items already in the list stay.
            ResetText();
            foreach (AudioFormat attr in targetList)
            {
                // Inserting at Index++ keeps the caller's order; a format missing from the table
                // adds an empty string entry.
                this.Items.Insert(Index++, GetAudioFormatString(attr));	
            }
		}

        /// <summary>
        /// 音声フォーマットからドロップダウンリスト表示用の文字列に変換。
        /// </summary>
        /// <param name="audioFormat">音声フォーマット</param>
        private static string GetAudioFormatString(AudioFormat audioFormat)
        {
            string audioFormatString = "";

            // Reverse lookup by value means a linear scan; the result is an empty string when no
            // entry holds the format.
            foreach (DictionaryEntry de in GetAudioAttributeTable())
            {
                if ((AudioFormat)de.Value == audioFormat)
                {
                    audioFormatString = (string)de.Key;
                    break;
                }
            }

            return audioFormatString;
        }

        /// <summary>
        /// ドロップダウンリストの表示用文字列から、音声フォーマットに変換。
        /// </summary>
        /// <param name="audioFormatString">音声フォーマットを表示するための文字列</param>
        private static AudioFormat GetAudioFormat(string audioFormatString)
        {
            // Stays InvalidType when nothing matches, for example when SelectedItem is null
            // because nothing is selected.
            AudioFormat audioFormat = AudioFormat.InvalidType;

            foreach (DictionaryEntry de in GetAudioAttributeTable())
            {
                // There is no break, but Hashtable keys are unique, so at most one entry can
                // match.
                if ((string)de.Key == audioFormatString)
                {
                    audioFormat = (AudioFormat)de.Value;
                }
            }
            return audioFormat;
        }

        #endregion

        #region Property

        /// <summary>
        /// 音声フォーマット
        /// </summary>
        public AudioFormat AudioFormat
        {
            get
            {
                // The null-safe cast passes null through, which GetAudioFormat maps to
                // InvalidType.
                return GetAudioFormat((string)this.SelectedItem);
            }
            set
            {
                string formatString = GetAudioFormatString(value);
                // A format with no display string leaves the current selection as it is.
                if (!String.IsNullOrEmpty(formatString))
                {
                    this.SelectedItem = formatString;
                }
            }
        }

        #endregion
    }
}
