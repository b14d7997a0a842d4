/*
 * Builds the list of ball skins from the "binaryData/dotskins" table through
 * CSVReader.ReadCSVData. A single static instance holds the list, and DotSkinInfos exposes it.
 * Init clears the list and refills it, so calling Init again reloads the data rather than
 * appending to it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// DotSkins List of the game.
/// </summary>
public sealed class DotSkins
{
    private static readonly DotSkins instance = new DotSkins();
    //加载的所有小球信息

    private List<DotSkinInfo> dotSkinInfos = new List<DotSkinInfo>();
    public static List<DotSkinInfo> DotSkinInfos
    {
        get
        {
            return instance.dotSkinInfos;
        }
        private set { }
    }

    public static void Init()
    {
        instance.dotSkinInfos.Clear();
        List<List<string>> rows = CSVReader.ReadCSVData("binaryData/dotskins", 0);
        // Row 0 is skipped. Numeric cells go through float.Parse and are then truncated to int, so
        // "3.0" gives 3. A row index becomes the skin's index for progress tracking.
        for (int i = 1; i < rows.Count; i++)
        {
            DotSkinInfo di = new DotSkinInfo();
            di.skinCode = (int)float.Parse(rows[i][0]);
            di.skinType = (DotSkinInfo.SkinSellType)(int)float.Parse(rows[i][1]);
            di.spendSkills = (int)float.Parse(rows[i][2]);
            di.acceptTrail = int.Parse(rows[i][3]) == 1;
            ColorUtility.TryParseHtmlString(rows[i][4], out di.trailColor);
            di.trailWidth = float.Parse(rows[i][5]);
            instance.dotSkinInfos.Add(di);
        }
    }
}
