/*
 * Keeps a row or a column of clones of the hidden itemPrefab, one per index, placed itemSpace
 * apart from the template's position. Init sets the direction and destroys existing clones.
 * UpdateListItem removes or adds clones at the end to reach the requested count. Each new clone's
 * NGUI click is routed through OnClickItem to the optional click delegate. GetItemList returns the
 * live list, not a copy.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 循环列表：按数量从模板itemPrefab生成子项(名字为序号)
/// </summary>
public class LoopScrollView_ZX : MonoBehaviour
{
    public delegate void OnItemChange(GameObject go);

    public UIWidget itemPrefab;         //子项模板
    public float itemSpace = 100f;      //子项间距

    private bool mIsVertical = true;
    private OnItemChange mOnItemChange;
    private OnItemChange mOnClickItem;
    private List<UIWidget> mItemList = new List<UIWidget>();

    public void Init(bool isVertical)
    {
        mIsVertical = isVertical;
        // The template stays in the hierarchy but hidden; each clone is activated on its own.
        itemPrefab.gameObject.SetActive(false);
        for (int i = 0; i < mItemList.Count; i++)
        {
            Destroy(mItemList[i].gameObject);
        }
        mItemList.Clear();
    }

    public void SetDelegate(OnItemChange onItemChange, OnItemChange onClickItem = null)
    {
        mOnItemChange = onItemChange;
        mOnClickItem = onClickItem;
    }

    /// <summary>
    /// 设置子项数量
    /// </summary>
    public void UpdateListItem(int count)
    {
        // Shrinking removes clones from the end, so the remaining clones keep their names and
        // positions.
        while (mItemList.Count > count)
        {
            UIWidget last = mItemList[mItemList.Count - 1];
            mItemList.RemoveAt(mItemList.Count - 1);
            Destroy(last.gameObject);
        }
        while (mItemList.Count < count)
        {
            int index = mItemList.Count;
            // Clones are created as siblings of the template, under its parent.
            GameObject go = NGUITools.AddChild(itemPrefab.transform.parent.gameObject, itemPrefab.gameObject);
            go.name = index.ToString();
            // Example: in vertical mode with itemSpace 100, clone 2 sits 200 below the template.
            go.transform.localPosition = itemPrefab.transform.localPosition + (mIsVertical ? new Vector3(0, -itemSpace * index, 0) : new Vector3(itemSpace * index, 0, 0));
            go.SetActive(true);
            UIEventListener.Get(go).onClick = OnClickItem;
            mItemList.Add(go.GetComponent<UIWidget>());
        }
    }

    public List<UIWidget> GetItemList()
    {
        return mItemList;
    }

    void OnClickItem(GameObject go)
    {
        // With no click delegate set, clicks are ignored.
        if (mOnClickItem != null)
        {
            mOnClickItem(go);
        }
    }
}
