/*
 * Removes from a copy of a profile XML document every element that exactly matches one of the
 * version's template elements. Each parent XPath from the version's map is resolved, and its
 * subtree is walked recursively. A child that matches a template is recorded by absolute XPath and
 * not descended into; other children with elements are searched further. Only after the whole scan
 * are the recorded paths removed, so the walk never edits the tree it is iterating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace FendaRix
{
    class ElementRemover
    {
        private XDocument userProfile;

        private List<string> removeList = new List<string>();
        private Dictionary<string, string> _parentMap;

        private readonly pcProfileVersion _version;

        internal ElementRemover(XDocument xdoc, pcProfileVersion version)
        {
            _version = version;
            _parentMap = MapProvider.GetParentXPathMap(_version);
            // Works on a deep copy, so the caller's document is left unchanged.
            userProfile = new XDocument(xdoc);
        }

        internal XDocument RemoveBlankElements()
        {
            foreach (var pair in _parentMap)
            {
                // Paths with a "[{0}]" placeholder or under FolderList/Folder are not walked.
                if (IsDuplicatedXPath(pair.Value))
                {
                    continue;
                }
                CheckBlankElement(userProfile.XPathSelectElement(pair.Value));
            }
            ExecuteRemove();
            return userProfile;
        }

        private static bool IsDuplicatedXPath(string xpath)
        {
            if (xpath.Contains("[{0}]") || xpath.Contains("FolderList/Folder"))
            {
                return true;
            }
            return false;
        }

        private void CheckBlankElement(XElement elem)
        {
            if (elem == null)
            {
                return;
            }
            foreach (XElement childElem in elem.Elements())
            {
                if (AddElementToRemoveList(childElem))
                {
                    continue;
                }
                if(childElem.HasElements)
                {
                    CheckBlankElement(childElem);
                }
            }
        }

        private bool AddElementToRemoveList(XElement elem)
        {
            bool isRemove = false;
            // For any version other than 6400 or 7000 this stays empty, so nothing is removed.
            Dictionary<string, XElement> templates = new Dictionary<string, XElement>();
            if (_version == pcProfileVersion.PC_PROFILE_VERSION_6400)
            {
                templates = R6ElementTemplates.Templates;
            }
            else if (_version == pcProfileVersion.PC_PROFILE_VERSION_7000)
            {
                templates = R7ElementTemplates.Templates;
            }


            foreach (var pair in templates)
            {
                // Matches only when the name, attributes and whole subtree are identical.
                if (XNode.DeepEquals(elem, pair.Value))
                {
                    removeList.Add(AbsoluteXPath.GetAbsoluteXPathStartingWithOne(elem));
                    isRemove = true;
                    break;
                }
            }
            return isRemove;
        }

        private void ExecuteRemove()
        {
            // Positional paths are removed last-recorded first. Under one parent this removes
            // later siblings before earlier ones, so the indices in the remaining paths still
            // point at the intended elements.
            removeList.Reverse();
            foreach (string removeXPath in removeList)
            {
                userProfile.XPathSelectElement(removeXPath).Remove();
            }
        }
    }
}
