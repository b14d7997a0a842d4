// Stand-in for the ad SDK, which cannot run here: a video is always ready (106), and once started
// (107) it plays until the host ends it.
using System;
using UnityEngine;

namespace com.vector
{
    public class VectorAds : MonoBehaviour
    {
        public event Action<int, string> mCallBack;
        static bool playing;

        public static string invokeAds(int code, string param)
        {
            playing = playing || code == 107;
            return code == 106 ? "true" : string.Empty;
        }

        public void EndVideo(bool watched)
        {
            if (playing && mCallBack != null)
            {
                mCallBack(1, watched ? "true" : "false");
            }
            playing = false;
        }
    }
}
