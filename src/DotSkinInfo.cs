using UnityEngine;

/// <summary>
/// Entries of DotSkins.DotSkinInfos, matched on skinCode.
/// </summary>
public class DotSkinInfo
{
    public enum SkinSellType
    {
        SKILLS,
        VIDEO
    }

    public int skinCode;
    public SkinSellType skinType;
    public int spendSkills;
    public bool acceptTrail;
    public Color trailColor;
    public float trailWidth;
}
