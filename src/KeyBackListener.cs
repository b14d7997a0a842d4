using System;
using UnityEngine;

public class KeyBackListener : MonoBehaviour
{
    public event Action onBackKeyEvent;

    void Update()
    {
        // Fires only on the frame of the press, and only when a handler is attached.
        if (Input.GetKeyDown(KeyCode.Escape) && onBackKeyEvent != null)
        {
            onBackKeyEvent();
        }
    }
}
