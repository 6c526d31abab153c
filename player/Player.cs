// The start: does the part of the Unity player and of the editor's scenes. It registers the prefabs,
// builds the four scenes in code with the game's own components, loads scene 0 and runs typed commands
// (see README.md). Every sprite is a blank placeholder with a telling name.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Builds the scenes and loads the first one. It then passes each line of standard input to Run
    /// until the input ends (ReadLine gives null) or Engine.quit is set by the quit command or by
    /// Application.Quit.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>
    /// Engine.Reset comes first, so a second call starts with no objects, scenes or assets. The
    /// prefabs are registered before the scene builders are added, because the builders capture
    /// sound, ads and level by closure and hand them to the game's scripts.
    /// </summary>
    public static void Start()
    {
        Engine.Reset();
        // Each of the five names becomes a lone SpriteRenderer object whose sprite has the same
        // name. It is stored under Prefabs/, so Resources.Load("Prefabs/Home1") gives it back.
        foreach (string name in new[] { "Home1", "Boder1", "hand", "EffecrPower", "PopupLoading" })
            Engine.Prefab("Prefabs/" + name, MakeSprite(name, null).gameObject);
        // Engine.Prefab takes the object out of the live scene at once and returns that same
        // object, so the components added below go onto the asset itself.
        GameObject sound = Engine.Prefab("BackGround Sound", new GameObject("BackGround Sound"));
        sound.AddComponent<AudioSource>();
        sound.AddComponent<ControllerSound>().click = new AudioClip("click");
        GameObject ads = Engine.Prefab("ControllerAds", new GameObject("ControllerAds"));
        ads.AddComponent<ControllerAds>();
        // The level-cell template is an Image with a lock Image and a Text as children. Its Button
        // starts disabled, so the press and level commands report it as absent until something
        // enables the Button on a copy. Copies start with no listeners, because Button.Copy makes
        // a new onClick.
        GameObject level = MakeImage("btnLevel", "level0", null).gameObject;
        level.AddComponent<Button>().enabled = false;
        MakeImage("lock", "lock0", level.transform);
        Make<Text>("txtLevel", level.transform);
        Engine.Prefab("btnLevel", level);

        // Each scene is a name plus a builder that Engine.Frame runs after the previous scene's
        // objects are destroyed. The order of Add calls gives the index for LoadLevel(int), so
        // GameHome is 0 and GamePlay is 3.
        Engine.scenes.Add(("GameHome", () =>
        {
            LoadLevelUnlock unlock = Make<LoadLevelUnlock>("LoadLevelUnlock");
            unlock.backgroundSound = sound;
            unlock.ControllerAds = ads;
            ButtonController play = Make<ButtonController>("btnPlay");
            AddButton(play.gameObject, "btnPlay", play.btnPlay);
            // The logo needs a BoxCollider2D, because Engine.Tap sends OnMouseDown only to an
            // object with an enabled collider.
            GameObject logo = Make<ScriptsTap>("logo").gameObject;
            logo.AddComponent<BoxCollider2D>();
            MakeSprite("logoTile", logo.transform);
        }));
        Engine.scenes.Add(("GameChoosePack", () =>
        {
            // Packs 1 to 5 map to PackLevel values 0 to 4. AddButton gets null, so these buttons
            // have no listener unless the script adds one. The lock is shown on packs 2 to 5, and
            // show prints it as hidden on pack 1.
            for (int pack = 1; pack <= 5; pack++)
            {
                ScripsChoosePacksLevel choose = Make<ScripsChoosePacksLevel>("btnPack" + pack);
                choose.packLevel = (ScripsChoosePacksLevel.PackLevel)(pack - 1);
                AddButton(choose.gameObject, "pack" + pack, null);
                Image packLock = MakeImage("lock", "lock", choose.transform);
                packLock.enabled = pack > 1;
                packLock.gameObject.AddComponent<Animator>();
                packLock.gameObject.AddComponent<LockAnimation>();
            }
            Make<InAppScripts>("InAppScripts");
        }));
        Engine.scenes.Add(("GameChooseLevel", () =>
        {
            ControllerLevelPacks controller = Make<ControllerLevelPacks>("ControllerLevelPacks");
            // The grid is its own root object named GridLevel, and that is the name the level
            // command looks up.
            controller.GridLevel = Make<GridLayoutGroup>("GridLevel");
            controller.btnLevel = level;
            controller.lstSprite = Sprites("level", 3).ToList();
            controller.spriteLock = Sprites("lock", 2);
            // The method group controller.btnBack is bound to this controller and becomes the back
            // button's only listener.
            AddButton(new GameObject("btnBack"), "btnBack", controller.btnBack);
        }));
        Engine.scenes.Add(("GamePlay", () =>
        {
            // A Camera in this scene gives Camera.main something to find.
            Make<Camera>("Main Camera");
            GameManager game = Make<GameManager>("GameManager");
            game.abcd = MakeSprite("Background", null).gameObject;
            game.LeftPoint = new GameObject("LeftPoint").transform;
            game.LeftPoint.position = new Vector3(-2.5f, 2.5f);
            game.RightPoint = new GameObject("RightPoint").transform;
            game.RightPoint.position = new Vector3(2.5f, 2.5f);
            game.txtMest = Make<TextMesh>("txtMest");
            game.PopupWin = new GameObject("PopupWin");
            // Enumerable.Range(1, 3) gives star1, star2 and star3, all starting on the starEmpty
            // sprite under PopupWin.
            game.lstStar = Enumerable.Range(1, 3).Select(i => MakeImage("star" + i, "starEmpty", game.PopupWin.transform)).ToArray();
            game.starSprite = new Sprite("star");
            // Sprites("blue", 4) names the sprites blue0 to blue3, and the lists below follow the
            // same pattern.
            game.lstSpriteBlue = Sprites("blue", 4);
            game.lstSpriteYellow = Sprites("yellow", 4);
            game.lstSpriteHomeGround = Sprites("ground", 5);
            game.lstSpriteHomeBlue = Sprites("homeBlue", 5);
            game.lstSpriteHomeYellow = Sprites("homeYellow", 5);
            ControllerButton buttons = Make<ControllerButton>("ControllerButton");
            buttons.gameObject.AddComponent<AudioSource>();
            buttons.spriteSound = new[] { new Sprite("soundOn"), new Sprite("soundOff") };
            // The order menu, reload, back, next, sound is the order the tutorial receives in
            // lstButton. Index 4 is btnSound, which starts on spriteSound[0], soundOn.
            GameObject[] five =
            {
                AddButton(buttons.transform, "btnMenu", buttons.btnMenu),
                AddButton(buttons.transform, "btnReLoadLevel", buttons.btnReLoadLevel),
                AddButton(buttons.transform, "bntBackLevel", buttons.bntBackLevel),
                AddButton(buttons.transform, "btnNextLevel", buttons.btnNextLevel),
                AddButton(buttons.transform, "btnSound", buttons.btnSound),
            };
            five[4].GetComponent<Image>().sprite = buttons.spriteSound[0];
            ScriptsTutorial tutorial = Make<ScriptsTutorial>("Tutorial");
            tutorial.lstButton = five;
            // btnSkip gets the same btnMenu handler as the menu button.
            tutorial.btnSkip = AddButton(buttons.transform, "btnSkip", buttons.btnMenu);
            Make<RatePopUp>("RatePopUp");
        }));
        // LoadLevel only records the pending index; the Frame call then builds GameHome and runs
        // Awake and Start for its scripts.
        Application.LoadLevel(0);
        Engine.Frame();
    }

    /// <summary>
    /// Every helper goes through here, so each part is its own GameObject, a root unless a parent
    /// is given, and the caller gets the new component.
    /// </summary>
    static T Make<T>(string name, Transform parent = null) where T : Component, new()
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        return g.AddComponent<T>();
    }

    /// <summary>
    /// The sprite takes the object's name, so show prints the name twice for these objects.
    /// </summary>
    static SpriteRenderer MakeSprite(string name, Transform parent)
    {
        SpriteRenderer renderer = Make<SpriteRenderer>(name, parent);
        renderer.sprite = new Sprite(name);
        return renderer;
    }

    /// <summary>
    /// The sprite name is separate from the object name, e.g. an object named lock showing sprite
    /// lock0.
    /// </summary>
    static Image MakeImage(string name, string sprite, Transform parent)
    {
        Image image = Make<Image>(name, parent);
        image.sprite = new Sprite(sprite);
        return image;
    }

    /// <summary>
    /// Sprites("level", 3) gives level0, level1 and level2, indexed from zero.
    /// </summary>
    static Sprite[] Sprites(string prefix, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToArray();
    }

    /// <summary>
    /// Puts an Image and a Button on an existing object. A null click leaves the Button with no
    /// listener.
    /// </summary>
    static void AddButton(GameObject target, string sprite, Action click)
    {
        target.AddComponent<Image>().sprite = new Sprite(sprite);
        Button button = target.AddComponent<Button>();
        if (click != null) button.onClick.AddListener(click);
    }

    /// <summary>
    /// Makes a child named after its sprite and returns it, for callers that keep the object, such
    /// as the tutorial's list.
    /// </summary>
    static GameObject AddButton(Transform parent, string name, Action click)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        AddButton(g, name, click);
        return g;
    }

    /// <summary>Runs one command, then one frame (S seconds of frames for `wait S`), and a scene load it asked for.</summary>
    public static void Run(string line)
    {
        // Runs of spaces count as one, so "press   btnPlay" works. rest rejoins the words after
        // the command with single spaces and is the name GameObject.Find gets.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = string.Join(" ", words.Skip(1));
        // Most commands advance one frame and only wait changes the count. show, quit, unknown
        // commands and a failed tap or rate return before any frame runs. A key other than escape,
        // or a wait or rate argument that does not parse, fails its when clause and ends in
        // default as an unknown command.
        int frames = 1;
        switch (words[0])
        {
            case "show":
                Show(rest);
                return;
            case "press":
                // A missing object and an object without a Button both give null, which Click
                // reports; the frame still runs afterwards.
                Click(GameObject.Find(rest)?.GetComponent<Button>(), rest);
                break;
            case "level":
                // level n presses the n-th Button under GridLevel, counting from 1, in the order
                // GetComponentsInChildren gives them. With 3 cells, level 3 takes levels[2], while
                // level 0 or level 4 gives null. Without a GridLevel the array is empty, so every
                // number misses.
                Button[] levels = GameObject.Find("GridLevel")?.GetComponentsInChildren<Button>() ?? new Button[0];
                Click(int.TryParse(rest, out int n) && n >= 1 && n <= levels.Length ? levels[n - 1] : null, "level " + rest);
                break;
            case "tap":
                // Two integers pick a tile from GameManager's grid; anything else is looked up as
                // an object name. So "tap 1 2" never finds an object named "1 2".
                GameObject target = words.Length == 3 && int.TryParse(words[1], out int i) && int.TryParse(words[2], out int j) ? Tile(i, j) : GameObject.Find(rest);
                if (target == null) { Console.WriteLine("no object: " + rest); return; }
                Engine.Tap(target);
                break;
            // The key lasts one frame, because Engine.Frame clears it at the end; scripts can see
            // it only during that frame's Update.
            case "key" when rest == "escape":
                Engine.key = KeyCode.Escape;
                break;
            // Frames run at 60 per second: wait 0.5 gives 30 frames, while wait 0.001 rounds to 0
            // and a negative value runs none. The number is read with a dot regardless of the
            // machine's culture.
            case "wait" when double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds):
                frames = (int)Math.Round(seconds * 60);
                break;
            // The answer is upper-cased before parsing, so rate rated, rate Remind and rate
            // DECLINED all match the enum.
            case "rate" when Enum.TryParse(rest.ToUpperInvariant(), out AndroidDialogResult result):
                AndroidRateUsPopUp popup = UnityEngine.Object.FindObjectOfType<AndroidRateUsPopUp>();
                if (popup == null) { Console.WriteLine("no rate popup"); return; }
                popup.Answer(result);
                break;
            case "quit":
                Engine.quit = true;
                return;
            default:
                Console.WriteLine("unknown command: " + line.Trim());
                return;
        }
        // The loop stops early as soon as a frame sets quit.
        for (int f = 0; f < frames && !Engine.quit; f++) Engine.Frame();
        // A scene load that the command asked for is done before the next command, as a user would see it.
        while (Engine.pendingScene >= 0 && !Engine.quit) Engine.Frame();
    }

    /// <summary>
    /// A disabled Button counts as absent, like a button a user cannot press; Invoke runs the
    /// listeners in the order they were added.
    /// </summary>
    static void Click(Button button, string what)
    {
        if (button == null || !button.enabled) Console.WriteLine("no enabled button: " + what);
        else button.onClick.Invoke();
    }

    /// <summary>
    /// Reads the first GameManager's lstGameObject, with i along GetLength(0) and j along
    /// GetLength(1). No GameManager, a negative index or an out-of-range index gives null, which
    /// tap reports as no object.
    /// </summary>
    static GameObject Tile(int i, int j)
    {
        GameObject[,] tiles = UnityEngine.Object.FindObjectOfType<GameManager>()?.lstGameObject;
        return tiles != null && i >= 0 && j >= 0 && i < tiles.GetLength(0) && j < tiles.GetLength(1) ? tiles[i, j] : null;
    }

    /// <summary>
    /// With no name, show prints each root of Engine.objects in list order, each followed by its
    /// subtree. With a name, it prints only the object Find returns.
    /// </summary>
    static void Show(string name)
    {
        GameObject root = name == "" ? null : GameObject.Find(name);
        if (name != "" && root == null) { Console.WriteLine("no object: " + name); return; }
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (GameObject g in root == null ? Engine.objects.Where(g => g.transform.parent == null) : new[] { root })
            Show(g, 0);
    }

    /// <summary>
    /// An inactive object and everything below it are skipped. A line holds the indented name, the
    /// tag unless it is Untagged, the position to two decimals, the z angle folded into 0 to 359
    /// (-90 gives (-90 % 360 + 360) % 360 = 270), the sprite and the quoted text. A disabled Image
    /// prints as hidden, and the SpriteRenderer is read only when there is no Image.
    /// </summary>
    static void Show(GameObject g, int depth)
    {
        if (!g.activeInHierarchy) return;
        Vector3 p = g.transform.position;
        Image image = g.GetComponent<Image>();
        string sprite = image != null ? (image.enabled ? image.sprite?.name : "hidden") : g.GetComponent<SpriteRenderer>()?.sprite?.name;
        string text = g.GetComponent<Text>()?.text ?? g.GetComponent<TextMesh>()?.text;
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}{1}{2} ({3:0.##}, {4:0.##}) {5:0}°{6}{7}",
            new string(' ', 2 * depth), g.name, g.tag == "Untagged" ? "" : " #" + g.tag, p.x, p.y,
            ((g.transform.eulerAngles.z % 360) + 360) % 360, sprite == null ? "" : " " + sprite, text == null ? "" : " \"" + text + "\""));
        foreach (Transform child in g.transform.children) Show(child.gameObject, depth + 1);
    }
}
