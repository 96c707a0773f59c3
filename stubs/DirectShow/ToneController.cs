// Stand-in for the vendor's tone (pitch) filter (a DirectShow filter of the product's installer,
// which does not exist here): it keeps the level and range it is given; nothing is heard.
using System;
using BririRa;

namespace DirectShow
{
    public class ToneController : BaseFilter, IToneControllerProp
    {
        private long level;
        private long range;

        internal ToneController()
            : base(new Guid("C350468B-C68A-4019-923D-E0C23D63C485"), "Tone Controller", true, true)
        {
        }

        public int get_all(ref TONECTRL_TRANSFORM_PROPS obj)
        {
            obj.lLevel = (int)level;
            obj.lRange = (int)range;
            return 0;
        }

        public int put_all(TONECTRL_TRANSFORM_PROPS obj)
        {
            level = obj.lLevel;
            range = obj.lRange;
            return 0;
        }

        public int get_Level(ref long plLevel)
        {
            plLevel = level;
            return 0;
        }

        public int put_Level(long xlLevel)
        {
            level = xlLevel;
            return 0;
        }

        public int get_Range(ref long plRange)
        {
            plRange = range;
            return 0;
        }

        public int put_Range(long xlRange)
        {
            range = xlRange;
            return 0;
        }
    }
}
