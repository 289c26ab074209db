// The three scenes of the build settings, built from src's own classes and wired as the scripts
// imply; Unity keeps them as scene files. An object is named after the field that refers to it,
// else after its script's class. Fields left over get plain placeholders: an object of that name
// (with the part the field asks for) and, for missing art, blank sprites named after their field.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
    /// <summary>The inactive root that keeps the scene's prefabs, so their scripts never run.</summary>
    static GameObject prefabs;

    /// <summary>Play: the title, a run and its result screens.</summary>
    public static void Play()
    {
        prefabs = Obj("Prefabs");
        prefabs.SetActive(false);
        var camera = Obj("MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Animator>();
        camera.AddComponent<ClashCamera>();
        camera.AddComponent<StableAspect>();
        var controller = Obj("GameController").AddComponent<GameController>();
        var score = Obj("Score");
        score.AddComponent<Animator>();
        score.AddComponent<Score>();
        var gauge = Obj("bar");
        gauge.AddComponent<BarCtrl>();
        gauge.AddComponent<bar>();
        Obj("bargage", gauge).AddComponent<RectTransform>().sizeDelta = new Vector2(400, 30);
        Obj("Slider", gauge).AddComponent<Slider>();
        var rank = Obj("rankeff");
        rank.AddComponent<Animator>();
        rank.AddComponent<rankeff>().image = rank.AddComponent<Image>();
        Obj("gagecolor").AddComponent<Image>();
        var title = Obj("logo");
        title.AddComponent<Animator>();
        title.AddComponent<logo>();
        Obj("rank").AddComponent<Rank>();
        var arrival = Obj("arrival");
        arrival.AddComponent<Animator>();
        arrival.AddComponent<Arrival>();

        var player = Obj("player");
        player.AddComponent<PlayerController>();
        var body = Obj("playersprite", player);
        body.layer = Layer("player");
        body.AddComponent<Animator>();
        body.AddComponent<Collider2D>();
        var weapon = Obj("ChildColliderTrigger", player);
        weapon.layer = Layer("weapon");
        weapon.AddComponent<Collider2D>();
        weapon.AddComponent<ChildColliderTrigger>();
        Dresser(Obj("playerdresser"));

        for (int i = 1; i <= 3; i++)
        {
            var background = Scroller(i == 1 ? "scrollspeed" : "scrollspeed" + i).AddComponent<Background>();
            background.slowspeed = 0.01f * i;
            background.normalspeed = 0.05f * i;
        }
        var front = Scroller("Frontground").AddComponent<Frontground>();
        typeof(Frontground).GetField("_sortingLayerName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(front, "frontBG");
        Scroller("sortingchange").AddComponent<sortingchange>();

        var cutin = Obj("cutin");
        cutin.AddComponent<AutoDestroySprite>();
        cutin.SetActive(false);
        var effect = Obj("effectPrefab");
        effect.AddComponent<ParticleSystem>();
        effect.AddComponent<AutoDestroyEffect>();
        var reward = Obj("get_text");
        reward.AddComponent<Get_screen>();
        foreach (var name in new[] { "get_btn", "get_text2", "item_name", "GetSprite" }) Obj(name, reward);
        var coinGet = Obj("CoinGet_eff");
        var coinImage = Obj("CoinGet_image", coinGet);
        coinImage.AddComponent<Animator>();
        coinImage.AddComponent<Coinplay>();
        Obj("CoinGet", coinGet);
        Obj("UnityAdsExample").AddComponent<UnityAdsExample>();

        var window = Obj("config_window");
        window.AddComponent<config>();
        for (int i = 1; i <= 5; i++)
        {
            // The toggle's change event calls its handler; toggleNr is the same toggle.
            string handler = "toggle_btn" + i;
            Obj("toggle" + i, window).AddComponent<Toggle>().onValueChanged.AddListener(on => window.SendMessage(handler));
            Obj("toggle" + i + "y", window);
            Obj("toggle" + i + "n", window).SetActive(false);
        }
        window.SetActive(false);
        // One start button: the title's start, hidden with the settings window and in a run.
        controller.start = controller.start_btn = window.GetComponent<config>().start_btn = Obj("start");

        var master = Obj("boss");
        master.layer = Layer("boss");
        var script = master.AddComponent<boss>();
        var bossSprite = Obj("bosssprite", master);
        bossSprite.AddComponent<Animator>();
        bossSprite.AddComponent<boss_set>();
        Obj("coin_eff", master).SetActive(false);
        script.shot = Prefab<boss_shot>("shot", "Default");
        script.lance = Prefab<bosslance>("lance", "lance");
        master.SetActive(false);

        // ZombiC is a ZombiA that survives its first hit.
        var zombiC = Enemy<ZombiA>("enemy_zombiA", "ZombiC");
        zombiC.GetComponent<ZombiA>().life = 2;
        var enemies = new[] { Enemy<ZombiA>("enemy_zombiA"), zombiC, Enemy<dogA>("enemy_dogA"), Enemy<EnemyA>("enemy_zombiA"), Enemy<Enemy>("Default") };
        for (int i = 1; i <= 5; i++)
        {
            var generator = Obj(i == 1 ? "enemygenerator" : "enemygenerator" + i).AddComponent<EnemyGenerator>();
            generator.enemy1 = enemies[(3 * i - 3) % 5];
            generator.enemy2 = enemies[(3 * i - 2) % 5];
            generator.enemy3 = enemies[(3 * i - 1) % 5];
            generator.arrivaltext = i == 1 ? 0 : 1;
            generator.gameObject.SetActive(i == 1);
        }
        WireAll();
    }

    /// <summary>Dresser: browse the outfit parts and keep a look.</summary>
    public static void Dresser()
    {
        prefabs = null;
        var look = Dresser(Obj("change"));
        Obj("DresserController").AddComponent<DresserController>().playerdresser = look.gameObject;
        Obj("DresserText").AddComponent<DresserText>();
        WireAll();
    }

    /// <summary>Gacha: draw outfit parts for coins.</summary>
    public static void Gacha()
    {
        prefabs = null;
        Obj("GachaController").AddComponent<GachaController>();
        Obj("coin_text").AddComponent<gachaGUI>();
        var box = Obj("coffin");
        box.AddComponent<Animator>();
        box.AddComponent<coffin>();
        Obj("gacha").AddComponent<gacha>();
        WireAll();
        // Shown by the coffin's animation events and the close button.
        foreach (var name in new[] { "reload_btn", "gacha_btn", "close_text" }) GameObject.Find(name).SetActive(false);
    }

    static change Dresser(GameObject look)
    {
        Obj("wink", look).AddComponent<Animator>();
        // The normal legs and their shadow show; change.cs switches on one of the others by the look.
        foreach (var name in new[] { "legL", "legR", "shadow" }) Obj(name, look);
        foreach (var name in new[] { "snake", "spider", "octpus", "bird", "horse", "shadow2" }) Obj(name, look).SetActive(false);
        return look.AddComponent<change>();
    }

    static GameObject Scroller(string name)
    {
        var go = Obj(name);
        go.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = name };
        return go;
    }

    static GameObject Prefab<T>(string name, string layer) where T : MonoBehaviour
    {
        var template = Obj(name, prefabs);
        template.layer = Layer(layer);
        template.AddComponent<Animator>();
        template.AddComponent<Rigidbody2D>();
        template.AddComponent<T>();
        return template;
    }

    static GameObject Enemy<T>(string layer, string name = null) where T : MonoBehaviour
    {
        var template = Obj(name ?? typeof(T).Name, prefabs);
        template.layer = Layer(layer);
        template.AddComponent<Rigidbody2D>();
        template.AddComponent<T>();
        Obj("enemysprite", template).AddComponent<Animator>();
        Obj("coin_eff", template).SetActive(false);
        return template;
    }

    static int Layer(string name) => Array.IndexOf(Engine.layers, name);

    static GameObject Obj(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        return go;
    }

    static bool Under(GameObject go, GameObject root)
    {
        for (var t = go.transform; t != null; t = t.parent)
        {
            if (t.gameObject == root) return true;
        }
        return false;
    }

    static bool Named(GameObject go, string name) => string.Equals(go.name, name, StringComparison.OrdinalIgnoreCase);

    /// <summary>An object of that name: in the script's own object first, then anywhere in the
    /// scene but among the prefabs.</summary>
    static GameObject Lookup(string name, MonoBehaviour script)
    {
        var live = Engine.Live();
        return live.FirstOrDefault(o => Named(o, name) && Under(o, script.gameObject))
            ?? (Under(script.gameObject, prefabs) ? null : live.FirstOrDefault(o => Named(o, name) && !Under(o, prefabs)));
    }

    /// <summary>That object, else a new placeholder: inside a prefab it is the prefab's own part.</summary>
    static GameObject Find(string name, MonoBehaviour script)
    {
        return Lookup(name, script) ?? Obj(name, Under(script.gameObject, prefabs) ? script.gameObject : null);
    }

    /// <summary>Fills the serialized fields of every script that the scene's builder left empty.</summary>
    static void WireAll()
    {
        var scripts = Engine.Live().SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.GetType().Assembly == typeof(Scenes).Assembly).ToList();
        foreach (var script in scripts)
        {
            foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.GetValue(script) != null) continue;
                var type = f.FieldType;
                if (type == typeof(Sprite[]))
                {
                    // Long enough for every index the scripts read (item[99]).
                    f.SetValue(script, Enumerable.Range(0, 100).Select(i => new Sprite { name = f.Name + "[" + i + "]" }).ToArray());
                }
                else if (type == typeof(GameObject))
                {
                    f.SetValue(script, Find(f.Name, script));
                }
                else if (type.Assembly == typeof(Scenes).Assembly)
                {
                    f.SetValue(script, scripts.First(type.IsInstanceOfType));
                }
                else if (typeof(Component).IsAssignableFrom(type))
                {
                    // A part named after another object plus "r" (item_namer, toggle1r) is that object's.
                    var go = (f.Name.EndsWith("r") ? Lookup(f.Name[..^1], script) : null) ?? Find(f.Name, script);
                    f.SetValue(script, go.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType) ?? go.AddComponent(type));
                }
            }
        }
    }
}
