/*
 * Wraps the AsmReleaseDate configuration entry, storing its value as a string in the inherited
 * SystemConfigEntity's cfg_value.
 */
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;

namespace ELVATEC.BL.SystemConfig
{
  public class SysCfgAsmReleaseDate : BaseSystemConfig, ISOPCSystemConfig
  {
    #region Public properties
    public override SysConfigTypes ConfigType => SysConfigTypes.AsmReleaseDate;

    /// <summary>
    /// No parsing or validation happens here, so any string is stored and returned unchanged.
    /// </summary>
    public string AsmReleaseDate
    {
      get { return SystemConfigEntity.cfg_value; }
      set { SystemConfigEntity.cfg_value = value; }
    }
    #endregion
  }
}
