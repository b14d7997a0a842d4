using System.Collections.Generic;
using UnityEngine;

public class GameUser
{
    public const string saveKey = "GameUser";
    static GameUser instance;

    public int curSkills;
    public int curSkin;
    public List<int> keepSkins = new List<int>();
    public string videoSkinDateStr;

    public static GameUser Instance
    {
        get
        {
            if (instance == null)
            {
                string json = PlayerPrefs.GetString(saveKey, string.Empty);
                // Loaded once, on first access. Later PlayerPrefs changes are not reread. An empty
                // save gives a fresh user.
                instance = json.Length > 0 ? JsonUtility.FromJson<GameUser>(json) : new GameUser();
            }
            return instance;
        }
    }

    public static void Save()
    {
        // Writes the whole user as JSON under saveKey.
        PlayerPrefs.SetString(saveKey, JsonUtility.ToJson(Instance));
    }
}
