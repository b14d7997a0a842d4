using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One list row. Each array is indexed by column.
/// </summary>
public class SkinsItem : MonoBehaviour
{
    public Image[] imgBottoms;
    public Image[] imgBalls;
    public Image[] imgSelects;
    public Image[] imgMvs;
    public Text[] labCounts;
}
