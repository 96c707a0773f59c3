// Stand-in for a pin of a DirectShow filter (quartz.dll, which does not exist here): its filter,
// direction and name, and the pin it is connected to.
using System;
using DShowNet;

namespace DirectShow
{
    public class FilterPin : IPin
    {
        private readonly string name;

        internal FilterPin(BaseFilter filter, _PinDirection direction, string name)
        {
            Filter = filter;
            Direction = direction;
            this.name = name;
        }

        internal BaseFilter Filter { get; private set; }

        internal _PinDirection Direction { get; private set; }

        internal FilterPin ConnectedTo { get; set; }

        public void QueryPinInfo(out _PinInfo pInfo)
        {
            pInfo = new _PinInfo { pFilter = Filter, dir = Direction, achName = new ushort[128] };
            for (int i = 0; i < name.Length && i < 127; i++)
            {
                pInfo.achName[i] = name[i];
            }
        }

        public void QueryDirection(out _PinDirection pPinDir)
        {
            pPinDir = Direction;
        }
    }
}
