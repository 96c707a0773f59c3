/*
 * Keeps a glossary read from a text file of tab-separated key/text lines and answers lookups by
 * integer id. The subclass sets _Lang before calling SetData, and _Lang picks the code page used
 * to read the file. _Error is cleared by each SetData or GetData call and holds the reason for the
 * last failure.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Runtime.CompilerServices;

namespace GlossaryLibrary
{
    public class VelvodorDataSource
    {
        private Hashtable _GlossaryHt = new Hashtable() ;
        /// <summary>
        /// Maps language codes to code page numbers for Encoding.GetEncoding. Codes missing from
        /// the table are read as UTF-8.
        /// </summary>
        private Hashtable _EncodeHt = new Hashtable() ;
        internal string _Error;
        internal string _Lang = string.Empty;

        public VelvodorDataSource()
        {
            this.CreEncodeTable();
        }

        private void CreEncodeTable()
        {
            _EncodeHt.Add("ENU", 1252);
            _EncodeHt.Add("JPN", 932);
            _EncodeHt.Add("CHT", 950);
            _EncodeHt.Add("CHS", 936);
            _EncodeHt.Add("KOR", 949);
            _EncodeHt.Add("FRA", 1252);
            _EncodeHt.Add("DEU", 1252);
            _EncodeHt.Add("ITA", 1252);
            _EncodeHt.Add("ESP", 1252);
            _EncodeHt.Add("RUS", 1251);
            _EncodeHt.Add("UKR", 1251);
            _EncodeHt.Add("ELL", 1253);
            _EncodeHt.Add("HRV", 1250);
            _EncodeHt.Add("SRB", 1250);
            _EncodeHt.Add("CSY", 1250);
            _EncodeHt.Add("SKY", 1250);
            _EncodeHt.Add("SLV", 1250);
            _EncodeHt.Add("HUN", 1250);
            _EncodeHt.Add("PLK", 1250);
            _EncodeHt.Add("DAN", 1252);
            _EncodeHt.Add("NLD", 1252);
            _EncodeHt.Add("FIN", 1252);
            _EncodeHt.Add("PTG", 1252);
            _EncodeHt.Add("NOR", 1252);
            _EncodeHt.Add("SVE", 1252);
            _EncodeHt.Add("TRK", 1254);
            _EncodeHt.Add("ETI", 1257);
            _EncodeHt.Add("LVI", 1257);
            _EncodeHt.Add("LTH", 1257);
        }

        /// <summary>
        /// Lines are added to the table as they are read, without clearing it. A short line makes
        /// the method return false, but entries read before it stay. A key already present makes
        /// Hashtable.Add throw ArgumentException, which the IOException handler does not catch.
        /// </summary>
        protected bool SetData(string strFile)
        {
            this._Error = "";

            if (string.IsNullOrEmpty(this._Lang))
                return false;

            try
            {
                String line;
                Encoding encoding = this._EncodeHt.ContainsKey(this._Lang) ? Encoding.GetEncoding((int)this._EncodeHt[this._Lang]) : Encoding.UTF8;
                using (StreamReader reader = new StreamReader(strFile, encoding))
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] data = line.Split('\t');
                        string value;

                        // Only the first tab separates key from text, and later tabs are kept.
                        // Example: "12\tA\tB" splits into three parts and is stored as key "12"
                        // with text "A\tB".
                        if (data.Length > 2)
                            value = string.Join("\t", data, 1, data.Length-1);
                        else if (data.Length < 2)
                            return false;
                        else
                            value = data[1];

                        this._GlossaryHt.Add(data[0], value);
                    }
                    return true;
                } 
            }
            catch (IOException ioe)
            {
                this._Error = ioe.Message;
                return false;
            }
        }

        /// <summary>
        /// The id is matched through its decimal string, so 12 finds key "12" but never "012". A
        /// missing key returns "" and sets _Error.
        /// </summary>
        protected string GetData(int nId)
        {
            this._Error = "";
            if (!this._GlossaryHt.ContainsKey(nId.ToString()))
            {
                this._Error = "Not found Key.";
                return "";
            }
            return (string)this._GlossaryHt[nId.ToString()];
        }
    }
}
