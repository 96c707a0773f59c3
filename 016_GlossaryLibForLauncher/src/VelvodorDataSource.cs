/*
 * Loads one language's strings from an embedded UTF-8 resource of tab-separated id and text lines
 * into a table, then looks them up by numeric id. SetData must succeed before GetData can return
 * anything. Both methods reset _Error, which then records a missing key or an I/O failure message.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Collections;
using System.Reflection;

namespace GlossaryLibForLauncher
{
    public class VelvodorDataSource
    {
        internal string _Error = null;
        /// <summary>
        /// Keys are the id text from the first field, so lookups convert the int id with ToString.
        /// </summary>
        private Hashtable _GlossaryHt = new Hashtable();
        private Hashtable _EncodeHt = new Hashtable();
        internal string _Lang = string.Empty;

        public VelvodorDataSource()
        {
        }

        //Setting the localization file
        protected bool SetData(string lang)
        {
            _Error = "";
            if (string.IsNullOrEmpty(lang))
            {
                return false;
            }

            try
            {
                var asm = Assembly.GetExecutingAssembly();
                // For lang "ENU" this names GlossaryLibForLauncher.Resources.locENU.txt.
                String resName = string.Format("GlossaryLibForLauncher.Resources.loc{0}.txt", lang);
                using (Stream strm = asm.GetManifestResourceStream(resName))
                {
                    // A language with no embedded resource fails here, before the clear, so
                    // strings loaded earlier stay available.
                    if(strm == null)
                    {
                        return false;
                    }
                    _GlossaryHt.Clear();
                    using (StreamReader reader = new StreamReader(strm, Encoding.UTF8))
                    {
                        string strbuf;
                        while ((strbuf = reader.ReadLine()) != null)
                        {
                            // Only the first tab separates the key: for "12\tA\tB" the later
                            // fields are rejoined into "A\tB".
                            string[] strArray = strbuf.Split('\t');
                            string stArry;
                            if (strArray.Length > 2)
                            {
                                stArry = string.Join("\t", strArray, 1, strArray.Length - 1);
                            }
                            else if (strArray.Length < 2)
                            {
                                // A line with no tab, an empty line included, ends the load with
                                // false and keeps the rows read so far.
                                return false;
                            }
                            else
                            {
                                stArry = strArray[1];
                            }
                            // A repeated id makes Add throw ArgumentException, which the
                            // IOException handler does not catch.
                            _GlossaryHt.Add(strArray[0], stArry);
                        }
                      return true;
                    }
                }
            }
            catch (IOException e)
            {
                _Error = e.Message;
                return false;
            }
        }

        //Getting a localized string
        protected string GetData(int nId)
        {
            _Error = "";

            // Ids match as decimal text, so id 7 finds key "7" but not "07".
            if (!_GlossaryHt.ContainsKey(nId.ToString()))
            {
                _Error = "Not found Key.";
                // A missing key gives an empty string, not null, with the reason left in _Error.
                return "";
            }

            return (String)(_GlossaryHt[nId.ToString()]);
        }


    }
}
