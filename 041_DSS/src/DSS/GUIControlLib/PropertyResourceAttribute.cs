/*
 * Defines property attributes that carry GUI resource string IDs for a property's display name,
 * category and description, all sharing one base that stores the ID. A separate attribute tags a
 * property with its grid column type and a mutable read-only flag.
 */
using System;
using System.ComponentModel;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// GUIリソースの文字列LISTを参照するプロパティ属性クラス
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    class ResourceAttribute : Attribute
    {
        /// <summary>
        /// The ID is stored as given; it is looked up elsewhere, not validated here.
        /// </summary>
        private int stringID; // 文字列ID

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">文字列ID</param>
        public ResourceAttribute(int id)
        {
            this.stringID = id;
        }

        /// <summary>
        /// 文字列IDの取得
        /// </summary>
        public int StringID
        {
            get { return this.stringID; }
        }
    }

    /// <summary>
    /// プロパティのDisplayName属性クラス
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    class ResourceDisplayNameAttribute : ResourceAttribute
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">文字列ID</param>
        public ResourceDisplayNameAttribute(int id)
            : base(id)
        {
        }
    }

    /// <summary>
    /// プロパティのCategory属性クラス
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    class ResourceCategoryAttribute : ResourceAttribute
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">文字列ID</param>
        public ResourceCategoryAttribute(int id) :
            base(id)
        {
        }
    }


    /// <summary>
    /// Marks which grid column a property represents. PropertyResourceConverter rewrites ReadOnly
    /// on this attribute object each time it builds the property list.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    class ColumnTypeAttribute : Attribute
    {
        GeneralDataGridView.ColumnType columnType;
        bool readOnly;

        public ColumnTypeAttribute(GeneralDataGridView.ColumnType type)
        {
            this.columnType = type;
        }

        public GeneralDataGridView.ColumnType ColumnType
        {
            get { return this.columnType; }
        }

        /// <summary>
        /// Not set by the constructor, so it is false until a converter assigns it.
        /// </summary>
        public bool ReadOnly
        {
            get { return this.readOnly; }
            set { this.readOnly = value; }
        }
    }

    /// <summary>
    /// プロパティのDescription属性クラス
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    class ResourceDescriptionAttribute : ResourceAttribute
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">文字列ID</param>
        public ResourceDescriptionAttribute(int id)
            : base(id)
        {
        }
    }
}
