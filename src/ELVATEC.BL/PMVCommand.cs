/*
 * Reads and writes PMV command records through a unit of work resolved from the Unity container.
 * Only the command with the highest tpc_key is ever read. GetPendingCommand returns it if it has
 * never been downloaded, and GetLastCommand returns it while stamping its download dates. A
 * pending check followed by GetLastCommand therefore marks that command as downloaded. Create
 * inserts a new record.
 */
using Gurock.SmartInspect.PostSharp;
using Unity;
using Unity.Resolution;
using ELVATEC.Data;
using System;
using System.Linq;
using telnorix.Base;

namespace ELVATEC.BL
{
    [SmartInspectMethod]
    public class PMVCommand
    {
        public static ELVATEC.Data.PMVCommand GetLastCommand()
        {
            ELVATEC.Data.PMVCommand command;
            using (UnitOfWork unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>(new ResolverOverride[0]))
            {
                // A null filter means all rows. FirstOrDefault after descending key order yields
                // the newest command, or null when the table is empty.
                command = unitOfWork.PMVCommandRepository.Get((System.Linq.Expressions.Expression<Func<ELVATEC.Data.PMVCommand, bool>>) null, (Func<System.Linq.IQueryable<ELVATEC.Data.PMVCommand>, System.Linq.IOrderedQueryable<ELVATEC.Data.PMVCommand>>) (q => q.OrderByDescending(r => r.tpc_key)), "").FirstOrDefault();
                if (command != null)
                {
                    // The first download date is set only once, while the last download date is
                    // refreshed on every call.
                    if (!command.tpc_first_download_date.HasValue)
                    {
                        command.tpc_first_download_date = new DateTime?(DateTime.Now);
                        command.tpc_last_download_date = new DateTime?(DateTime.Now);
                    }
                    else
                        command.tpc_last_download_date = new DateTime?(DateTime.Now);
                    unitOfWork.PMVCommandRepository.Update(command);
                    unitOfWork.Save();
                }
            }
            return command;
        }

        public static ELVATEC.Data.PMVCommand GetPendingCommand()
        {
            ELVATEC.Data.PMVCommand command;
            using (UnitOfWork unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>(new ResolverOverride[0]))
                command = unitOfWork.PMVCommandRepository.Get((System.Linq.Expressions.Expression<Func<ELVATEC.Data.PMVCommand, bool>>) null, (Func<System.Linq.IQueryable<ELVATEC.Data.PMVCommand>, System.Linq.IOrderedQueryable<ELVATEC.Data.PMVCommand>>) (q => q.OrderByDescending(r => r.tpc_key)), "").FirstOrDefault();
            // A newest command that was already downloaded hides any older undownloaded one, since
            // only the newest is checked. This method saves nothing.
            if (command != null && !command.tpc_first_download_date.HasValue)
                return command;
            return (ELVATEC.Data.PMVCommand) null;
        }

        public static int Create(ELVATEC.Data.PMVCommand newCommand)
        {
            try
            {
                using (UnitOfWork unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>(new ResolverOverride[0]))
                {
                    unitOfWork.PMVCommandRepository.Insert(newCommand);
                    unitOfWork.Save();
                }
                // 0 means saved. Any exception is logged and turned into 1 instead of propagating.
                return 0;
            }
            catch (Exception ex)
            {
                Gurock.SmartInspect.SiAuto.Main.LogException(ex);
                return 1;
            }
        }
    }
}
