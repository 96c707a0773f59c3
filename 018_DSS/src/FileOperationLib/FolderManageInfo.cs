/*
 * Wraps one CfgFdFolder configuration record together with its numeric type, parent type, full
 * path, list of child type numbers, extended settings and attribute flags. The record constructor
 * copies type and parent type and maps a root-range type's parent 0 to UInt32.MaxValue. It also
 * looks up a fixed Glossary resource name for the types that GetFixedName lists. FolderName then
 * chooses the first it can: that fixed name, the record's strName, or the last segment of
 * FolderPath. Every member other than the constructors, FolderName and GetFixedName is a plain
 * accessor that callers fill in afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OptionManagement;
using System.IO;
using DSS.GUIResourceLib;

#pragma warning disable CS0162
namespace DSS.FileOperationLib
{
    class FolderManageInfo
    {
        /// <summary>
        /// Starts Unknown and is set only through InnerType. FolderName checks it to decide whether
        /// the record's name may be used.
        /// </summary>
        private FolderType innerType = FileOperationLib.FolderType.Unknown;
        private CfgFdFolder cfgFolder = null;
        private ExtendedFolderInfo extendedFolder = null;
        /// <summary>
        /// UInt32.MaxValue marks these type fields as unset. The constructor also gives it to a
        /// root folder whose record has parent 0.
        /// </summary>
        private uint folderType = UInt32.MaxValue;
        private uint parentType = UInt32.MaxValue;
        private uint baseType = UInt32.MaxValue;
        private uint baseTypeCustom = UInt32.MaxValue;
        private string folderPath = string.Empty;   //文件夹全路径
        private string fixedName = string.Empty;    //根目录是GUI根据Type人工配置的资源字符串，目录层级文件夹名称是Option打包的固定名称
        /// <summary>
        /// Created once per instance, and Attribute has no setter. Callers therefore change its
        /// fields rather than replace it.
        /// </summary>
        private IFolderAttribute attribute = new FolderAttribute();
        /// <summary>
        /// Starts as an empty list, but the SubFolders setter can replace it with any list,
        /// including null.
        /// </summary>
        private List<uint> subFolders = new List<uint>();

        public FolderManageInfo()
        {
        }

        /// <summary>
        /// A null record leaves every default, including a null Folder and an empty fixed name.
        /// </summary>
        public FolderManageInfo(CfgFdFolder folder)
        {
            if (null != folder)
            {
                folderType = folder.uiType;
                parentType = folder.uiParent;
                // Example: a type at or above RootFolderMin with uiParent 0 gets parentType
                // UInt32.MaxValue. A type below RootFolderMin with parent 0 keeps 0, and a
                // root-range type with a nonzero parent keeps that parent.
                if (folderType >= (uint)OptionManagement.FolderType.RootFolderMin && parentType == 0)
                {
                    parentType = UInt32.MaxValue;
                }
                // Stored by reference, so later changes to that record object are visible through
                // Folder.
                cfgFolder = folder;

                // Empty for any type GetFixedName does not list, which lets FolderName fall back
                // to the record or path.
                fixedName = GetFixedName(folderType);
            }
        }

        public uint FolderType
        {
            get { return folderType; }
            set { folderType = value; }
        }

        public FolderType InnerType
        {
            get { return innerType; }
            set { innerType = value; }
        }

        public uint ParentType
        {
            get { return parentType; }
            set { parentType = value; }
        }
        public uint BaseType
        {
            get { return baseType; }
            set { baseType = value; }
        }
        public uint BaseTypeCustom
        {
            get { return baseTypeCustom; }
            set { baseTypeCustom = value; }
        }
        public string FolderName 
        {
            get
            {
                string name = string.Empty;
                if (!string.IsNullOrEmpty(fixedName))
                {
                    name = fixedName;
                }
                else 
                if (null != cfgFolder && innerType != FileOperationLib.FolderType.SubFolder)   //非顶层文件夹
                {
                    // Reached only when there is no fixed name. The record's strName is used for
                    // every InnerType except SubFolder, including Unknown.
                    name = cfgFolder.strName;
                }
                else if (!string.IsNullOrEmpty(folderPath))
                {
                    // Trailing separators are trimmed first, so a path ending in "a\b\" yields
                    // "b", not an empty string. A path with no separator is returned whole.
                    string tmp = folderPath.TrimEnd(Path.DirectorySeparatorChar);
                    int idx = tmp.LastIndexOf(Path.DirectorySeparatorChar);
                    name = (idx >= 0) ? tmp.Substring(idx + 1) : tmp;
                }
                return name;
            }
        }
        public string FolderPath
        {
            get { return folderPath; }
            // Null becomes empty, so FolderPath never returns null and FolderName's emptiness
            // check covers the unset case.
            set { folderPath = (null != value) ? value : string.Empty; }
        }
        public List<uint> SubFolders
        {
            get { return subFolders; }
            set { subFolders = value; }
        }

        public CfgFdFolder Folder 
        {
            get { return cfgFolder; }
            set { cfgFolder = value; }
        }
        /// <summary>
        /// No constructor creates this, so it stays null until a caller assigns it.
        /// </summary>
        public ExtendedFolderInfo ExtendedFolder        
        {
            get { return extendedFolder; }
            set { extendedFolder = value; }
        }
        public IFolderAttribute Attribute
        {
            get { return attribute; }
        }
        /// <summary>
        /// Maps the Dss, Id, Sync and Cust variants of the same folder kind to one Glossary string
        /// id. Any type not listed returns an empty string.
        /// </summary>
        private static string GetFixedName(uint type)
        {
            string name = string.Empty;
            switch (type)
            {
                case (uint)OptionManagement.FolderType.DssRecoverMe:
                case (uint)OptionManagement.FolderType.IdRecoverMe:
                    name = Glossary.GetString(3181);
                    break;
                case (uint)OptionManagement.FolderType.DssSEW:
                case (uint)OptionManagement.FolderType.IdSEW:
                    name = Glossary.GetString(3172);
                    break;
                case (uint)OptionManagement.FolderType.IdSendMe:
                case (uint)OptionManagement.FolderType.IdSendMeExternal:
                    name = Glossary.GetString(3175);
                    break;
                case (uint)OptionManagement.FolderType.DssSign:
                case (uint)OptionManagement.FolderType.IdSign:
                case (uint)OptionManagement.FolderType.IdSyncSign:
                    name = Glossary.GetString(3173);
                    break;
                case (uint)OptionManagement.FolderType.IdMark:
                    name = Glossary.GetString(3178);
                    break;
                case (uint)OptionManagement.FolderType.DssDispatch:
                case (uint)OptionManagement.FolderType.IdDispatch:
                case (uint)OptionManagement.FolderType.IdSyncDispatch:
                    name = Glossary.GetString(3176);
                    break;
                case (uint)OptionManagement.FolderType.DssDispatchValid:
                case (uint)OptionManagement.FolderType.IdDispatchValid:
                case (uint)OptionManagement.FolderType.IdSyncDispatchValid:
                    name = Glossary.GetString(3251);
                    break;
                case (uint)OptionManagement.FolderType.DssAuthroize:
                case (uint)OptionManagement.FolderType.IdSyncAuthroize:
                    name = Glossary.GetString(3174);
                    break;
                // IdAuthroize uses a different id from DssAuthroize and IdSyncAuthroize, and
                // shares it with CustAuthMarkExternal below.
                case (uint)OptionManagement.FolderType.IdAuthroize:
                    name = Glossary.GetString(3252);
                    break;
                case (uint)OptionManagement.FolderType.FolderIdDispatchRemark:
                    name = Glossary.GetString(3171);
                    break;
                case (uint)OptionManagement.FolderType.DssSignInvalid:
                case (uint)OptionManagement.FolderType.IdSignInvalid:
                    name = Glossary.GetString(3250);
                    break;
                case (uint)OptionManagement.FolderType.DssSEWInvalid:
                case (uint)OptionManagement.FolderType.IdSEWInvalid:
                    name = Glossary.GetString(3249);
                    break;
                case (uint)OptionManagement.FolderType.DssSendMeExternalInvalid:
                case (uint)OptionManagement.FolderType.IdSendMeExternalInvalid:
                    name = Glossary.GetString(3177);
                    break;
                case (uint)OptionManagement.FolderType.DssSendMeInvalid:
                case (uint)OptionManagement.FolderType.IdSendMeInvalid:
                    name = Glossary.GetString(3253);
                    break;
                case (uint)OptionManagement.FolderType.IdMarkInvalid:
                    name = Glossary.GetString(3182);
                    break;
                case (uint)OptionManagement.FolderType.DssMakeMarkExternalOut:
                case (uint)OptionManagement.FolderType.CustMakeMarkExternalOut:
                    name = Glossary.GetString(4561);
                    break;
                case (uint)OptionManagement.FolderType.DssMakeMarkExternalOutInvalid:
                case (uint)OptionManagement.FolderType.CustMakeMarkExternalOutInvalid:
                    name = Glossary.GetString(4562);
                    break;
                case (uint)OptionManagement.FolderType.DssMakeMarkExternalIn:
                case (uint)OptionManagement.FolderType.CustMakeMarkExternalIn:
                    name = Glossary.GetString(4563);
                    break;
                case (uint)OptionManagement.FolderType.DssDispatchMarkExternal:
                case (uint)OptionManagement.FolderType.CustDispatchMarkExternal:
                    name = Glossary.GetString(4247);
                    break;
                case (uint)OptionManagement.FolderType.DssDispatchMarkExternalInvalid:
                case (uint)OptionManagement.FolderType.CustDispatchMarkExternalInvalid:
                    name = Glossary.GetString(4564);
                    break;
                case (uint)OptionManagement.FolderType.CustAuthMarkExternal:
                    name = Glossary.GetString(3252);
                    break;
            }
            return name;
        }
    }
}
