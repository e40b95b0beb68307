/*
 * Syncs a pool of list-item components to a data list. Existing items are reused by index, missing
 * ones are cloned from a source object under a root, surplus ones are closed, and then the grid is
 * repositioned. Cloned items are added to the caller's item list, so the pool grows across calls
 * and nothing here removes items from it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIUpdateItemUtility
{
    public static void UpdateItem<D,I>(List<D> dataList, List<I> itemList,GameObject souceGo, Transform root,UIGrid grid) where I:Component,IUtilityItem
    {

        if (dataList != null && dataList.Count > 0)
        {
            int dataCount = dataList.Count;
            int itemCount = itemList.Count;

            int i;
            for (i = 0; i < dataCount; i++)
            {
                D data = dataList[i];
                I item = null;
                // With 5 data and 3 items, indices 0 to 2 reuse items and 3 to 4 clone new ones;
                // with 2 data, items from index 2 on are closed by the loop below.
                if (i < itemCount)
                {
                    item = itemList[i];
                }
                else
                {
                    item = GenerateItem<I>(souceGo, itemList, root);
                }

                // A null data entry leaves its item as it was, neither set up nor closed.
                if (item != null && data != null)
                {
                    item.Setup<D>(data);
                }
            }

            for (; i < itemCount;i++ )
            {
                I item = itemList[i];
                item.CloseSelf();
            }
            grid.Reposition();
        }
        else if(itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                I item = itemList[i];
                item.CloseSelf();
            }
        }
    }


    static T GenerateItem<T>(GameObject sourceItemGo, List<T> itemList,Transform root) where T:Component
    {
        if (sourceItemGo != null)
        {
            GameObject itemGo = MonoBehaviour.Instantiate(sourceItemGo) as GameObject;
            if (itemGo != null)
            {
                // After reparenting, local rotation and scale are reset so the clone uses identity
                // values under the root.
                itemGo.transform.parent = root;
                itemGo.transform.localRotation = Quaternion.identity;
                itemGo.transform.localScale = Vector3.one;
                T item = itemGo.GetComponent<T>();
                itemGo = null;
                if (item != null && itemList != null)
                {
                    itemList.Add(item);
                }
                return item;
            }
        }
        Debug.LogError("Generate Item Error !!");
        return null;
    }
}
