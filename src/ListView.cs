using System;
using UnityEngine;

public class ListView : MonoBehaviour
{
    public delegate void OnItemShow(GameObject item, int index);

    public GameObject[] items;
    public int maxNum;
    int firstIndex;
    OnItemShow onItemShow;

    public void Init(int index, int maxNum, OnItemShow onItemShow)
    {
        this.maxNum = maxNum;
        this.onItemShow = onItemShow;
    }

    public void RefreshView(int index)
    {
        if (index >= 0)
        {
            // Clamps so the window ends at the list's end. With maxNum 10, 3 items and index 8,
            // the first index is 7. A negative index keeps the last position.
            firstIndex = Math.Max(0, Math.Min(index, maxNum - items.Length));
        }
        for (int i = 0; i < items.Length; i++)
        {
            int row = firstIndex + i;
            // Items past maxNum are hidden and get no callback.
            items[i].SetActive(row < maxNum);
            if (row < maxNum)
            {
                // The item is renamed to its row index.
                items[i].name = row.ToString();
                onItemShow(items[i], row);
            }
        }
    }
}
