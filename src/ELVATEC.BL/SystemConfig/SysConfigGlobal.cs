/*////////////////////////////////////////////////////////////////////////////////
Projeckt;   ELVATEC
Modul:      BL
File:       BL/SystemConfig/SysConfigGlobal.cs

Systemglobale Einstellungen
 
////////////////////////////////////////////////////////////////////////////////*/

using Unity;
using ELVATEC.Data;
using telnorix.Base;

namespace ELVATEC.BL.SystemConfig
{
	/// <summary>
	/// Systemglobale Einstellungen
	/// </summary>
	public partial class SysConfigGlobal
	{
        #region properties
        /// <summary>
		/// Systemkonfiguration: Mdaemon: Anzahl Benutzer erlaubt für die Lizenz
		/// </summary>
		[Cache]
		public static SysCfgMdaemonLicenceSize ConfigMdaemonLicenceSize
		{
			get
			{
				return GetConfig<SysCfgMdaemonLicenceSize>();
			}
		}
		/// <summary>
		/// Systemkonfiguration: Mdaemon: Lizenztyp
		/// </summary>
		[Cache]
		public static SysCfgMdaemonLicenceType ConfigMdaemonLicenceType
		{
			get
			{
				return GetConfig<SysCfgMdaemonLicenceType>();
			}
		}
		/// <summary>
		/// Systemkonfiguration: Mdaemon: Lizenzinhaber
		/// </summary>
		[Cache]
		public static SysCfgMdaemonLicenceOwner ConfigMdaemonLicenceOwner
		{
			get
			{
				return GetConfig<SysCfgMdaemonLicenceOwner>();
			}
		}
		/// <summary>
		/// Release Date of Software Package
		/// </summary>
		[Cache]
		public static SysCfgAsmReleaseDate ConfigAsmReleaseDate
		{
			get
			{
				return GetConfig<SysCfgAsmReleaseDate>();
			}
		}

		#endregion

		/// <summary>
		/// Resolves a UnitOfWork from the Unity container for each call and disposes it before
		/// returning, so the returned object outlives its unit of work. T needs a parameterless
		/// constructor. Repository exceptions are not caught and reach the caller.
		/// </summary>
		private static T GetConfig<T>() where T : ELVATEC.Base.Interfaces.ISysCfg, new()
		{
			T rV = default(T);

			using (var work = UnityContainerExtensions.Resolve<ELVATEC.Data.UnitOfWork>(UnityHelper.Container))
			{
				rV = work.SystemConfigRepository.GetConfiguration<T>();
			}


			return rV;
		}
	}
}
