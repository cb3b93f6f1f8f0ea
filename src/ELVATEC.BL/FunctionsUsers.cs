/*
 * Loads system PPC function rows and function-user view rows through a unit of work resolved from
 * the Unity container, sorted according to a grid column name and direction. Each method first
 * maps the column name to an ordering delegate, then opens a unit of work for that call only and
 * materializes the list before disposing it. Any exception during the fetch is swallowed, so
 * callers get an empty list instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PostSharp.Aspects;
using ELVATEC.Data;
using Unity;
using telnorix.Base;

namespace ELVATEC.BL
{
    public static class FunctionsUsers
    {
        [Trace]
        public static List<SystemPPCFunction> GetFunction(string sortColumn, ListSortDirection sortDirection)
        {
            List<SystemPPCFunction> items = null;

            // Default ordering, ascending by key; it is kept when sortColumn matches no case.
            Func<IQueryable<SystemPPCFunction>, IOrderedQueryable<SystemPPCFunction>> orderBy = source => source.OrderBy(r => r.spf_key);

            // The match ignores case, so "colFunction" selects COLFUNCTION; sortColumn must not be
            // null, because ToUpper runs outside the try.
            switch (sortColumn.ToUpper())
            {
                case "COLFUNCTION":
                    orderBy = source => sortDirection == ListSortDirection.Ascending ? source.OrderBy(r => r.spf_key) : source.OrderByDescending(r => r.spf_key);
                    break;
            }

            // Presetting an empty list means a failed fetch returns an empty list, not null.
            items = new List<SystemPPCFunction>();
            try
            {
                using (var UoW = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    items = UoW.SystemPPCFunctionRepository.Get(null, orderBy).ToList();
                }
            }
            catch { }

            return items;
        }

        [Trace]
        public static List<ViewFuncionUser> GetItemsForReport(string sortColumn, ListSortDirection sortDirection)
        {
            List<ViewFuncionUser> items = null;

            // By default rows are grouped by function key, then ordered by last name and first
            // name within each key.
            Func<IQueryable<ViewFuncionUser>, IOrderedQueryable<ViewFuncionUser>> orderBy = source => source.OrderBy(r => r.spf_key).ThenBy(r => r.usr_lastname).ThenBy(r => r.usr_firstname);
            switch (sortColumn.ToUpper())
            {
                case "COLFUNCTION":
                    // Descending reverses all three keys, not just the function key.
                    orderBy = source => sortDirection == ListSortDirection.Ascending ? source.OrderBy(r => r.spf_key).ThenBy(r => r.usr_lastname).ThenBy(r => r.usr_firstname) : source.OrderByDescending(r => r.spf_key).ThenByDescending(r => r.usr_lastname).ThenByDescending(r => r.usr_firstname);
                    break;
                case "COLUSERLASTNAME":
                    // Sorting on a single name column leaves rows with equal names in no defined
                    // order.
                    orderBy = source => sortDirection == ListSortDirection.Ascending ? source.OrderBy(r => r.usr_lastname) : source.OrderByDescending(r => r.usr_lastname);
                    break;
                case "COLUSERFIRSTNAME":
                    orderBy = source => sortDirection == ListSortDirection.Ascending ? source.OrderBy(r => r.usr_firstname) : source.OrderByDescending(r => r.usr_firstname);
                    break;
                case "COLSTATUS":
                    orderBy = source => sortDirection == ListSortDirection.Ascending ? source.OrderBy(r => r.usr_is_present) : source.OrderByDescending(r => r.usr_is_present);
                    break;
            }

            items = new List<ViewFuncionUser>();
            try
            {
                using (var UoW = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    // Only rows whose usr_is_deleted equals 0 are returned.
                    items = UoW.ViewFuncionUserRepository.Get(r => r.usr_is_deleted == 0, orderBy).ToList();
                }
            }
            catch { }

            return items;
        }
    }
}
