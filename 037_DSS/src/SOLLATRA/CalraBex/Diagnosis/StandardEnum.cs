using System;

namespace SOLLATRA.CalraBex.Diagnosis
{
    /// <summary>
    /// 表示安装类型的枚举类。
    /// </summary>
    public enum StandardInstallMode
    {
        /// <summary>
        /// 单机配置。
        /// </summary>
        STANDARD_STANDALONE = 0,
        /// <summary>
        /// 分布式配置。
        /// </summary>
        STANDARD_WORKGROUP = 1,
        /// <summary>
        /// 集中式配置。
        /// </summary>
        STANDARD_CENTRAL = 2,
        /// <summary>
        /// 无效类型。
        /// </summary>
        STANDARD_INVALID = -1
    }

    /// <summary>
    /// 表示管理模式的枚举类。
    /// </summary>
    public enum StandardManagementMode
    {
        /// <summary>
        /// 个人模式。
        /// </summary>
        STANDARD_INDIVIDUAL = 0,
        /// <summary>
        /// 团队模式。
        /// </summary>
        STANDARD_ALLUSERS = 1,
        /// <summary>
        /// 文件仓库服务器模式。
        /// </summary>
        STANDARD_REPOSITORY = 10,
        /// <summary>
        /// 无效类型。
        /// </summary>
        STANDARD_INVALID = -1
    }

    /// <summary>
    /// 表示模块类型的枚举类。
    /// </summary>
    [Flags]
    public enum StandardModule
    {
        /// <summary>
        /// 没有模块类型。
        /// </summary>
        STANDARD_NONE = 0,
        /// <summary>
        /// 数据管理（Data Manager）。
        /// </summary>
        STANDARD_DM = 1,
        /// <summary>
        /// 任务管理（Task Manager）。
        /// </summary>
        STANDARD_TM = 2,
        /// <summary>
        /// 数据管理（Data Manager）和任务管理（Task Manager）。
        /// </summary>
        STANDARD_DMTM = 3
    }
}
