using UnityEngine;

public class Game : MonoBehaviour
{
    public static Game main;

    protected void Awake()
    {
        // The last Game to wake becomes main.
        main = this;
    }
}
