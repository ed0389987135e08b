// The engine's part: builds the garage scene as its scene file would, runs frames and turns typed lines into clicks.
using System;
using System.Linq;
using TalroDor.VSRATE;
using UnityEngine;
using UnityEngine.UI;

// Build empties the engine and creates every object and script, running each Awake as it is added;
// this first frame then runs every live script's Start and then its Update before the first screen
// is printed.
Scene.Build();
Engine.Frame();
Console.Write(Scene.Screen());
string line;
// The loop stops when Application.Quit has set Engine.quit, from the exit button or Escape, or
// when input runs out and ReadLine gives null.
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    Scene.Run(line);
    Console.Write(Scene.Screen());
}

public static class Scene
{
    /// <summary>
    /// The GameObject constructor appends to Engine.objects, so creation order here is the order in
    /// which Screen lists objects; an inactive parent hides its children from both Screen and the
    /// frame loop.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, Vector3 at = default)
    {
        var o = new GameObject(name, parent);
        o.SetActive(active);
        o.transform.position = at;
        return o;
    }

    /// <summary>
    /// The component goes on a new object of its own, named name and made a child of parent.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    /// <summary>
    /// Each button gets its own Image, so a sprite set on b.image shows on the button's line; Run
    /// invokes onClick directly.
    /// </summary>
    static Button Click(string name, GameObject parent, Action handler)
    {
        var b = Add<Button>(name, parent);
        b.image = b.gameObject.AddComponent<Image>();
        b.onClick = handler;
        return b;
    }

    /// <summary>
    /// A sprite holding only a name, which Screen prints in brackets, for example "lockimg
    /// [locksp]".
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    public static void Build()
    {
        Engine.Reset();
        var manager = Obj("GameManager");
        // All game scripts share this one object; AddComponent runs each Awake at once, so static
        // instances are set here, while Start waits for the first frame, after every field below
        // is assigned.
        manager.AddComponent<ShowRewardedVideoScript>();
        var g = manager.AddComponent<Gerage>();
        var score = manager.AddComponent<scoremaneger>();
        var levels = manager.AddComponent<LevelManager>();
        var json = manager.AddComponent<JsonParsing>();
        var rate = manager.AddComponent<RateUsManager>();
        var rater = manager.AddComponent<ButtonShowRatingWindows>();

        g.maincube = Obj("maincube", at: new Vector3(0, 0, 0.5f));
        g.cubes = new GameObject[5];
        g.cars = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // For i from 0 to 4, x is -10, -5, 0, 5 and 10, so each car stands on its own cube in
            // a row at z 10.
            var at = new Vector3(i * 5 - 10, 0, 10);
            g.cubes[i] = Obj("cube" + i, at: at);
            g.cars[i] = Obj("car" + i, at: at);
            var spin = g.cars[i].AddComponent<RotatorScript>();
            spin.n = 1;
            spin.speed = 2;
        }
        // truck and cars refer to the same array.
        g.truck = g.cars;

        g.mainpanel = Obj("mainpanel");
        g.Price = Add<Text>("Price", g.mainpanel);
        g.lockimg = Add<Image>("lockimg", g.mainpanel);
        g.locksp = Art("locksp");
        g.unlocksp = Art("unlocksp");
        g.btn1 = Click("left", g.mainpanel, g.onleftbuttonlistener);
        g.btn2 = Click("right", g.mainpanel, g.onrightbuttonlistener);
        Click("buy", g.mainpanel, g.buy);
        Click("noads", g.mainpanel, () => g.btnargs("noads"));
        Click("exit", g.mainpanel, () => g.btnargs("exit"));
        Click("openurl", g.mainpanel, () => g.openurl("https://play.example/store/apps/more"));
        score.initialscore = 200;
        score.check = Add<Text>("coins", g.mainpanel);
        g.vidpanel = Obj("vidpanel", g.mainpanel);
        g.vidtext = Add<Text>("vidtext", g.vidpanel);
        Click("showvid", g.vidpanel, g.showvid);

        // These panels start hidden; clicks and the scripts switch them on and off.
        g.scenemanegpanel = Obj("scenemanegpanel", active: false);
        foreach (var word in new[] { "gameplay", "gameplay1", "sceneback" })
        {
            Click(word, g.scenemanegpanel, () => g.btnargs(word));
        }
        g.levelpanel = Obj("levelpanel", active: false);
        g.levelpanel1 = Obj("levelpanel1", active: false);
        levels.lockimage = Art("lockimage");
        levels.lockimage1 = Art("lockimage1");
        levels.levels = new Button[10];
        levels.levels1 = new Button[10];
        for (int i = 0; i < 10; i++)
        {
            // A copy for each pass, so each closure gets its own number from 1 to 10 instead of
            // sharing the loop variable.
            int level = i + 1;
            levels.levels[i] = Click("level " + level, g.levelpanel, () => g.levelbutton(level));
            levels.levels1[i] = Click("level1 " + level, g.levelpanel1, () => g.levelbutton1(level));
            // Both modes' buttons share one sprite named levelsp; the tests' screens show lock
            // sprites replacing it on locked levels.
            levels.levels[i].image.sprite = levels.levels1[i].image.sprite = Art("levelsp");
        }
        Click("levelseback", g.levelpanel, () => g.btnargs("levelseback"));
        Click("levelseback", g.levelpanel1, () => g.btnargs("levelseback"));
        g.LoadingScene = Obj("LoadingScene", active: false);
        g.LoadingBar = Add<Slider>("LoadingBar", g.LoadingScene);

        json.panel = Obj("panel", active: false);
        // The banner's Image is handed to JsonParsing; a sprite made by Sprite.Create has no name,
        // so Screen shows its size instead, such as 320x50.
        var banner = Click("banner", json.panel, json.onCLick);
        json.im = banner.image;
        rate.rateUsWindow = Obj("rateus", active: false);
        // With no parent, the rate button shows whatever panel is open.
        Click("rate", null, rater.OnClicked);

        var rise = Obj("utethle", at: new Vector3(0, 1, 0)).AddComponent<UTETHLE>();
        rise.pointtoMove = 2;
        rise.speed = 0.5f;
        Obj("rotate").AddComponent<rotate>().speed = 1;
        Obj("camera", at: new Vector3(0, 2, 0)).AddComponent<RCC_Camera>();
        Obj("lerp").AddComponent<lerp>().rock = Obj("rock", at: new Vector3(0, 0, 50));
    }

    // A line: `frames N`, `key NAME`, or the name of a shown button to click; each runs at least one frame.
    public static void Run(string line)
    {
        line = line.Trim();
        var words = line.Split(' ');
        // "frames 40" runs forty frames with no screen between them; words[1] must parse as an
        // integer.
        if (words[0] == "frames")
        {
            for (int i = int.Parse(words[1]); i > 0; i--)
            {
                Engine.Frame();
            }
            return;
        }
        if (words[0] == "key")
        {
            // Escape is the only KeyCode; it reads as down for this one frame only.
            Engine.Frame(Enum.Parse<KeyCode>(words[1]));
            return;
        }
        // The whole trimmed line must equal an object's name; among objects with the same name,
        // such as the two levelseback buttons, the first that is shown and has an interactable
        // Button wins.
        var button = Engine.objects.Where(o => o.name == line && o.activeInHierarchy)
            .Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && b.interactable);
        // A hidden, disabled or unknown button is skipped silently, but the frame below still
        // runs.
        button?.onClick();
        Engine.Frame();
    }

    // What the screen shows: each active object a line.
    public static string Screen()
    {
        // Builds one line per shown object, for example "car1 at (0, 0, 0.5) rot (0, 60, 0)": Text
        // in quotes, the sprite's name or size, (disabled), the slider value in invariant culture,
        // and position and rotation only when not zero.
        var lines = Engine.objects.Where(o => o.activeInHierarchy).Select(o =>
        {
            var s = o.name;
            var text = o.GetComponent<Text>();
            var image = o.GetComponent<Image>();
            var button = o.GetComponent<Button>();
            var slider = o.GetComponent<Slider>();
            if (text != null) s += " \"" + text.text + "\"";
            if (image?.sprite != null) s += " [" + (image.sprite.name ?? image.sprite.rect.width + "x" + image.sprite.rect.height) + "]";
            if (button != null && !button.interactable) s += " (disabled)";
            if (slider != null) s += " " + slider.value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (!o.transform.position.Equals(Vector3.zero)) s += " at " + o.transform.position;
            if (!o.transform.eulerAngles.Equals(Vector3.zero)) s += " rot " + o.transform.eulerAngles;
            return s + "\n";
        });
        // The "--" line marks the end of each screen.
        return string.Concat(lines) + "--\n";
    }
}
