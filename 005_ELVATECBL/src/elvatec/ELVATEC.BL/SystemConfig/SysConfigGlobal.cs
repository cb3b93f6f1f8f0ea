namespace ELVATEC.BL.SystemConfig
{
    using PostSharp.Aspects;
    using PostSharp.Aspects.Internals;
    using PostSharp.ImplementationDetails_eb7bf4fb;
    using ELVATEC.BL.Base;
    using ELVATEC.BL.Data;
    using ELVATEC.BL.SystemConfig.Entities;

    public partial class SysConfigGlobal
    {
        public static SysCfgAppStatus ConfigAppStatus
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgAppStatus>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField1;
                args.TypedBinding = AppStatusBinding.singleton;
                args.LocationName = "ConfigAppStatus";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigAppStatus";
                AspectLocations.FieldAspect1.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgFileRepository ConfigFileRepository
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgFileRepository>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField2;
                args.TypedBinding = FileRepositoryBinding.singleton;
                args.LocationName = "ConfigFileRepository";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigFileRepository";
                AspectLocations.FieldAspect2.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgNewActivitiesCheckInterval ConfigNewActivitiesCheckInterval
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgNewActivitiesCheckInterval>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField3;
                args.TypedBinding = NewActivitiesCheckIntervalBinding.singleton;
                args.LocationName = "ConfigNewActivitiesCheckInterval";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigNewActivitiesCheckInterval";
                AspectLocations.FieldAspect3.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgNewActivitiesPopupTimeout ConfigNewActivitiesPopupTimeout
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgNewActivitiesPopupTimeout>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField4;
                args.TypedBinding = NewActivitiesPopupTimeoutBinding.singleton;
                args.LocationName = "ConfigNewActivitiesPopupTimeout";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigNewActivitiesPopupTimeout";
                AspectLocations.FieldAspect4.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgNumConcurrentLogins ConfigNumConcurrentLogins
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgNumConcurrentLogins>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField5;
                args.TypedBinding = NumConcurrentLoginsBinding.singleton;
                args.LocationName = "ConfigNumConcurrentLogins";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigNumConcurrentLogins";
                AspectLocations.FieldAspect5.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgSessionsTimeout ConfigSessionsTimeout
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgSessionsTimeout>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField6;
                args.TypedBinding = SessionsTimeoutBinding.singleton;
                args.LocationName = "ConfigSessionsTimeout";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigSessionsTimeout";
                AspectLocations.FieldAspect6.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgDatabaseType ConfigDatabaseType
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgDatabaseType>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField7;
                args.TypedBinding = DatabaseTypeBinding.singleton;
                args.LocationName = "ConfigDatabaseType";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigDatabaseType";
                AspectLocations.FieldAspect7.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgDatabaseStatus ConfigDatabaseStatus
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgDatabaseStatus>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField8;
                args.TypedBinding = DatabaseStatusBinding.singleton;
                args.LocationName = "ConfigDatabaseStatus";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigDatabaseStatus";
                AspectLocations.FieldAspect8.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgSqlexecTimeout ConfigSqlexecTimeout
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgSqlexecTimeout>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField9;
                args.TypedBinding = SqlexecTimeoutBinding.singleton;
                args.LocationName = "ConfigSqlexecTimeout";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigSqlexecTimeout";
                AspectLocations.FieldAspect9.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgMaxLogSize ConfigMaxLogSize
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgMaxLogSize>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField10;
                args.TypedBinding = MaxLogSizeBinding.singleton;
                args.LocationName = "ConfigMaxLogSize";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigMaxLogSize";
                AspectLocations.FieldAspect10.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgInstLang ConfigInstLang
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgInstLang>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField11;
                args.TypedBinding = InstLangBinding.singleton;
                args.LocationName = "ConfigInstLang";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigInstLang";
                AspectLocations.FieldAspect11.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgSmtpServer ConfigSmtpServer
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgSmtpServer>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField12;
                args.TypedBinding = SmtpServerBinding.singleton;
                args.LocationName = "ConfigSmtpServer";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigSmtpServer";
                AspectLocations.FieldAspect12.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgSmtpPort ConfigSmtpPort
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgSmtpPort>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField13;
                args.TypedBinding = SmtpPortBinding.singleton;
                args.LocationName = "ConfigSmtpPort";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigSmtpPort";
                AspectLocations.FieldAspect13.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgSmtpLogin ConfigSmtpLogin
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgSmtpLogin>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField14;
                args.TypedBinding = SmtpLoginBinding.singleton;
                args.LocationName = "ConfigSmtpLogin";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigSmtpLogin";
                AspectLocations.FieldAspect14.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgSmtpPassword ConfigSmtpPassword
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgSmtpPassword>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField15;
                args.TypedBinding = SmtpPasswordBinding.singleton;
                args.LocationName = "ConfigSmtpPassword";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigSmtpPassword";
                AspectLocations.FieldAspect15.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgSmtpConnectionType ConfigSmtpConnectionType
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgSmtpConnectionType>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField16;
                args.TypedBinding = SmtpConnectionTypeBinding.singleton;
                args.LocationName = "ConfigSmtpConnectionType";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigSmtpConnectionType";
                AspectLocations.FieldAspect16.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgMailSubjectPrefix ConfigMailSubjectPrefix
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgMailSubjectPrefix>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField17;
                args.TypedBinding = MailSubjectPrefixBinding.singleton;
                args.LocationName = "ConfigMailSubjectPrefix";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigMailSubjectPrefix";
                AspectLocations.FieldAspect17.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgManageLocalMdaemon ConfigManageLocalMdaemon
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgManageLocalMdaemon>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField18;
                args.TypedBinding = LocalMdaemonSettingBinding.singleton;
                args.LocationName = "ConfigManageLocalMdaemon";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigManageLocalMdaemon";
                AspectLocations.FieldAspect18.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgProdName ConfigProdName
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgProdName>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField19;
                args.TypedBinding = ProdNameBinding.singleton;
                args.LocationName = "ConfigProdName";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigProdName";
                AspectLocations.FieldAspect19.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgProdLicenceKey ConfigProdLicenceKey
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgProdLicenceKey>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField20;
                args.TypedBinding = ProdLicenceKeyBinding.singleton;
                args.LocationName = "ConfigProdLicenceKey";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigProdLicenceKey";
                AspectLocations.FieldAspect20.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgActivationCode ConfigActivationCode
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgActivationCode>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField21;
                args.TypedBinding = ActivationCodeBinding.singleton;
                args.LocationName = "ConfigActivationCode";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigActivationCode";
                AspectLocations.FieldAspect21.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgActivationDate ConfigActivationDate
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgActivationDate>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField22;
                args.TypedBinding = ActivationDateBinding.singleton;
                args.LocationName = "ConfigActivationDate";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigActivationDate";
                AspectLocations.FieldAspect22.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgActivationLink ConfigActivationLink
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgActivationLink>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField23;
                args.TypedBinding = ActivationLinkBinding.singleton;
                args.LocationName = "ConfigActivationLink";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigActivationLink";
                AspectLocations.FieldAspect23.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgDeactivationLink ConfigDeactivationLink
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgDeactivationLink>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField24;
                args.TypedBinding = DeactivationLinkBinding.singleton;
                args.LocationName = "ConfigDeactivationLink";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigDeactivationLink";
                AspectLocations.FieldAspect24.OnGetValue(args);
                return args.TypedValue;
            }
        }

        public static SysCfgProdLicenceOwner ConfigProdLicenceOwner
        {
            get
            {
                var args = new LocationInterceptionArgsImpl<SysCfgProdLicenceOwner>(null, Arguments.Empty);
                args.Location = AspectLocations.LocatedField25;
                args.TypedBinding = ProdLicenceOwnerBinding.singleton;
                args.LocationName = "ConfigProdLicenceOwner";
                args.LocationFullName = "ELVATEC.BL.SystemConfig.SysConfigGlobal.ConfigProdLicenceOwner";
                AspectLocations.FieldAspect25.OnGetValue(args);
                return args.TypedValue;
            }
        }
    }
}
