/*
 * Maps a profile key to the XPath values in a `KeyInfo`, using three string maps that
 * `MapProvider` supplies for one profile version. `TryMapping` parses the key with `KeyParser`.
 * For plain keys, it looks the key up in the key map first and then in the parent map. For keys
 * carrying `[`, `MapVariableKeyInfo` fills format patterns from the custom map with the parsed
 * indices. `GetVariableName` then cuts an element name out of each built XPath.
 */
using System.Collections.Generic;

namespace FendaRix
{
    internal class KeyXPathMapper
    {
        readonly pcProfileVersion _version;
        readonly Dictionary<string, string> _keyXPathMap;
        readonly Dictionary<string, string> _parentXPathMap;
        readonly Dictionary<string, string> _customXPathMap;
        /// <summary>
        /// The three maps are fetched once here and only read afterwards, so all lookups reflect
        /// the version given at construction.
        /// </summary>
        internal KeyXPathMapper(pcProfileVersion version)
        {
            _version = version;
            _keyXPathMap = MapProvider.GetKeyXPathMap(_version);
            _parentXPathMap = MapProvider.GetParentXPathMap(_version);
            _customXPathMap = MapProvider.GetCustomXPathMap(_version);
        }

        /// <summary>
        /// Returns false with a null `info` for a null key. For a non-variable key that is not
        /// found, or that is empty, it returns false but still hands back the parser's `KeyInfo`.
        /// </summary>
        internal bool TryMapping(string key, out KeyInfo info)
        {
            if (key == null)
            {
                info = null;
                return false;
            }
            var keyParser = new KeyParser(key, _version);
            if (!keyParser.IsVariable())
            {
                info = keyParser.KeyInfo;
                if (string.IsNullOrEmpty(key)) return false;
                // The key map wins over the parent map when both contain the key.
                if (_keyXPathMap.ContainsKey(key))
                    info.myXPath = _keyXPathMap[key];
                else if (_parentXPathMap.ContainsKey(key))
                    info.myXPath = _parentXPathMap[key];
                else
                    return false;

                return true;
            }
            if (!keyParser.TryParseKey(out info))
                return false;
            else if (info.originKey.Contains("[") && !MapVariableKeyInfo(ref info))
                return false;
            
            return  true;
        }

        private bool MapVariableKeyInfo(ref KeyInfo info)
        {
            // Both lookups must succeed before any field of `info` is written, so a false return
            // leaves the parsed values untouched.
            if (!_parentXPathMap.ContainsKey(info.parentKey))
                return false;
            if (!_customXPathMap.ContainsKey(info.myKey))
                return false;

            info.parentXPath = _parentXPathMap[info.parentKey];
            if (info.variableElementLevel == 1)
            {
                info.myXPath = string.Format(_customXPathMap[info.myKey], info.variableElementIndex);
                info.variableName = GetVariableName(info.parentXPath, info.myXPath);
            }
            if (info.variableElementLevel == 2)
            {
                info.parentXPath2 = string.Format(_parentXPathMap[info.parentKey2], info.variableElementIndex, info.variableElementIndex2);
                info.myXPath = string.Format(_customXPathMap[info.myKey], info.variableElementIndex, info.variableElementIndex2);
                info.variableName = GetVariableName(info.parentXPath, info.myXPath);
                info.variableName2 = GetVariableName(info.parentXPath2, info.myXPath);
            }
            return true;
        }

        private string GetVariableName(string parentXPath, string myXPath)
        {
            // Drops the parent path plus one separator character, then cuts at the first `[`. For
            // example, parent `/A/B` with `/A/B/C[3]/D` leaves `C[3]/D` and then `C`.
            string variableName = myXPath.Remove(0, parentXPath.Length + 1);
            return variableName.Remove(variableName.IndexOf("["));
        }
    }
}
