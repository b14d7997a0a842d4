using UnityEngine;
using com.vector;

public class UIManager : MonoBehaviour
{
    public static UIManager selfInstance;
    public KeyBackListener kbl;
    public VectorAds VAinstance;
    public BasePanel prePanel;
    public bool noAdsThisTime;

    void Awake()
    {
        selfInstance = this;
        // Loads the skin table before any panel reads it.
        DotSkins.Init();
    }
}
