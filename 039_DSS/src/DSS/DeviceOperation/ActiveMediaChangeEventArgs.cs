/*
 * Event data carrying a media index, a MediaSetting, or both; whatever the chosen constructor does
 * not set keeps its default of -1 or MediaSetting.UnSupport.
 */
using System;

namespace DSS.DeviceOperation
{
    public class ActiveMediaChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Stays -1 when the object is built from a MediaSetting alone.
        /// </summary>
        private int activeIndex = -1;
        private MediaSetting activeMedia = MediaSetting.UnSupport;

        public ActiveMediaChangeEventArgs(int index)
        {
            activeIndex = index;
        }

        public ActiveMediaChangeEventArgs(MediaSetting media)
        {
            activeMedia = media;
        }

        public ActiveMediaChangeEventArgs(MediaSetting media, int index)
        {
            activeIndex = index;
            activeMedia = media;
        }

        public int activeMediaIndex
        {
            get { return activeIndex; }
        }

        public MediaSetting activeMediaSetting
        {
            get { return activeMedia; }
        }
    }
}
