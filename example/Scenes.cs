// The host's part of the engine: builds in code the objects that each scene holds, and sets their
// serialized fields as a scene loader would. Sprites are blank placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes {
    /// <summary>
    /// Enemies sit on layer 0. Level keeps the enemy shot and drop layers from colliding with layer
    /// 0, player shots, enemy shots and drops, so those two meet no layer used here but the
    /// player's.
    /// </summary>
    const int PlayerLayer = 8, PlayerShotLayer = 9, EnemyShotLayer = 10, DropLayer = 11;

    /// <summary>Registers the scenes in build order and loads the title.</summary>
    public static void Start() {
        Time.deltaTime = 1f / 60;
        // The index is the build index. Each level scene builds the shared Level objects before
        // its own.
        SceneManager.builders[0] = Title;
        SceneManager.builders[1] = () => { Level(); Level1(); };
        SceneManager.builders[2] = () => { Level(); Level2(); };
        SceneManager.builders[3] = () => { Level(); Level3(); };
        SceneManager.LoadSceneAsync(0);
        Engine.Frame();
    }

    /// <summary>The scene, the player's position and parts, its spares, and the live objects counted by name.</summary>
    public static string Status() {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        string body = player == null ? "no player"
            : $"player {player.transform.position} head {Worn("Head")} arms {Worn("Arms")} legs {Worn("Legs")}";
        // Ordering by x lists the spare icons left to right; Level's queue starts them at x -4.2
        // with a step of 0.6.
        var spares = Engine.Objects.Where(g => g.name == "PartIcon").OrderBy(g => g.transform.position.x).Select(g => Worn(g));
        // Only active objects count, so the inactive flyer templates and a boss that has not yet
        // come in are left out.
        var counts = Engine.Objects.Where(g => g.activeSelf).GroupBy(g => g.name).Select(n => $"{n.Key} {n.Count()}");
        return $"scene {SceneManager.GetActiveScene().buildIndex} | {body} | spares [{string.Join(" ", spares)}] | {string.Join(", ", counts)}";
    }

    /// <summary>
    /// First throws when no object has that name; Status calls it only after finding a player,
    /// whose children carry the slot names.
    /// </summary>
    static string Worn(string slot) => Worn(Engine.Objects.First(g => g.name == slot));
    static string Worn(GameObject g) => g.GetComponent<SpriteRenderer>().sprite.name;

    /// <summary>Adds a component and sets its fields from name, value pairs.</summary>
    static T Add<T>(GameObject g, params object[] fields) where T : Component, new() {
        T c = g.AddComponent<T>();
        // Fields come in name, value pairs: an odd count makes fields[i + 1] throw, and a name
        // that is not a string fails the cast.
        for (int i = 0; i < fields.Length; i += 2) Engine.Set(c, (string)fields[i], fields[i + 1]);
        return c;
    }

    /// <summary>An object with a placeholder sprite of its own name.</summary>
    static GameObject Obj(string name, float x, float y, float size, GameObject parent = null) {
        var g = new GameObject(name);
        g.AddComponent<SpriteRenderer>().sprite = new Sprite(name) { size = new Vector2(size, size) };
        // The parent goes first because setting it keeps the world position; set after
        // localPosition, it would turn x and y into world coordinates.
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    /// <summary>An object with a box collider of its sprite's size, and a Rigidbody2D if it moves by physics.</summary>
    static GameObject Solid(string name, float x, float y, float size, int layer, bool body, GameObject parent = null) {
        GameObject g = Obj(name, x, y, size, parent);
        g.layer = layer;
        Add<Collider2D>(g, "size", new Vector2(size, size));
        if (body) g.AddComponent<Rigidbody2D>();
        return g;
    }

    static GameObject Prefab(string name, float size, int layer, bool body = true) =>
        Engine.Prefab(Solid(name, 0, 0, size, layer, body));

    static void Title() {
        SpriteRenderer fade = Obj("Fade", 0, 0, 20).GetComponent<SpriteRenderer>();
        fade.color = new Color(0, 0, 0, 0);
        Add<ChangeSceneOnFullyOpaque>(fade.gameObject);
        Add<TitleSlideIn>(Obj("Title", 0, 10, 4), "slideToHere", new Vector2(0, 2), "speed", 2, "fadeToBlack", fade);
        Add<FlashSprites>(Obj("Prompt", 0, -3, 2), "flashTime", 0.5f, "sprites", new[] { new Sprite("PressAnyKey"), new Sprite("Blank") });
    }

    /// <summary>What every level holds: the player and its shots, the HUD, the singleton and the background.</summary>
    static void Level() {
        foreach (int shot in new[] { EnemyShotLayer, DropLayer }) {
            foreach (int other in new[] { 0, PlayerShotLayer, EnemyShotLayer, DropLayer }) Physics2D.IgnoreLayerCollision(shot, other);
        }
        // Arms, then legs, then heads, each in enum order, so a sprite's index equals the part
        // number: 0 to 2 arms, 3 to 5 legs, 6 to 8 heads, as the rule tests count. Drop gets the
        // same array.
        Sprite[] parts = Enum.GetNames<PartHolder.Arm>().Concat(Enum.GetNames<PartHolder.Leg>()).Concat(Enum.GetNames<PartHolder.Head>())
            .Select(n => new Sprite(n)).ToArray();

        GameObject scroller = new GameObject("Background");
        Add<Background>(scroller, "_first", Obj("Backdrop", 0, 0, 20), "_second", Obj("Backdrop", 0, 0, 20));

        PartQueue queue = Add<PartQueue>(new GameObject("PartQueue"), "PartUIPiecePrefab", Engine.Prefab(Obj("PartIcon", 0, 0, 0.5f)),
            "firstLocation", new Vector2(-4.2f, -5.6f), "perPieceOffset", new Vector2(0.6f, 0));
        GameObject restarter = Engine.Prefab(new GameObject("Restarter"));
        Add<RestartSceneAfterTime>(restarter, "Timer", 3);
        TitleSlideIn2 rebuild = Add<TitleSlideIn2>(Obj("RebuildHim", 0, 9, 3), "slideToHere", new Vector2(0, 1), "speed", 1);

        GameObject player = Solid("Player", 0, -4, 0.6f, PlayerLayer, true);
        // Status and FindGameObjectWithTag find the player by this tag.
        player.tag = "Player";
        Add<Player>(player);
        Add<PartHolder>(player, "sprites", parts, "partQueue", queue, "sceneRestarter", restarter, "rebuildHimText", rebuild,
            "headChild", Obj("Head", 0, 0.3f, 0.4f, player).GetComponent<SpriteRenderer>(),
            "armsChild", Obj("Arms", 0, 0, 0.6f, player).GetComponent<SpriteRenderer>(),
            "legsChild", Obj("Legs", 0, -0.3f, 0.4f, player).GetComponent<SpriteRenderer>());
        Add<MovementInput>(player);
        // The buffer stops the player 0.3 short of the bounds: 4.6 - 0.3 = 4.3, the edge the
        // movement tests assert.
        Add<BoundPosition>(player, "min", new Vector2(-4.6f, -6), "max", new Vector2(4.6f, 6), "buffer", new Vector2(0.3f, 0.3f));
        // Of each slot's three behaviours only the starting part's is enabled; the rule tests
        // expect exactly one per slot on.
        Add<Movement_LawnMower>(player, "speed", 4);
        // maxSpeedSqr 36 caps the speed at 6.
        Add<Movement_RollerSkates>(player, "rampUp", 0.3f, "maxSpeedSqr", 36).enabled = false;
        Add<Movement_PogoStick>(player, "jumpDistance", 1.5f, "jumpFrequency", 0.4f).enabled = false;

        Add<ShootInput>(player);
        GameObject ball = Prefab("TennisBall", 0.3f, PlayerShotLayer);
        Add<Projectile>(ball, "speed", 10);
        Add<PlayerBullet>(ball, "damage", 3);
        Add<BulletBounce>(ball);
        Add<Shoot_TennisBall>(player, "tennisBallPrefab", ball, "cooldownTime", 0.2f);
        // Two from the centre each way at 15 degrees gives five leaves, at -30, -15, 0, 15 and 30.
        Add<Shoot_LeafBlower>(player, "blownLeafProjectile1", Shot("Leaf", 7, "damage", 2), "blownLeafProjectile2", Shot("Leaf2", 6, "damage", 2),
            "cooldownTime", 0.4f, "baseAngleInterval", 15, "projectileCountFromCenter", 2, "projectileSpread", 5).enabled = false;
        Add<Shoot_Sprinkler>(player, "sprinklerProjectile", Shot("Drip", 8, "damage", 2), "cooldownTime", 0.08f, "angleMin", -40, "angleMax", 40,
            "angleRate", 90, "goingRightAngleSpeedDiscrepancy", 1.5f, "goingRightCooldownDiscrepancy", 1).enabled = false;

        Add<BombInput>(player);
        GameObject laser = Prefab("Laser", 0.8f, PlayerShotLayer);
        // Set after Prefab placed it at 0, 0: a copy made under the player keeps this
        // localPosition, so the beam's centre is 3 above the player and its 5-high box spans 0.5
        // to 5.5 above.
        laser.transform.localPosition = new Vector3(0, 3);
        // Replaces the square box that Solid gave it.
        laser.GetComponent<Collider2D>().size = new Vector2(0.8f, 5);
        Add<PlayerBullet>(laser, "damage", 2, "bomb", true, "persistentDamageTickLength", 0.1f);
        GameObject blade = Prefab("ChainsawBlade", 0.4f, PlayerShotLayer);
        blade.transform.localPosition = new Vector3(0, 0.6f);
        Add<PlayerBullet>(blade, "damage", 3, "bomb", true, "persistentDamageTickLength", 0.1f);
        GameObject snake = Shot("PeanutBrittleSnake", 5, "damage", 2, "bomb", true, "persistentDamageTickLength", 0.2f);
        var microwave = Add<Bomb_Microwave>(player, "laserPrefab", laser, "cooldownTime", 5, "activeTime", 1.5f);
        var chainsaw = Add<Bomb_Chainsaw>(player, "chainsawPrefab", blade, "cooldownTime", 5, "activeTime", 2);
        // Three from the centre each way plus the centre one makes seven snakes per bomb.
        var brittle = Add<Bomb_PeanutBrittle>(player, "peanutBrittleSnakePrefab", snake, "cooldownTime", 5,
            "baseAngleInterval", 20, "projectileCountFromCenter", 3, "projectileSpread", 5);
        chainsaw.enabled = brittle.enabled = false;
        Add<NestedMeter>(Obj("BombMeter", 4.2f, -5.5f, 0.5f), "bc", chainsaw, "bm", microwave, "bpb", brittle);

        GameObject drop = Prefab("Drop", 0.6f, DropLayer, false);
        Add<Drop>(drop, "sprites", parts);
        GameObject singleton = new GameObject("Singleton") { tag = "Singleton" };
        Add<Singleton>(singleton, "_killCounter", Add<KillCounter>(singleton, "_dropObject", drop), "_playerObject", player);
        Add<ManualRestarter>(singleton);
    }

    /// <summary>A straight player shot.</summary>
    static GameObject Shot(string name, float speed, params object[] bulletFields) {
        GameObject g = Prefab(name, 0.3f, PlayerShotLayer);
        Add<Projectile>(g, "speed", speed);
        Add<PlayerBullet>(g, bulletFields);
        return g;
    }

    /// <summary>An enemy bullet that aims at the player once.</summary>
    public static Bullet AimedBullet() {
        GameObject g = Prefab("AimedBullet", 0.25f, EnemyShotLayer, false);
        Add<AimBullet>(g);
        return Add<Bullet>(g);
    }

    /// <summary>An enemy bullet that moves by its Vel every frame.</summary>
    static LineBullet LineBullet() {
        GameObject g = Prefab("LineBullet", 0.25f, EnemyShotLayer, false);
        Add<Bullet>(g);
        return Add<LineBullet>(g, "_rot", true);
    }

    static GameObject Enemy(string name, float x, float y, float size, int health, int worth, bool body = false) {
        GameObject g = Solid(name, x, y, size, 0, body);
        Add<Enemy>(g, "_health", health, "_worth", worth, "_onlyBottom", true);
        return g;
    }

    /// <summary>A boss that an EnemyList brings in after the delay; killing it loads the next scene.</summary>
    static GameObject Boss(string name, float delay, int health) {
        // Made inactive before the scene is awakened, so the boss stays out until the EnemyList
        // under the delay brings it in.
        GameObject boss = Solid(name, 0, 9, 2.5f, 0, false);
        Add<Enemy>(boss, "_health", health, "_worth", 10, "_sceneChanger", Add<SceneChanger>(Engine.Prefab(new GameObject("SceneChanger"))));
        boss.SetActive(false);
        GameObject list = new GameObject("EnemyList");
        Add<EnemyList>(list, "_enemies", new[] { boss });
        Add<DelayScripts>(new GameObject("BossDelay"), "_delay", delay, "_events", new[] { list });
        return boss;
    }

    /// <summary>Two spawners of enemies that cross the screen in a line, firing aimed bullets.</summary>
    static void Flyers() {
        Bullet aimed = AimedBullet();
        foreach (int side in new[] { -1, 1 }) {
            GameObject spawner = new GameObject("Spawner");
            // Side -1: spawner at (-6, 2), flyers moving right at 1.5, delay 0.5. Side 1: (6, 4),
            // moving left, delay 1.5.
            spawner.transform.position = new Vector3(6 * side, 3 + side);
            GameObject flyer = Solid("Flyer", 0, 0, 0.8f, 0, false, spawner);
            Add<Enemy>(flyer, "_worth", 10);
            Add<LineEnemyMovement>(flyer, "_velocity", new Vector3(-1.5f * side, 0));
            Add<EasyGeneric>(flyer, "_averagePeriod", 20, "_bullet", aimed);
            flyer.SetActive(false);
            Add<MultiSpawner>(spawner, "_delay", 1 + side * 0.5f, "_enemyCount", 4, "_enemy", flyer);
        }
    }

    static void Level1() {
        Flyers();
        LineBullet rain = LineBullet();
        var divers = new[] { -2.5f, 0, 2.5f }.Select(x => {
            GameObject diver = Enemy("Diver", x, 9, 0.9f, 2, 10);
            Add<ComeDown>(diver, "_startTime", 1, "_waitTime", 4, "_waitPos", new Vector3(x, 3), "_leaveVel", new Vector3(0, -1.5f));
            Add<EasyRain>(diver, "_averagePeriod", 6, "_multiAmount", 3, "_downVel", 0.05f, "_bullet", rain);
            return diver;
        }).ToArray();
        // The divers start at y 9 and wait at y 3; WaveDelay holds them back for 8 s.
        Add<DelayScripts>(new GameObject("WaveDelay"), "_delay", 8, "_events", divers);
        Add<Beast>(Boss("Beast", 25, 8), "_bulletOne", AimedBullet(), "_bulletTwo", rain);
    }

    static void Level2() {
        GameObject Piece(string name) {
            // Pieces are physics bodies so the distance joints can hang them as a chain.
            GameObject g = Engine.Prefab(Enemy(name, 0, 0, 0.8f, 2, 5, true));
            Add<DistanceJoint2D>(g);
            Add<Segment>(g);
            return g;
        }
        GameObject tentacle = new GameObject("Tentacle");
        tentacle.transform.position = new Vector3(-3, 13);
        tentacle.AddComponent<Rigidbody2D>();
        Add<Tentacle>(tentacle, "_top", Piece("TentacleTop"), "_segment", Piece("Segment"), "_bottom", Piece("TentacleTip"));
        Add<TentacleSwipe>(tentacle, "_startTime", 2, "_waitTime", 1.5f, "_swipeTime", 3, "_waitFirstPos", new Vector3(-3, 5),
            "_waitSecondPos", new Vector3(3, 5), "_leaveVel", new Vector3(0, 3));
        LineBullet wave = LineBullet();
        Add<OceanMan>(Boss("OceanMan", 18, 10), "_bulletOne", wave, "_bulletTwo", wave);
    }

    static void Level3() {
        Flyers();
        Add<BossMove>(Boss("BossMove", 15, 12), "_bulletOne", LineBullet(), "_bulletTwo", AimedBullet());
    }
}
