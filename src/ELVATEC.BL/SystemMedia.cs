/*
 * Builds a list of selectable entries from the combo items that belong to combo 1, ordered by
 * sci_order. Each entry carries the item's key, a translated description and the source row. The
 * unit of work resolved from the Unity container supplies the repository and is disposed once the
 * list is filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using telnorix.Base;
using telnorix.EntityBase;
using telnorix.EntityBase.Common;

using ELVATEC.Data;

using PostSharp.Aspects;

using Unity;

namespace ELVATEC.BL
{
    /// <summary>
    /// Summary description for SystemMedia.
    /// </summary>
    public static class SystemMedia
    {
        public static List<BaseEntityObject> GetSystemMediaForSelect(System.Globalization.CultureInfo cultureInfo)
        {
            List<BaseEntityObject> fileEntities = new List<BaseEntityObject>();

            using (var unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                ComboItemRepository comboItemRepository = unitOfWork.ComboItemRepository;

                // Only items whose sci_combo_id equals this value are read.
                const int fileCatalogSysCmbId = 1;

                Func<IQueryable<ComboItem>, IOrderedQueryable<ComboItem>> sort = q => q.OrderBy(r => r.sci_order);
                foreach (var fileCatalogCS in comboItemRepository.Get(filter: x => (x.sci_combo_id == fileCatalogSysCmbId), orderBy: sort, includeProperties: ""))
                {
                    // The sci_item value is looked up with TranslationHelper against the Resources
                    // type, so the description follows cultureInfo.
                    fileEntities.Add(new BaseEntityObject()
                    {
                        ID = fileCatalogCS.sci_key,
                        EntityDescription = TranslationHelper.GetDescription(fileCatalogCS.sci_item, cultureInfo, typeof(Resources)),
                        ObjectData = fileCatalogCS
                    });
                }
            }

            // The list is empty when no item matches.
            return fileEntities;
        }
    }
}
