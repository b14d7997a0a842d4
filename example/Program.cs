// The example plays Unity's part: it builds the scene that the editor would hold, sends the
// buttons' and the device's events read from standard input, and prints the screen after each.
using System;
using UnityEngine;
using UnityEngine.UI;

public class Program
{
    public static BasePanel home;
    public static SkinsPanel shop;
    public static SkinsItem[] rows = new SkinsItem[3];
    public static GameSingle game;

    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            // The save is stored before Build, so the first read of GameUser.Instance loads it.
            PlayerPrefs.SetString(GameUser.saveKey, args[0]);
        }
        Build();
        // Starts with an empty line so the screen is printed once before any input; an empty line
        // matches no command. The loop ends when standard input ends.
        for (string line = string.Empty; line != null; line = Console.ReadLine())
        {
            Run(line);
            Print();
        }
    }

    public static void Build()
    {
        GameObject manager = new GameObject("UIManager");
        // UIManager goes first: its Awake sets selfInstance and runs DotSkins.Init, which the
        // panels use.
        UIManager ui = manager.AddComponent<UIManager>();
        ui.kbl = manager.AddComponent<KeyBackListener>();
        ui.VAinstance = manager.AddComponent<com.vector.VectorAds>();
        game = Add<GameSingle>("game", null);
        game.dotSprite = Add<SpriteRenderer>("dot", game.gameObject);
        game.dotTrail = game.dotSprite.gameObject.AddComponent<TrailRenderer>();
        home = Add<BasePanel>("home", null);
        GameObject panel = new GameObject("skins");
        // The panel starts inactive so that opening it changes its state and sends OnEnable;
        // SetActive(true) on an active object sends nothing.
        panel.SetActive(false);
        shop = panel.AddComponent<SkinsPanel>();
        shop.colorActived = new Color(1, 0.8f, 0.2f);
        shop.labNowSP = Add<Text>("points", panel);
        shop.listView = Add<ListView>("list", panel);
        shop.listView.items = new GameObject[3];
        for (int r = 0; r < 3; r++)
        {
            SkinsItem si = rows[r] = Add<SkinsItem>(r.ToString(), panel);
            shop.listView.items[r] = si.gameObject;
            si.imgBottoms = new Image[3];
            si.imgBalls = new Image[3];
            si.imgSelects = new Image[3];
            si.imgMvs = new Image[3];
            si.labCounts = new Text[3];
            for (int c = 0; c < 3; c++)
            {
                // A bare component only makes the cell object. The cell is the parent of its
                // images, and a tap hands it to OnItemClick.
                GameObject cell = Add<MonoBehaviour>(c.ToString(), si.gameObject).gameObject;
                si.imgBottoms[c] = Add<Image>("bottom", cell);
                si.imgBalls[c] = Add<Image>("ball", cell);
                si.imgSelects[c] = Add<Image>("select", cell);
                si.imgMvs[c] = Add<Image>("video", cell);
                si.labCounts[c] = Add<Text>("count", cell);
            }
        }
    }

    static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        GameObject child = new GameObject(name);
        child.parent = parent;
        return child.AddComponent<T>();
    }

    // Only the shown panel's buttons can be pressed.
    public static void Run(string line)
    {
        string[] words = line.Split(' ');
        if (words[0] == "open" && !On(shop))
        {
            home.NextPanel(shop.gameObject);
        }
        else if (words[0] == "tap" && On(shop))
        {
            // "tap r c" picks a shown row and a column. A missing word, a non-number or an index
            // outside 0 to 2 throws.
            shop.OnItemClick(rows[int.Parse(words[1])].imgBottoms[int.Parse(words[2])].gameObject.parent);
        }
        else if (words[0] == "close" && On(shop))
        {
            shop.OnClose();
        }
        else if (words[0] == "back")
        {
            // Escape is down for exactly one Update of the listener, then released so that later
            // frames do not see it.
            Input.pressed = KeyCode.Escape;
            UIManager.selfInstance.kbl.gameObject.SendMessage("Update");
            Input.pressed = KeyCode.None;
        }
        else if (words[0] == "watch" || words[0] == "skip")
        {
            // "watch" reports a finished video, and "skip" an unfinished one.
            UIManager.selfInstance.VAinstance.EndVideo(words[0] == "watch");
        }
    }

    static void Print()
    {
        Console.WriteLine(string.Format("panel {0}, points {1}, dot {2}", On(shop) ? "skins" : "home", shop.labNowSP.text, Dot()));
        for (int r = 0; r < 3; r++)
        {
            if (On(shop) && On(rows[r]))
            {
                // The row name is the list index that ListView gives it, not its place in rows.
                Console.WriteLine(string.Format("row {0}: {1} | {2} | {3}", rows[r].name, Cell(r, 0), Cell(r, 1), Cell(r, 2)));
            }
        }
        Console.WriteLine("saved " + PlayerPrefs.GetString(GameUser.saveKey, string.Empty));
    }

    public static string Dot()
    {
        TrailRenderer trail = game.dotTrail;
        return string.Format("{0}, trail {1} {2} {3}", game.dotSprite.sprite == null ? "-" : game.dotSprite.sprite.name, trail.enabled, Hex(trail.startColor), trail.startWidth);
    }

    public static string Cell(int r, int c)
    {
        SkinsItem si = rows[r];
        return string.Format("{0}{1} {2}{3} {4}", On(si.imgBalls[c]) && si.imgBalls[c].sprite != null ? si.imgBalls[c].sprite.name : "-", On(si.imgSelects[c]) ? "*" : "",
            si.labCounts[c].text, On(si.imgMvs[c]) ? "video" : "", Hex(si.imgBottoms[c].color));
    }

    public static bool On(Component part)
    {
        // Only the object's own flag, not its parents'.
        return part.gameObject.activeSelf;
    }

    public static string Hex(Color c)
    {
        // Rounds each channel to the nearest byte: 0.8 * 255 + 0.5 = 204.5 gives CC.
        return string.Format("#{0:X2}{1:X2}{2:X2}", (int)(c.r * 255 + 0.5f), (int)(c.g * 255 + 0.5f), (int)(c.b * 255 + 0.5f));
    }
}
