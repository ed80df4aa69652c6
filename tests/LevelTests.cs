/*
 * Plays the sniper level from Scenes.Level() frame by frame and checks the shot and bullet camera,
 * cash, enemy running and pausing, spawners and effects. Objects are looked up by name at each
 * use, and GameObject.Find sees only live objects, so a destroyed or inactive one reads as null.
 * Fire holds Fire1 for a single frame, while some tests keep it held; RunUntilGone plays frames
 * while a named object is still found.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    public LevelTests() { Scenes.Level(); }

    static Gun gun { get { return GameObject.Find("Sniper_Anim").GetComponent<Gun>(); } }
    static GameObject marine { get { return GameObject.Find("Marine"); } }

    static void Fire()
    {
        Engine.Hold("Fire1", true);
        Engine.Frame();
        Engine.Hold("Fire1", false);
    }

    static void RunUntilGone(string name)
    {
        // Capped at 500 frames so that a target that never dies ends the loop and lets the next
        // assertion fail.
        for (int i = 0; i < 500 && GameObject.Find(name) != null; i++) Engine.Frame();
    }

    static ActivationCodeHitDown ActivateManually()
    {
        ActivationCodeHitDown run = marine.GetComponent<ActivationCodeHitDown>();
        run.manuallyActivated = true;
        run.activate = true;
        return run;
    }

    [Fact]
    public void TheBulletCamKillsEachTargetInLineAndPaysForHeadshotsByRootName()
    {
        Fire();
        GameObject bullet = GameObject.FindGameObjectWithTag("Bullet");
        // Plays until the bullet camera slows time, at most 200 frames.
        for (int i = 0; i < 200 && Time.timeScale == 1; i++) Engine.Frame();
        Assert.Equal(0.1f, Time.timeScale, 3);
        Assert.InRange(Vector3.Distance(bullet.transform.position, gun.distance), 7, 10);
        Assert.False(GameObject.Find("Main Camera").camera.enabled);
        RunUntilGone("TerroristPrefab");
        Assert.Equal(1, Time.timeScale);
        // A headshot on TerroristPrefab pays 150 into both Cash and TotalCash and draws the
        // headshot texture with "+150".
        Assert.Equal(150, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(150, PlayerPrefs.GetInt("TotalCash"));
        Assert.True(Drew("texture headShots[0]") && Drew("label \"+150\""));
        Assert.NotNull(GameObject.Find("BulletHit(Clone)"));
        // Measured from the moment the target is gone, the gun is still busy at 0.98 s and free
        // with its cameras back by 1.02 s, so the reset falls between.
        Engine.Run(0.98f);
        Assert.True(gun.inAction);
        Engine.Run(0.04f);
        Assert.True(GameObject.Find("Main Camera").camera.enabled && GameObject.Find("GunView").camera.enabled);
        Assert.True(GameObject.Find("CameraShifter").GetComponent<AudioListener>().enabled);
        Assert.False(gun.inAction);

        Fire();
        RunUntilGone("MafiaCharacterOne");
        // MafiaCharacterOne pays 40, taking 150 to 190.
        Assert.Equal(190, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(190, PlayerPrefs.GetInt("TotalCash"));
        Engine.Run(1.1f);

        Fire();
        // Enemy1(Clone) pays nothing, and its slot refills between 3.9 and 4.1 s later, matching
        // the 4 s delay in the spawner test.
        RunUntilGone("Enemy1(Clone)");
        Assert.Null(GameObject.Find("Enemy1(Clone)"));
        Assert.Equal(190, PlayerPrefs.GetInt("Cash"));
        Engine.Run(3.9f);
        Assert.Null(GameObject.Find("Enemy1(Clone)"));
        Engine.Run(0.2f);
        Assert.NotNull(GameObject.Find("Enemy1(Clone)"));
    }

    [Fact]
    public void AShotOffTheHeadKillsWithoutCash()
    {
        // Retagging the collider to "body" makes the hit no headshot; HasKey shows Cash was never
        // written, not merely 0.
        GameObject.Find("TerroristPrefab").GetComponentInChildren<Collider>().tag = "body";
        Fire();
        RunUntilGone("TerroristPrefab");
        Assert.Null(GameObject.Find("TerroristPrefab"));
        Assert.False(PlayerPrefs.HasKey("Cash"));
    }

    [Fact]
    public void HeldFireMakesTheEnemyRunToItsDestinationWhereTheStandScriptTakesOver()
    {
        Engine.Hold("Fire1", true);
        Engine.Run(0.5f);
        // Held fire turns patrol off and sends the marine beyond z 10.5; it stands at 10 when held
        // still.
        Assert.False(marine.GetComponent<PatrolBehavior>().enabled);
        Assert.True(marine.transform.position.z > 10.5f);
        Engine.Run(8);
        Assert.InRange(Vector3.Distance(marine.transform.position, GameObject.Find("Destination").transform.position), 0, 0.3f);
        Assert.True(marine.GetComponent<MarineTroopHitDownToRun>().enabled);
        Assert.False(marine.GetComponent<ActivationCodeHitDown>().enabled);
        // A marine not activated by hand spawns no Reinforcement on arrival, unlike the manual
        // case below.
        Assert.Null(GameObject.Find("Reinforcement(Clone)"));
    }

    [Fact]
    public void APausedGameFreezesTheRunningEnemyUntilItResumes()
    {
        Engine.Hold("Fire1", true);
        Engine.Run(0.2f);
        GamePlayScript game = GameObject.Find("GamePlayManager").GetComponent<GamePlayScript>();
        game.isPause = true;
        Engine.Frame();
        float z = marine.transform.position.z;
        Engine.Run(0.5f);
        // Equal exactly: a paused enemy moves not at all, is fully constrained and its run
        // animation stands at speed 0.
        Assert.Equal(z, marine.transform.position.z);
        Assert.Equal(RigidbodyConstraints.FreezeAll, marine.rigidbody.constraints);
        Assert.Equal(0, marine.GetComponent<Animation>()["run"].speed);
        game.isPause = false;
        Engine.Run(0.2f);
        Assert.True(marine.transform.position.z > z);
        Assert.Equal(RigidbodyConstraints.None, marine.rigidbody.constraints);
        Assert.Equal(1, marine.GetComponent<Animation>()["run"].speed);
    }

    [Fact]
    public void AManuallyActivatedEnemyIgnoresFireRunsWhenActivatedAndSpawnsOnArrival()
    {
        ActivationCodeHitDown run = ActivateManually();
        run.activate = false;
        Engine.Hold("Fire1", true);
        Engine.Run(0.5f);
        Assert.Equal(10, marine.transform.position.z);
        run.activate = true;
        Engine.Run(5);
        Assert.True(marine.GetComponent<MarineTroopHitDownToRun>().enabled);
        Assert.NotNull(GameObject.Find("Reinforcement(Clone)"));
    }

    [Fact]
    public void FireTurnsTheAlarmCubeOn()
    {
        Engine.Frame();
        // Engine.Look is used since GameObject.Find skips inactive objects and the cube starts
        // inactive.
        Assert.False(Engine.Look("Cube").activeSelf);
        Fire();
        Assert.True(Engine.Look("Cube").activeSelf);
    }

    [Fact]
    public void DustEmitsForThreeSecondsWhenTheEnemyEntersIt()
    {
        ActivateManually();
        ParticleEmitter dust = GameObject.Find("Dust").particleEmitter, leaves = GameObject.Find("Leaves").GetComponent<ParticleEmitter>();
        for (int i = 0; i < 200 && !dust.emit; i++) Engine.Frame();
        Assert.True(leaves.emit);
        Engine.Run(2.9f);
        Assert.True(dust.emit && leaves.emit);
        // Both emitters are on at 2.9 s and off by 3.1 s, a three-second burst.
        Engine.Run(0.2f);
        Assert.False(dust.emit || leaves.emit);
    }

    [Fact]
    public void EnemySpawnerRefillsEachSlotAfterItsOwnDelayUnlessItsFlagIsOff()
    {
        GameObject.Find("EnemySpawner").GetComponent<EnemySpawner>().startInsEnemy8 = false;
        Engine.Frame();
        // Slot 8 was turned off; should it have no clone, Find gives null and Destroy ignores it.
        for (int i = 1; i <= 8; i++) Object.Destroy(GameObject.Find("Enemy" + i + "(Clone)"));
        Engine.Frame();
        // Expected refill times for slots 1 to 7; seen[i] records the first t at which slot i +
        // 1's clone is found, as 2 s for slot 3 within 0.05 s.
        float[] delay = { 4, 3, 2, 3.5f, 3, 2, 4 };
        float[] seen = new float[8];
        for (float t = Engine.step; t < 4.5f; t += Engine.step)
        {
            Engine.Frame();
            for (int i = 0; i < 8; i++) if (seen[i] == 0 && GameObject.Find("Enemy" + (i + 1) + "(Clone)") != null) seen[i] = t;
        }
        for (int i = 0; i < 7; i++) Assert.InRange(seen[i], delay[i] - 0.05f, delay[i] + 0.05f);
        Assert.Equal(0, seen[7]);
    }

    [Fact]
    public void TopEnemySpawnerRefillsAtOnce()
    {
        Engine.Frame();
        Object.Destroy(GameObject.Find("TopEnemy(Clone)"));
        Engine.Frame();
        // Gone one frame after the destroy, back on the next.
        Assert.Null(GameObject.Find("TopEnemy(Clone)"));
        Engine.Frame();
        Assert.NotNull(GameObject.Find("TopEnemy(Clone)"));
    }

    [Fact]
    public void PositionMatcherKeepsTheMarkerOnTheRunningEnemy()
    {
        ActivateManually();
        Engine.Run(1);
        Assert.True(marine.transform.position.z > 11);
        // The marker sits exactly on the marine after a second of running.
        Assert.Equal(marine.transform.position, GameObject.Find("Marker").transform.position);
    }
}
