/*
 * Routes clicks on menu entries. A third-level entry with fourth-level children is passed to
 * toDetailOnClickListener so that list can be opened. A leaf, meaning a third-level entry with no
 * children or any fourth-level entry, goes to FunctionDispatcher as the pair of the second-level
 * NameId and the item's NameId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// item点击分发处理
    /// </summary>
    public static class ItemClickDelegate
    {
        /// <summary>
        /// If nothing has been assigned here, clicks on entries that have children do nothing.
        /// </summary>
        public static Action
            <
                SecondLevelFunctionsEntity,
                ThirdLevelFunctionsEntity,
                List<FourLevelFunctionsEntity>>
            toDetailOnClickListener;

        public static void OnItemClick(SecondLevelFunctionsEntity secondLevelFunctionsEntity, BaseListData baseList)
        {
            if (baseList == null)
            {
                Debug.LogError($"ItemClickDelegate OnItemClick baseList is null...");
                return;
            }

            // The exact runtime type is compared, so a subclass of either entity type matches
            // neither branch and is ignored.
            if (typeof(ThirdLevelFunctionsEntity) == baseList.GetType())
            {
                var thirdLevelFunctionsEntity = (ThirdLevelFunctionsEntity) baseList;
                if (thirdLevelFunctionsEntity.HasFourFunctions() == true)
                {
                    toDetailOnClickListener?.Invoke(secondLevelFunctionsEntity, thirdLevelFunctionsEntity, thirdLevelFunctionsEntity.FourLevelFunctionsEntities);
                }
                else
                {
                    // Without a second-level parent there is no key pair to dispatch, so the leaf
                    // click is dropped without a log.
                    if (secondLevelFunctionsEntity != null)
                    {
                        FunctionDispatcher.HandleItemClick(secondLevelFunctionsEntity.NameId,thirdLevelFunctionsEntity.NameId);
                    }
                }
            }
            else if(typeof(FourLevelFunctionsEntity) == baseList.GetType())
            {
                if (secondLevelFunctionsEntity != null)
                {
                    FunctionDispatcher.HandleItemClick(secondLevelFunctionsEntity.NameId,baseList.NameId);
                }
            }
        }
    }
}
