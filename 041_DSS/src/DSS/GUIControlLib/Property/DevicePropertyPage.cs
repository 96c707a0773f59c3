/*
 * Defines two property pages over DeviceFolderPropertyPage, the second extending the first with
 * further settings. Each override here overrides only the getter and returns the base value. These
 * overrides exist to attach PropertyGrid attributes, so the pages present values without changing
 * how they are produced.
 */
using DSS.FileOperationLib;
using System;
using System.ComponentModel;
using System.Drawing;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// Base-level page. Only FolderName and Contains carry ReadOnly(true); the other overrides add
    /// Browsable(true) alone.
    /// </summary>
    public class DevicePropertyPage : DeviceFolderPropertyPage
    {
        [ReadOnly(true)]
        [Browsable(true)]
        public override string FolderName
        {
            get
            {
                return base.FolderName;
            }
        }

        [Browsable(true)]
        public override string Size
        {
            get { return base.Size; }
        }


        [Browsable(true)]
        public override string SizeOnDisk
        {
            get { return base.SizeOnDisk; }
        }

        [ReadOnly(true)]
        [Browsable(true)]
        public override Int64 Contains
        {
            get { return base.Contains; }
        }

        [Browsable(true)]
        public override DateTime Created
        {
            get { return base.Created; }
        }

        /// <summary>
        /// Unlike the dictation folder pages, the base is constructed without a folder type.
        /// </summary>
        public DevicePropertyPage()
        {
        }
    }

    /// <summary>
    /// Adds more settings on top of DevicePropertyPage, and every one of them is marked
    /// ReadOnly(true). Password gets no Browsable attribute here, unlike the rest.
    /// </summary>
    public class DevicePropertyPagePlus : DevicePropertyPage
    {

        [ReadOnly(true)]
        [Browsable(true)]
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
        }

        [ReadOnly(true)]
        [Browsable(true)]
        public override string WorkType
        {
            get
            {
                return base.WorkType;
            }
        }


        [ReadOnly(true)]
        [Browsable(true)]
        public override bool AutoLock
        {
            get
            {
                return base.AutoLock;
            }
        }

        [ReadOnly(true)]
        [Browsable(true)]
        public override bool Encyption
        {
            get { return base.Encyption; }
        }


        [ReadOnly(true)]
        public override string Password
        {
            get { return base.Password; }
        }

        public DevicePropertyPagePlus()
        {
        }
    }
}
