using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Each test builds the example's scene and plays as the player does.
public class SkinsTests
{
    /// <summary>
    /// 2^24 - 1 = 16777215, the entry the tests expect for an unlocked skin.
    /// </summary>
    const int full = (1 << 24) - 1;

    static GameUser Open(int points, int curSkin, params int[] keep)
    {
        // The scene is rebuilt, but GameUser.Instance and PlayerPrefs are static and outlive each
        // test, so every field is reset here.
        Program.Build();
        GameUser gu = GameUser.Instance;
        gu.curSkills = points;
        gu.curSkin = curSkin;
        gu.keepSkins = new List<int>(keep);
        gu.videoSkinDateStr = null;
        Program.Run("open");
        return gu;
    }

    static GameUser Saved()
    {
        return JsonUtility.FromJson<GameUser>(PlayerPrefs.GetString(GameUser.saveKey, null));
    }

    [Fact]
    public void TableLoadsAndReloads()
    {
        Program.Build();
        DotSkins.Init();
        List<DotSkinInfo> skins = DotSkins.DotSkinInfos;
        Assert.Equal(10, skins.Count);
        Assert.Equal(3, skins[3].spendSkills);
        Assert.True(skins[1].acceptTrail);
        Assert.Equal(0.4f, skins[1].trailWidth);
        Assert.Equal("#FF8800", Program.Hex(skins[1].trailColor));
        Assert.Equal(DotSkinInfo.SkinSellType.VIDEO, skins[2].skinType);
    }

    [Fact]
    public void OpeningPadsProgressAndShowsTheChosenRow()
    {
        // Two saved entries are padded to ten. Skin 7 sits in row 2 of three-column rows, and the
        // test expects that row to be shown in rows[1].
        Open(5, 7, 0, 0);
        Assert.Equal("5", Program.shop.labNowSP.text);
        Assert.Equal(10, Saved().keepSkins.Count);
        Assert.Equal("2", Program.rows[1].name);
    }

    [Fact]
    public void RowShowsUnlockedLockedAndVideoSkins()
    {
        // All entries are zero, so nothing is owned. Skin 0 still shows as chosen because it is
        // current.
        Open(0, 0, new int[10]);
        Assert.Equal("0-1*  #FFCC33", Program.Cell(0, 0));
        Assert.Equal("- 10 #00FF99", Program.Cell(0, 1));
        Assert.Equal("- video #009CFF", Program.Cell(0, 2));
        Assert.Equal("- 60 #FFFFFF", Program.Cell(2, 0));
    }

    [Fact]
    public void ChoosingReskinsTheDotAndChoosingAgainCloses()
    {
        Open(0, 0, 0, full);
        Program.Run("tap 0 1");
        Assert.Equal(1, Saved().curSkin);
        Assert.Equal("1-1*  #FFCC33", Program.Cell(0, 1));
        Assert.Equal("1-1, trail True #FF8800 0.4", Program.Dot());
        Program.Run("tap 0 1");
        Assert.True(Program.On(Program.home));
    }

    [Fact]
    public void LastPointUnlocksAndNoPointsChangesNothing()
    {
        // Skin 3 costs 3 and already holds 2, so the single point completes it.
        GameUser gu = Open(1, 0, 0, 0, 0, 2, 0);
        Program.Run("tap 1 0");
        Assert.Equal(full, Saved().keepSkins[3]);
        Assert.Equal("3-1  #FFCC33", Program.Cell(1, 0));
        Program.Run("tap 1 1");
        // With no points left, the tap leaves skin 4 at 0 and the label at 0.
        Assert.Equal(0, gu.keepSkins[4]);
        Assert.Equal("0", Program.shop.labNowSP.text);
    }

    [Fact]
    public void WatchedVideoUnlocksForTheDayAndSkippedDoesNot()
    {
        GameUser gu = Open(0, 0, new int[10]);
        Program.Run("tap 0 2");
        Program.Run("skip");
        Assert.Equal(0, gu.keepSkins[2]);
        Program.Run("tap 0 2");
        Program.Run("watch");
        Assert.Equal(full, Saved().keepSkins[2]);
        Assert.Equal(DateTime.UtcNow.ToString("D"), Saved().videoSkinDateStr);
        // Even with the entry cleared, today's video date shows skin 2 with a count instead of the
        // video mark.
        gu.keepSkins[2] = 0;
        Program.Run("close");
        Program.Run("open");
        Assert.Equal("- 20 #009CFF", Program.Cell(0, 2));
    }

    [Fact]
    public void LeavingReturnsHomeAndTheHandlersComeOff()
    {
        Open(0, 0, new int[10]);
        Program.Run("back");
        Assert.True(Program.On(Program.home));
        // Leaving removed the shop's back handler, so this press does not reopen or toggle the
        // shop.
        Program.Run("back");
        Program.shop.OnClose();
        Assert.False(Program.On(Program.shop));
        Program.Run("open");
        Program.Run("close");
        Assert.True(Program.On(Program.home));
        Program.Run("open");
        Program.shop.OnBackPanel();
        Assert.True(Program.On(Program.home));
    }
}
