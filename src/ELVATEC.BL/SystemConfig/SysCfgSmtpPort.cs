/*
 * Exposes the SMTP port as a typed config entry stored in the base class's integer value, and
 * checks it before passing the result to the shared validation handler.
 */
using System;
using ELVATEC.Base.Enums;
using telnorix.EntityBase.Common;
using ELVATEC.Base.Interfaces;
using PostSharp.Aspects;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgSmtpPort : BaseSystemConfig, ISOPCSystemConfig
    {

        public override void Validate(Action<bool, string> feedbackDelegate)
        {
            string errorMessage = string.Empty;

            // Zero and positive ports pass; any negative value, e.g. -1, fails and gets the
            // resource message.
            bool isValidate = (this.SmtpPort >= 0);

            if (!isValidate)
                errorMessage = Resources.PORT_NUMBER_must_be_greater_th;

            // The outcome and the message, left empty when valid, go to the shared handler along
            // with the caller's feedback delegate.
            EntityValidationHandler.HandleValidation(isValidate, errorMessage, feedbackDelegate);
        }

        #region ISOPCSystemConfig Members

        public override SysConfigTypes ConfigType
        {
            get { return SysConfigTypes.SMTP_PORT; }
        }

        #region 自定义变量属性

        /// <summary>
        /// SMTP端口号
        /// </summary>
        public int SmtpPort
        {
            // SmtpPort has no field of its own: it reads and writes the inherited
            // ConfigIntegerValue, so both names refer to one stored number.
            get { return ConfigIntegerValue; }
            set { ConfigIntegerValue = value; }
        }

        #endregion //自定义变量属性

        #endregion
    }
}
