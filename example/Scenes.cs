using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Builds each scene in code as the Unity scene would hold it: the named and tagged objects that the
/// scripts look up, the components with the values an Inspector would give, and blank placeholders,
/// named after their fields, for the art and sound.
/// </summary>
public static class Scenes
{
    static void Begin()
    {
        Engine.NewScene();
        Screen.width = 1280;
        Screen.height = 800;
    }

    static GameObject Add(string name, float x, float y, float z)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static T Placeholders<T>(T script)
    {
        foreach (FieldInfo f in typeof(T).GetFields())
            if (f.FieldType == typeof(Texture) || f.FieldType == typeof(AudioClip))
            {
                Object placeholder = (Object)System.Activator.CreateInstance(f.FieldType);
                placeholder.name = f.Name;
                f.SetValue(script, placeholder);
            }
        return script;
    }

    /// <summary>An enemy's root with its StatusSniper, and a child collider tagged "head".</summary>
    static GameObject Enemy(string name, float x, float z)
    {
        GameObject root = Add(name, x, 0, z);
        root.AddComponent<StatusSniper>();
        GameObject head = new GameObject("Head") { tag = "head" };
        head.transform.parent = root.transform;
        head.transform.position = new Vector3(x, 1.6f, z);
        head.AddComponent<Collider>().radius = 0.3f;
        return root;
    }

    public static void Menu()
    {
        Begin();
        GameObject menu = new GameObject("menu_all");
        menu_all script = Placeholders(menu.AddComponent<menu_all>());
        script.music = menu.AddComponent<AudioSource>();
        script.mySkin = new GUISkin { name = "mySkin", customStyles = new GUIStyle[25] };
        for (int i = 0; i < 25; i++) script.mySkin.customStyles[i] = new GUIStyle { name = "customStyles[" + i + "]" };
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        Add("Cursor", 1, 1, 10).AddComponent<MoveToCursor>();
    }

    /// <summary>
    /// The gun at the origin aims along z at the TerroristPrefab, then the MafiaCharacterOne, then
    /// Enemy_Origin_pt1; the running enemy goes from z 10 to 20 at x 10, through the dust.
    /// </summary>
    public static void Level()
    {
        Begin();
        new GameObject("GamePlayManager").AddComponent<GamePlayScript>();
        new GameObject("Player").AddComponent<FPSInputController>();
        new GameObject("CameraShifter").AddComponent<AudioListener>();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        new GameObject("GunView") { tag = "GunView" }.AddComponent<Camera>();

        GameObject bullet = new GameObject("Bullet") { tag = "Bullet" };
        bullet.AddComponent<Rigidbody>();
        ActionBulletCam action = bullet.AddComponent<ActionBulletCam>();
        GameObject bulletCamera = new GameObject("BulletCamera") { tag = "BulletCamera" };
        bulletCamera.transform.parent = bullet.transform;
        bulletCamera.transform.position = new Vector3(0, 0.3f, -1);
        action.bulletCamera = bulletCamera.AddComponent<Camera>();
        bulletCamera.AddComponent<rotateCamera>();
        GameObject lastPoint = new GameObject("LastPointCamera");
        lastPoint.AddComponent<AudioListener>();
        action.lastPointCamera = lastPoint.AddComponent<Camera>();
        Engine.Prefab(lastPoint);
        action.bulletHit = Engine.Prefab(new GameObject("BulletHit"));
        Engine.Prefab(bullet);
        Add("Sniper_Anim", 0, 1.6f, 0).AddComponent<Gun>().bullet = bullet;
        new GameObject("GUIManager").AddComponent<HeadShotDisplay>().headShots = new[] { new Texture { name = "headShots[0]" } };

        Enemy("TerroristPrefab", 0, 30);
        Enemy("MafiaCharacterOne", 0, 40);
        EnemySpawner spawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
        for (int i = 1; i <= 8; i++)
        {
            Add("Enemy_Origin_pt" + i, i == 1 ? 0 : 5 * i, 0, 50);
            typeof(EnemySpawner).GetField("enemy" + i).SetValue(spawner, Engine.Prefab(Enemy("Enemy" + i, 0, 0)));
        }
        Add("first_inst_point", -10, 0, 60);
        new GameObject("TopEnemySpawner").AddComponent<TopEnemySpawner>().enemy1 = Engine.Prefab(Enemy("TopEnemy", 0, 0));

        GameObject marine = Add("Marine", 10, 0, 10);
        ActivationCodeHitDown run = marine.AddComponent<ActivationCodeHitDown>();
        run.PatrolBehaviorVar = marine.AddComponent<PatrolBehavior>();
        run.TestingAI_stand_var = marine.AddComponent<MarineTroopHitDownToRun>();
        run.TestingAI_stand_var.enabled = false;
        run.TestingAI_stand_var.enemy = Engine.Prefab(Enemy("Reinforcement", 0, 0));
        run.TestingAI_stand_var.spawnPoint = Add("Reinforcement_point", 15, 0, 20).transform;
        run.destinationPoint = Add("Destination", 10, 0, 20).transform;
        run.patrolWalkSpeed = 4;
        run.runAnim = new AnimationClip { name = "run" };
        marine.AddComponent<Animation>();
        marine.AddComponent<Rigidbody>();
        marine.AddComponent<Collider>();

        GameObject dust = Add("Dust", 10, 0, 15);
        dust.AddComponent<ParticleEmitter>();
        Collider trigger = dust.AddComponent<Collider>();
        trigger.isTrigger = true;
        trigger.radius = 1;
        dust.AddComponent<Dust>().leaf = new GameObject("Leaves").AddComponent<ParticleEmitter>();

        GameObject cube = new GameObject("Cube");
        cube.SetActive(false);
        new GameObject("Alarm").AddComponent<ActivationCodeHitDown1>().cube = cube;
        GameObject marker = new GameObject("Marker");
        PositionMatcher matcher = marker.AddComponent<PositionMatcher>();
        matcher.gameobj1 = marker;
        matcher.gameobj2 = marine;
    }

    /// <summary>DB and InitializeSDK come before AdCallerScript, so their keys are written before it reads them.</summary>
    public static void Ads()
    {
        Begin();
        StandInAds.ready.Clear();
        GameObject db = new GameObject("DB");
        DB config = db.AddComponent<DB>();
        config.DefaultLoad = "2";
        config.DefaultPause = "3";
        config.DefaultGameOver = "1";
        config.DefaultLevelClear = "0";
        config.DefaultReward = "7";
        dataFetchScript fetch = db.AddComponent<dataFetchScript>();
        fetch.Account = "demo";
        fetch.gameAbbrev = "sniper";
        InitializeSDK sdk = new GameObject("InitializeSDK").AddComponent<InitializeSDK>();
        sdk.HeyzapID = "heyzap-publisher";
        sdk.AdmobInter = "admob-interstitial";
        sdk.AdmobBanner = "admob-banner";
        sdk.UnityID = "unity-game";
        AdCallerScript caller = new GameObject("AdCallerObject").AddComponent<AdCallerScript>();
        caller.launchAd = true;
        caller.displayBanner = true;
        caller.intendedAdPosition = AdPosition.Bottom;
        new GameObject("AdButtons").AddComponent<AdButtons>();
        GameObject leadbolt = new GameObject("Leadbolt");
        leadbolt.AddComponent<CallLeadbolt>();
        leadbolt.AddComponent<LeadboltAd>();
    }
}
