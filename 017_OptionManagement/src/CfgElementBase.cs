#region Using Directives

using System.Xml;

#endregion


namespace OptionManagement
{
    /// <summary>
    /// Base class of the setting categories: an XmlData over one category document
    /// </summary>
    public abstract class CfgElementBase : XmlData
    {
        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">XmlDocument object</param>
        public CfgElementBase(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
        #endregion
    }
}
