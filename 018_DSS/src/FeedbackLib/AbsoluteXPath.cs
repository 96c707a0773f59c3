/*
 * Builds an absolute XPath for an XElement, one step per level from the root down, where a step
 * may carry an index. GetAbsoluteXPath asks IndexPosition for the index of every step. For an
 * element with no same-named siblings, IndexPosition builds its parent's path through
 * GetAbsoluteXPath. It then turns that path into a template through XPathParser and checks it
 * against the parent map from MapProvider, so the two methods recurse up the tree. The profile
 * version chooses which map is consulted.
 */
using static DSS.FeedbackLib.Feedback;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace DSS.FeedbackLib
{
    public static class AbsoluteXPath
    {
        /// <summary>
        /// Returned by IndexPosition when a step gets no index: for an element with no parent, or
        /// for a lone child whose templated parent path is not in the parent map.
        /// </summary>
        private const int INVALID_ELEMENT = -1;
        /// <summary>
        /// Returned for a lone child whose templated parent path is listed in the parent map, so
        /// that step is written as "name[0]".
        /// </summary>
        private const int NOT_VARIABLE_ELEMENT = 0;
        public static string GetAbsoluteXPath(this XElement element, pcProfileVersion version)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // Formats one step: the -1 sentinel yields "/name", and any other value yields
            // "/name[index]".
            Func<XElement, string> relativeXPath = e =>
            {
                var index = e.IndexPosition(version);
                var name = e.Name.LocalName;
                return index != INVALID_ELEMENT
                       ? "/" + string.Format("{0}[{1}]", name, index.ToString())
                       : "/" + name;
            };
            // Ancestors() yields the nearest ancestor first, so Reverse puts the root first; the
            // topmost ancestor has no parent and always appears as "/name". Example: the second of
            // two B children under Profile/A gives "/Profile", then A's step, then "/B[1]".
            string xpath = string.Concat(((from ancestor in element.Ancestors() 
                             select relativeXPath(ancestor))
                            .Reverse()).Select(e=>e).ToArray()) + relativeXPath(element);
            return xpath;
        }

        public static int IndexPosition(this XElement element, pcProfileVersion version)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (element.Parent == null)
            {
                return INVALID_ELEMENT;
            }

            // Only siblings with the same name are counted, starting at 0, so the first of several
            // B children gets 0 and the second gets 1.
            int position = 0;
            foreach (XElement e in element.Parent.Elements(element.Name))
            {
                if (e == element)
                {
                    // A lone child gets no positional index; its parent's path decides whether it
                    // gets 0 or no index at all.
                    if (element.Parent.Elements(element.Name).Count() == 1)
                    {
                        XPathParser parser = new XPathParser(version);
                        // Unique folder slots become type predicates first, so their numbers no
                        // longer match indexRegex and are not templated in the loop below.
                        string xpath = parser.ReplaceUniqueFolderName(element.Parent.GetAbsoluteXPath(version));
                        Match m = indexRegex.Match(xpath);
                        if (m.Success)
                        {
                            List<int> indexes = new List<int>();
                            // Each numeric index becomes a numbered placeholder in order:
                            // "/P/A[2]/B[0]" becomes "/P/A[{0}]/B[0]", then "/P/A[{0}]/B[{1}]".
                            // The builder's range ends at the first occurrence, so only that
                            // occurrence changes. NextMatch keeps reading the original string,
                            // whose matches the rewrites do not touch.
                            while (m.Success)
                            {
                                int index = int.Parse(m.Groups["index"].Value);
                                indexes.Add(index);
                                string originText = "[" + index.ToString() + "]";
                                string loopText = "[{" + (indexes.Count() - 1).ToString() + "}]";
                                StringBuilder builder = new StringBuilder(xpath);
                                xpath = builder.Replace(originText, loopText, 0, xpath.IndexOf(originText) + originText.Length).ToString();
                                m = m.NextMatch();
                            }
                        }
                        foreach (ProfileMap.AnonymizeStruct item in MapProvider.GetParentXPathMap(version))
                        {
                            if (item.Value == xpath)
                            {
                                return NOT_VARIABLE_ELEMENT;
                            }
                        }
                        return INVALID_ELEMENT;
                    }
                    return position;
                }
                ++position;
            }
            // Reached only when the element is not among its parent's children of the same name.
            throw new InvalidOperationException("element has been removed its parent.");
        }

        static Regex indexRegex = new Regex(@"\[(?<index>[0-9]+)\]");
    }
}
