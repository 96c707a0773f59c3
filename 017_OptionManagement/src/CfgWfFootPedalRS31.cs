/*
 * Exposes an RS31 foot pedal configuration as properties over its XML document. These are the
 * read-only model attribute, the pedal operation element, and a continuous and a short attribute
 * for each of the Top, Left, Right and Center pedals. Every property is a single CfgElementBase
 * call on a fixed XPath, so nothing is cached and each get or set goes to the document. The layout
 * matches CfgWfFootPedal3Pedal except for the pedal element names.
 */
using System.Web;
using System.Xml;

namespace OptionManagement
{
    public class CfgWfFootPedalRS31 : CfgElementBase
    {
        // for Foot Pedal of WordTouch
        private const string FootPedalXPath = "/FootPedal";
        private const string FootPedalModelXPath = "/FootPedal/@model";
        private const string PedalOperationXPath = "/FootPedal/PedalOperation";
        /// <summary>
        /// Four pedals instead of three: Top, Left, Right and Center, each an element under
        /// FootPedal carrying continuous and short attributes.
        /// </summary>
        private const string TopXPath        = "/FootPedal/Top";
        private const string TopContinuousXPath = "/FootPedal/Top/@continuous";
        private const string TopShortXPath      = "/FootPedal/Top/@short";
        private const string LeftXPath = "/FootPedal/Left";
        private const string LeftContinuousXPath = "/FootPedal/Left/@continuous";
        private const string LeftShortXPath = "/FootPedal/Left/@short";
        private const string RightXPath = "/FootPedal/Right";
        private const string RightContinuousXPath = "/FootPedal/Right/@continuous";
        private const string RightShortXPath = "/FootPedal/Right/@short";
        private const string CenterXPath = "/FootPedal/Center";
        private const string CenterContinuousXPath = "/FootPedal/Center/@continuous";
        private const string CenterShortXPath = "/FootPedal/Center/@short";

        /// <summary>
        /// Read-only; no property here writes the model attribute.
        /// </summary>
        public string Model
        {
            get
            {
                return getValue(FootPedalModelXPath);
            }
        }


        /// <summary>
        /// ★フットペダルの操作を読み込み・更新します。
        /// </summary>
        public uint PedalOperation
        {
            get
            {
                return getUintValue(PedalOperationXPath);
            }
            set
            {
                setValue(PedalOperationXPath, value.ToString());
            }
        }

        public uint TopContinuous
        {
            get
            {
                // Reads the continuous attribute of Top as a number; the setter writes decimal
                // text, e.g. 10 as "10".
                return getUintValue(TopContinuousXPath);
            }
            set
            {
                setValue(TopContinuousXPath, value.ToString());
            }
        }

        public uint TopShort
        {
            get
            {
                return getUintValue(TopShortXPath);
            }
            set
            {
                // The short attribute is stored apart from continuous, so setting TopShort leaves
                // TopContinuous untouched; the Left, Right and Center pedals follow the same
                // pairing.
                setValue(TopShortXPath, value.ToString());
            }
        }

        public uint LeftContinuous
        {
            get
            {
                return getUintValue(LeftContinuousXPath);
            }
            set
            {
                setValue(LeftContinuousXPath, value.ToString());
            }
        }

        public uint LeftShort
        {
            get
            {
                return getUintValue(LeftShortXPath);
            }
            set
            {
                setValue(LeftShortXPath, value.ToString());
            }
        }

        public uint RightContinuous
        {
            get
            {
                return getUintValue(RightContinuousXPath);
            }
            set
            {
                setValue(RightContinuousXPath, value.ToString());
            }
        }

        public uint RightShort
        {
            get
            {
                return getUintValue(RightShortXPath);
            }
            set
            {
                setValue(RightShortXPath, value.ToString());
            }
        }

        public uint CenterContinuous
        {
            get
            {
                return getUintValue(CenterContinuousXPath);
            }
            set
            {
                setValue(CenterContinuousXPath, value.ToString());
            }
        }

        public uint CenterShort
        {
            get
            {
                return getUintValue(CenterShortXPath);
            }
            set
            {
                setValue(CenterShortXPath, value.ToString());
            }
        }

        /// <summary>
        /// Passes the document to CfgElementBase; no other setup is done.
        /// </summary>
        public CfgWfFootPedalRS31(XmlDocument xmlDoc) : base(xmlDoc) { }

    }
}
