namespace ELVATEC.BL.SystemConfig
{
    /// <summary>
    /// 系統設定總管理服務
    /// </summary>
    public partial class SysConfigGlobal
    {
        /// <summary>
        /// MDAEMON 註冊者資訊
        /// </summary>
        public static SysCfgMdaemonLicenceOwner MdaemonLicenceOwner { get { return GetConfig<SysCfgMdaemonLicenceOwner>(); } }

        /// <summary>
        /// 程式遞交日期
        /// </summary>
        public static SysCfgAsmReleaseDate AsmReleaseDate { get { return GetConfig<SysCfgAsmReleaseDate>(); } }
    }
}
