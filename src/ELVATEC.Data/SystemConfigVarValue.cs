/*
 * Reads a system configuration value by its config id from the repository and returns it as an int
 * or a string, falling back to a default when it can't be read. Each overload resolves its own
 * UnitOfWork from the Unity container and disposes it before returning.
 */
using System.Linq;
using Unity;
using Unity.Resolution;
using ELVATEC.Base.Enums;
using telnorix.Base;
using System;
namespace ELVATEC.Data
{
    public class SystemConfigVarValue
    {
        /// <summary>
        ///     返回配置值
        /// </summary>
        public static int Get(SysConfigTypes configVar) {
            int num;
            int num2;
            using (var unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>(new ResolverOverride[0])) {
                num = 0;
                if (configVar == SysConfigTypes.SQL_ExecuteLongTime) {
                    // SQL_ExecuteLongTime falls back to 300 when no value can be read; every other
                    // key falls back to 0.
                    num = 300;
                }
                num2 = Get(configVar, num);
            }
            return num2;
        }

        /// <summary>
        ///     返回配置值
        /// </summary>
        public static int Get(SysConfigTypes configVar, int defaultValue = 0) {
            int num4;
            using (var unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>(new ResolverOverride[0])) {
                int num;
                try
                {
                    // A missing row (First throws), a null value or non-numeric text such as "abc"
                    // all land in the catch and yield defaultValue.
                    num = int.Parse(unitOfWork.SystemConfigRepository.Get(c => c.ConfigId==((int)configVar)).First().cfg_value);
                }
                catch {
                    num = defaultValue;
                }
                num4 = num;
            }
            return num4;
        }

        /// <summary>
        /// 返回配置值
        /// </summary>
        public static string Get(SysConfigTypes configVar, [System.Runtime.InteropServices.Optional]string defaultStrValue)
        {

            using (var unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>(new ResolverOverride[0]))
            {
                string str;
                try
                {
                    string cfg_value = unitOfWork.SystemConfigRepository.Get(c => c.ConfigId == ((int)configVar)).First().cfg_value;
                    // A stored null or empty string is replaced by defaultStrValue, and so is a
                    // missing row through the catch.
                    str = !String.IsNullOrEmpty(cfg_value) ? cfg_value : defaultStrValue;
                }
                catch
                {
                    str = defaultStrValue;
                }

               
                return str;
            }
        }
    }
}
