using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// This class manages the Administrator's setting of Dictate.  
    /// </summary>
    public abstract class CfgDvElement : CfgElementBase
    {
	    ///<value>Element type.</value>
	    private const string	cstrElementTypeXPath =	"/Element/@type";
	    ///<value>Element Id.</value>
	    private const string	cstrElementIdXPath =	"/Element/@id";

        #region Property

	    /// <value>
	    /// The Element type.
	    /// </value>
	    public uint uiType
	    {
		    // Reads the type attribute of the root Element node; every derived settings class
		    // shares this path.
		    get { return getUintValue ( cstrElementTypeXPath ); }
		    set { setValue ( cstrElementTypeXPath, value.ToString() ); }
	    }

	    /// <value>
	    /// The Element Id.
	    /// </value>
	    public uint uiId
	    {
		    // The id is written back as its decimal text, so reading it again returns the same
		    // number.
		    get { return getUintValue ( cstrElementIdXPath ); }
		    set { setValue ( cstrElementIdXPath, value.ToString() ); }
	    }
        #endregion Property

	    //=============================+
	    //    Constructor.             |
	    //=============================+
	    public CfgDvElement(System.Xml.XmlDocument xmlDoc) : base(xmlDoc)
	    {
	    }

    }
}
