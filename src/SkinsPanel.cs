/*
 * Shows the skins three to a grid row and tracks each skin's unlock progress in
 * GameUser.keepSkins, at the same index as DotSkins.DotSkinInfos. A locked skin is unlocked by
 * spending skill points one at a time. A video skin can instead be unlocked through an ad, once
 * per UTC date. OnEnable pads the progress list, positions the list view and subscribes the
 * back-key and ad handlers, and OnDisable removes them. cacheSelect carries the clicked index from
 * OnItemClick to the asynchronous OnAdsCallback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SkinsPanel : BasePanel
{
    public Text labNowSP;
    public ListView listView;
    public Color colorActived;//已解锁背景颜色
    /// <summary>
    /// True while the stored video date differs from today's, meaning a video unlock is still
    /// available today.
    /// </summary>
    bool todayVideoSkin;
    /// <summary>
    /// Index of the skin waiting for an ad result; -1 means none is pending.
    /// </summary>
    int cacheSelect = -1;

    public SkinsPanel() {}
    
    protected void Start()
    {
        //声明Panel
        base.Start();
    }

    /// <summary>
    /// 被挂起后弹出激活
    /// </summary>
    protected void OnEnable()
    {
        base.OnEnable();
        cacheSelect = -1;
        GameUser gu = GameUser.Instance;
        labNowSP.text = gu.curSkills.ToString();
        // The "D" long-date format follows the current culture, and the check is plain string
        // equality.
        string dateStr = System.DateTime.UtcNow.ToString("D");
        todayVideoSkin = gu.videoSkinDateStr != dateStr;
        
        // Padding with zeros gives every skin a progress entry before indexing; it saves only when
        // entries were added.
        if (DotSkins.DotSkinInfos.Count > gu.keepSkins.Count)
        {
            //需要扩充 因为目前增加皮肤后，玩家本地缓存不会表现出新增的皮肤
            for (int i = gu.keepSkins.Count; i < DotSkins.DotSkinInfos.Count; i++)
            {
                gu.keepSkins.Add(0);
            }
            GameUser.Save();
        }

        //定位到选中皮肤frame
        int idx = 0;
        // Picks the row that contains curSkin, e.g. curSkin 7 gives row 2. If no code matches, it
        // stays on row 0.
        for (int i = 0; i < DotSkins.DotSkinInfos.Count; i++)
        {
            if (DotSkins.DotSkinInfos[i].skinCode == GameUser.Instance.curSkin)
            {
                idx = i / 3;
                break;
            }
        }
        // Row count rounds up, so 7 skins give 1 + 6/3 = 3 rows. Init runs only while maxNum is
        // not yet set.
        if (listView.maxNum <= 0)
        {
            listView.Init(idx, 1 + (DotSkins.DotSkinInfos.Count - 1) / 3, new ListView.OnItemShow(OnItemShow));
        }
        listView.RefreshView(idx);

        // These subscriptions are removed in OnDisable, so reopening the panel does not stack
        // handlers.
        UIManager.selfInstance.kbl.onBackKeyEvent += OnBackKeyEvent;
        UIManager.selfInstance.VAinstance.mCallBack += OnAdsCallback;
    }

    protected void OnDisable()
    {
        base.OnDisable();
        UIManager.selfInstance.noAdsThisTime = false;
        UIManager.selfInstance.kbl.onBackKeyEvent -= OnBackKeyEvent;
        UIManager.selfInstance.VAinstance.mCallBack -= OnAdsCallback;
    }

    public override void OnBackPanel()
    {
        base.OnBackPanel();
    }

    void OnBackKeyEvent()
    {
        OnClose();
    }

    public void OnClose()
    {
        // Once isEnd is set, repeated close requests play no sound and switch no panel.
        if (isEnd)
            return;

        AudioSystem.PlayOneShotEffect("btn");

        NextPanel(UIManager.selfInstance.prePanel.gameObject);
    }

    public void OnItemShow(GameObject item, int index)
    {
        //此处get帧物体，设置数据，因为物体格式固定，所以比较简单
        GameUser gu = GameUser.Instance;
        SkinsItem si = item.GetComponent<SkinsItem>();
        // The last row can be partial; with 7 skins, row 2 fills only cell 0 and leaves cells 1
        // and 2 untouched.
        for (int i = 0; i < 3 && index * 3 + i < gu.keepSkins.Count && index * 3 + i < DotSkins.DotSkinInfos.Count; i++)
        {
            int itemIndex = index * 3 + i;
            DotSkinInfo dsInfo = DotSkins.DotSkinInfos[itemIndex];

            if (gu.keepSkins[itemIndex] >= dsInfo.spendSkills)
            {
                //设置解锁
                si.imgMvs[i].gameObject.SetActive(false);
                si.labCounts[i].text = string.Empty;
                si.imgBottoms[i].color = colorActived;
                si.imgBalls[i].gameObject.SetActive(true);
                // The sprite path comes from the skin code; code 7 loads "tex/7-1".
                si.imgBalls[i].sprite = Resources.Load<Sprite>(string.Format("tex/{0}-1", dsInfo.skinCode));
                if (gu.curSkin == dsInfo.skinCode)
                {
                    si.imgSelects[i].gameObject.SetActive(true);
                }
                else
                {
                    si.imgSelects[i].gameObject.SetActive(false);
                }
            }
            else
            {
                si.imgBalls[i].gameObject.SetActive(false);
                si.imgSelects[i].gameObject.SetActive(false);
                si.labCounts[i].text = string.Empty;
                si.imgMvs[i].gameObject.SetActive(false);
                //设置未解锁
                int leftNum = dsInfo.spendSkills - gu.keepSkins[itemIndex];
                // The background hue follows the points still needed. 0–4 maps to 21°–80°, so 2
                // gives 50.5°. 5–15 maps to 120°–180°, 16–30 to 190°–230° and 31–51 to 250°–360°.
                // Above 51 the color is left unchanged.
                if (leftNum < 5)
                {
                    si.imgBottoms[i].color = Color.HSVToRGB(Mathf.Lerp(21 / 360f, 80 / 360f, leftNum / 4.0f), 1, 1);
                }
                else if (leftNum < 16)
                {
                    float lerpT = (leftNum - 4) / 10.0f;
                    si.imgBottoms[i].color = Color.HSVToRGB(Mathf.Lerp(120 / 360f, 180 / 360f, lerpT), 1, 1);
                }
                else if (leftNum < 31)
                {
                    float lerpT = (leftNum - 15) / 15.0f;
                    si.imgBottoms[i].color = Color.HSVToRGB(Mathf.Lerp(190 / 360f, 230 / 360f, lerpT), 1, 1);
                }
                else if (leftNum <= 51)
                {
                    float lerpT = (leftNum - 30) / 20.0f;
                    si.imgBottoms[i].color = Color.HSVToRGB(Mathf.Lerp(250 / 360f, 360 / 360f, lerpT), 1, 1);
                }

                //针对视频特殊 然后不显示数量 换上视频魔皮
                if (dsInfo.skinType == DotSkinInfo.SkinSellType.VIDEO && todayVideoSkin)
                {
                    si.imgMvs[i].gameObject.SetActive(true);
                }
                else
                {
                    si.labCounts[i].text = leftNum.ToString();
                }
            }
        }
    }

    public void OnAdsCallback(int type, string msg)
    {
        // The skin is granted only for type 1 with "true" while a click is pending.
        if (type == 1)
        {
            if (msg == "true" && cacheSelect != -1)
            {
                GameUser gu = GameUser.Instance;
                DotSkinInfo dsInfo = DotSkins.DotSkinInfos[cacheSelect];
                string dateStr = System.DateTime.UtcNow.ToString("D");

                // 2^24 − 1 = 16777215 is at least any cost up to that value, so the cell shows as
                // unlocked and full.
                gu.keepSkins[cacheSelect] = (1 << 24) -1;
                // Storing today's date turns todayVideoSkin off until the date string changes.
                gu.videoSkinDateStr = dateStr;
                todayVideoSkin = false;
                cacheSelect = -1;
                GameUser.Save();
                listView.RefreshView(-1);
            }
            else
            {               
                
            }
        }
        else if (type == 0)
        {
        }
    }

    public void OnItemClick(GameObject item)
    {
        GameUser gu = GameUser.Instance;
        //获取它父节点索引等 被点到第几个进度点
        SkinsItem si = item.GetComponentInParent<SkinsItem>();
        // Row name times three plus cell name, so row "2", cell "1" is skin 7; both names must
        // parse as integers.
        int itemIndex = int.Parse(si.name) * 3 + int.Parse(item.name);//解决封装问题
        DotSkinInfo dsInfo = DotSkins.DotSkinInfos[itemIndex];

        if (gu.keepSkins[itemIndex] >= dsInfo.spendSkills)
        {
            // Clicking the skin already in use closes the panel.
            if (gu.curSkin == dsInfo.skinCode)
            {
                OnClose();
                return;
            }
            GameSingle gs = Game.main as GameSingle;
            // Selecting an unlocked skin saves it, updates the running game and redraws the grid.
            GameUser.Instance.curSkin = dsInfo.skinCode;
            GameUser.Save();
            gs.UpdateSkin();
            listView.RefreshView(-1);//刷新显示
            AudioSystem.PlayOneShotEffect("btn");
        }
        else
        {
            if (dsInfo.skinType == DotSkinInfo.SkinSellType.VIDEO && todayVideoSkin)
            {
                //call video回调 所以记录一下cache
                cacheSelect = itemIndex;
                AudioSystem.PlayOneShotEffect("btn");
                // The 107 call runs only when the 106 call returns "true".
                if (com.vector.VectorAds.invokeAds(106, string.Empty) == "true")
                {
                    //yes or no方式
                    com.vector.VectorAds.invokeAds(107, string.Empty);
                }

            }
            else if(gu.curSkills >= 1)
            {
                AudioSystem.PlayOneShotEffect("btn");
                // Each click spends one skill point and adds one progress step.
                gu.curSkills--;
                labNowSP.text = gu.curSkills.ToString();

                gu.keepSkins[itemIndex] += 1;
                // With cost 3, progress 2 becomes 3 and is raised to 16777215.
                if (gu.keepSkins[itemIndex] >= dsInfo.spendSkills)
                {
                    gu.keepSkins[itemIndex] = (1 << 24) - 1;//确保进度条显示满
                }
                GameUser.Save();
                listView.RefreshView(-1);//刷新显示
            }
            
        }

    }

    void Update()
    {
    }
}
