/*
 * Implements IDriverCommunication without any channel, to produce test input. Each ReadEventcode
 * call returns a shared None event while a silence countdown runs. Otherwise it returns the next
 * of two FuncA events on a DS_7000, alternating press and release. After each button event, the
 * countdown restarts at a random 20 to 39 calls.
 */
using AlmeLor.ICA;
using System;
using System.Collections.Generic;

namespace AlmeLor.Dummy
{
    public class DummyDriverCommunication : AbstractDriverCommunication, IDriverCommunication
    {
        private static DeviceEvent silenceDescr = new DeviceEvent()
            {
                type = DeviceEventType.None
            };

        private static DeviceEvent[] dummyEvents = new DeviceEvent[]
            {
                new DeviceEvent()
                {
                    type = DeviceEventType.ButtonEvent,
                    deviceClass = AlmeLor.Device.DeviceClass.DS_7000,
                    buttonEventCode = Button.Button.FuncA,
                    buttonEventValue = 1
                },
                new DeviceEvent()
                {
                    type = DeviceEventType.ButtonEvent,
                    deviceClass = AlmeLor.Device.DeviceClass.DS_7000,
                    buttonEventCode = Button.Button.FuncA,
                    buttonEventValue = 0
                },
            };

        public RemoteMode? Mode => null;

        public uint ClientMajorVersion => 9;
        public uint ClientMinorVersion => 9;

        public bool RequiresPolling => true;

        /// <summary>
        /// state picks the next dummy event, and silence counts the None results still owed before
        /// the next button event.
        /// </summary>
        private int state = 0;
        private int silence = 0;

        private Random rng = new Random();

        public DummyDriverCommunication(bool verbose = false)
        {
            if(verbose)
                Console.WriteLine("Dummy: Opening dummy channel. Success, of course.");
        }
        public bool ReadEventcode(out DeviceEvent eventDescr, bool verbose = false)
        {
            if (silence > 0)
            {
                eventDescr = silenceDescr;
                silence--;
            }
            else
            {
                // state modulo 2 alternates the events: the first call returns the press, the next
                // button event the release, and so on. Next(20, 40) never returns 40.
                eventDescr = dummyEvents[state++ % dummyEvents.Length];
                silence = rng.Next(20, 40);
            }

            return true;
        }

        public List<DeviceData> GetConnectedDevices()
        {
            throw new NotSupportedException();
        }

        public bool CheckAlive()
        {
            return true;
        }
    }
}
