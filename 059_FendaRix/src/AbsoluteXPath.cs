/*
 * Builds absolute XPath strings for LINQ to XML elements by walking from the root ancestor down to
 * the element, writing one "/name" or "/name[index]" step per level. GetAbsoluteXPath uses the
 * version-aware IndexPosition, which counts from zero. For an element with no same-named siblings,
 * it decides between "[0]" and no index by looking up its parent's templated path in the map from
 * MapProvider. That lookup rebuilds the parent's path, so one path recurses through every
 * ancestor. GetAbsoluteXPathStartingWithOne uses IndexPositionStartingWithOne, which gives every
 * non-root step a 1-based index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Text.RegularExpressions;

namespace FendaRix
{
    public static class AbsoluteXPath
    {
        /// <summary>
        /// Index result meaning the step is written without brackets; a root element always gets
        /// it.
        /// </summary>
        const int INVALID_ELEMENT = -1;
        const int NOT_VARIABLE_ELEMENT = 0;
        /// <summary>
        /// Captures each bracketed decimal index, such as the 3 in "[3]", so IndexPosition can turn
        /// a path into a template.
        /// </summary>
        static Regex indexRegex = new Regex(@"\[(?<index>[0-9]+)\]");

        public static string GetAbsoluteXPath(this XElement element, pcProfileVersion version)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // Step text for one element; e.g. the second "item" under its parent gives "/item[1]".
            Func<XElement, string> relativeXPath = e => 
            {
                int idx = e.IndexPosition(version);
                string name = e.Name.LocalName;
                if (idx != INVALID_ELEMENT)
                {
                    return string.Format("/{0}[{1}]", name, idx.ToString());
                }
                else
                {
                    return "/" + name;
                }
            };
           
            // build the xpath string
            return string.Concat(element.Ancestors().Select(e => relativeXPath(e)).Reverse().ToArray()) + relativeXPath(element);
        }
        /// <summary>
        /// Same shape as GetAbsoluteXPath but with 1-based indexes and no map lookup, e.g.
        /// "/root/a[1]/b[2]".
        /// </summary>
        public static string GetAbsoluteXPathStartingWithOne(this XElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            Func<XElement, string> relativeXPath = e =>
            {
                int idx = IndexPositionStartingWithOne(e);
                string name = e.Name.LocalName;
                if (idx != INVALID_ELEMENT)
                {
                    return string.Format("/{0}[{1}]", name, idx.ToString());
                }
                else
                {
                    return "/" + name;
                }
            };

            // build the xpath string
            return string.Concat(element.Ancestors().Select(e => relativeXPath(e)).Reverse().ToArray()) + relativeXPath(element);
        }

        public static int IndexPosition(this XElement element, pcProfileVersion version)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (element.Parent == null)
            {
                // does not have any parent element 
                return INVALID_ELEMENT;
            }

            int i = 0;
            // Only earlier siblings with the same name move the index; siblings with other names
            // do not.
            foreach (var e in element.Parent.Elements(element.Name))
            {
                if (e == element)
                {
                    // An element that is the only one of its name gets [0] only if its parent's
                    // path template is in the map; otherwise it gets no index.
                    if (element.Parent.Elements(element.Name).Count() == 1)
                    {
                        string xpath;
                        XPathParser paser = new XPathParser(version);
                        // Recursively builds the parent's path by the same rules before
                        // ReplaceUniqueFolderName is applied.
                        xpath = paser.ReplaceUniqueFolderName(GetAbsoluteXPath(element.Parent, version));

                        Match match = indexRegex.Match(xpath);
                        if (match.Success)
                        {
                            List<int> idx = new List<int>();
                            // Replaces each index in order with a numbered placeholder; e.g.
                            // "/a[0]/b[2]/c[0]" becomes "/a[{0}]/b[{1}]/c[{2}]".
                            while (match.Success)
                            {
                                int parsedIndex = int.Parse(match.Groups["index"].Value);
                                idx.Add(parsedIndex);
                                int mapIdx = idx.Count() - 1;
                                string target = "[" + parsedIndex.ToString() + "]";
                                string rep = "[{" + mapIdx.ToString() + "}]";
                                StringBuilder sb = new StringBuilder(xpath);
                                // The range ends at the first occurrence of target, so only that
                                // occurrence is replaced. Replaced steps read "[{k}]" and no
                                // longer match, so a repeated "[0]" reaches the next step.
                                xpath = sb.Replace(target, rep, 0, xpath.IndexOf(target) + target.Length).ToString();
                                match = match.NextMatch();
                            }
                        }

                        if(MapProvider.GetParentXPathMap(version).ContainsValue(xpath))
                        {
                            return NOT_VARIABLE_ELEMENT;
                        }
                        return INVALID_ELEMENT;
                    }
                    return i;
                }
                i++;
            }
            
            // 要素が Remove メソッドで、パスツリーから取り除かれている場合
            throw new InvalidOperationException("element has been removed its parent.");
        }

        public static int IndexPositionStartingWithOne(this XElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (element.Parent == null)
            {
                // does not have any parent element 
                return INVALID_ELEMENT;
            }

            // Starts at 1; unlike IndexPosition, an only child still gets [1].
            int i = 1;
            foreach (var e in element.Parent.Elements(element.Name))
            {
                if (e == element)
                {
                    return i;
                }
                i++;
            }

            // 要素が Remove メソッドで、パスツリーから取り除かれている場合
            throw new InvalidOperationException("element has been removed its parent.");
        }
    }
}
