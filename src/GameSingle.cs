using UnityEngine;

public class GameSingle : Game
{
    public SpriteRenderer dotSprite;
    public TrailRenderer dotTrail;

    public void UpdateSkin()
    {
        foreach (DotSkinInfo info in DotSkins.DotSkinInfos)
        {
            // There is no break, so a repeated code lets the last match win. With no match, the
            // dot stays as it is.
            if (info.skinCode == GameUser.Instance.curSkin)
            {
                // For example, skin 1 loads "tex/1-1".
                dotSprite.sprite = Resources.Load<Sprite>(string.Format("tex/{0}-1", info.skinCode));
                dotTrail.enabled = info.acceptTrail;
                dotTrail.startColor = info.trailColor;
                dotTrail.startWidth = info.trailWidth;
            }
        }
    }
}
