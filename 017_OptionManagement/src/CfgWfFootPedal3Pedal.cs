/*
 * Exposes a three-pedal foot pedal configuration as properties over its XML document. These are a
 * read-only model attribute, the pedal operation element, and a continuous and a short attribute
 * for each of the Rew, FF and Listen pedals. Each property is one getValue, getUintValue or
 * setValue call on a fixed XPath through CfgElementBase, so values are read from and written to
 * the document on every access.
 */
using System.Web;
using System.Xml;

namespace OptionManagement
{
    public class CfgWfFootPedal3Pedal : CfgElementBase
    {
        // for Foot Pedal of WordTouch
        private const string FootPedalXPath = "/FootPedal";
        /// <summary>
        /// Each pedal is an element whose continuous and short settings are attributes, so each
        /// pedal has two attribute paths.
        /// </summary>
        private const string FootPedalModelXPath = "/FootPedal/@model";
        private const string PedalOperationXPath = "/FootPedal/PedalOperation";
        private const string RewXPath = "/FootPedal/Rew";
        private const string RewContinuousXPath = "/FootPedal/Rew/@continuous";
        private const string RewShortXPath = "/FootPedal/Rew/@short";
        private const string FFXPath = "/FootPedal/FF";
        private const string FFContinuousXPath = "/FootPedal/FF/@continuous";
        private const string FFShortXPath = "/FootPedal/FF/@short";
        private const string ListenXPath = "/FootPedal/Listen";
        private const string ListenContinuousXPath = "/FootPedal/Listen/@continuous";
        private const string ListenShortXPath = "/FootPedal/Listen/@short";

        /// <summary>
        /// Read-only: there is no setter, so the model attribute can only be changed outside this
        /// class.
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
                // PedalOperation is a child element, unlike the pedal settings, which are
                // attributes.
                return getUintValue(PedalOperationXPath);
            }
            set
            {
                setValue(PedalOperationXPath, value.ToString());
            }
        }

        public uint RewContinuous
        {
            get
            {
                // Numbers are written back as decimal text, e.g. 3 becomes "3". Continuous and
                // short for the same pedal are separate attributes and are set independently.
                return getUintValue(RewContinuousXPath);
            }
            set
            {
                setValue(RewContinuousXPath, value.ToString());
            }
        }

        public uint RewShort
        {
            get
            {
                return getUintValue(RewShortXPath);
            }
            set
            {
                setValue(RewShortXPath, value.ToString());
            }
        }

        public uint FFContinuous
        {
            get
            {
                return getUintValue(FFContinuousXPath);
            }
            set
            {
                setValue(FFContinuousXPath, value.ToString());
            }
        }

        public uint FFShort
        {
            get
            {
                return getUintValue(FFShortXPath);
            }
            set
            {
                setValue(FFShortXPath, value.ToString());
            }
        }

        public uint ListenContinuous
        {
            get
            {
                return getUintValue(ListenContinuousXPath);
            }
            set
            {
                setValue(ListenContinuousXPath, value.ToString());
            }
        }

        public uint ListenShort
        {
            get
            {
                return getUintValue(ListenShortXPath);
            }
            set
            {
                setValue(ListenShortXPath, value.ToString());
            }
        }

        /// <summary>
        /// Passes the document to CfgElementBase and adds no setup.
        /// </summary>
        public CfgWfFootPedal3Pedal(XmlDocument xmlDoc) : base(xmlDoc) { }

    }
}
