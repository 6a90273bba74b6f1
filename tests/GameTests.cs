// Each test builds a scene as the start does and plays it with the start's commands.
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share Console and the engine's static state, so parallel runs are turned off. Each test
/// begins with Game.Start to load a scene afresh.
/// </summary>
public class GameTests
{
    /// <summary>
    /// All printed output of one test collects here; xUnit makes a new instance for each test, so
    /// the writer starts empty each time. Sounds counts lines in it, so sound counts include
    /// everything since the test began.
    /// </summary>
    readonly StringWriter screen = new StringWriter();

    /// <summary>
    /// Error output is discarded, so "can't read" lines never reach the counted output. The reset
    /// matters because Time.timeScale is static, and a test ending in pause, win or loss leaves it
    /// at 0.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(screen);
        Console.SetError(TextWriter.Null);
        Time.timeScale = 1; // as at a new start of the program
    }

    static void Play(params string[] lines)
    {
        foreach (var line in lines) Game.Run(line);
    }

    /// <summary>
    /// Unlike the start's Find, a missing name gives null here instead of throwing, which lets a
    /// test assert that a bullet is gone.
    /// </summary>
    static GameObject Obj(string name) => Engine.objects.FindLast(o => o.name == name);
    static bool On(string name) => Obj(name).activeSelf;
    static string Text(string name) => Obj(name).GetComponent<TMP_Text>().text;
    /// <summary>
    /// Trim also drops a trailing '\r', so lines ending in Windows newlines still match exactly.
    /// </summary>
    int Sounds(string name) => screen.ToString().Split('\n').Count(l => l.Trim() == "sound " + name);
    /// <summary>
    /// The amounts per second are read from the scene's batery instance, while charge and the flags
    /// are static fields.
    /// </summary>
    static batery Battery => UnityEngine.Object.FindObjectOfType<batery>();

    // The change of charge over one second: one charge and one consumption.
    static int Second()
    {
        var before = batery.charge;
        Play("wait 1");
        return batery.charge - before;
    }

    /// <summary>
    /// This waits one second at a time, for at most 300 seconds, and then asserts, so a condition
    /// that never turns true fails the test.
    /// </summary>
    static void Until(Func<bool> done)
    {
        for (int s = 0; s < 300 && !done(); s++) Play("wait 1");
        Assert.True(done());
    }

    [Fact]
    public void MenuOpensTheControlsAndStartsTheLevel()
    {
        // Each click calls the gameManeger method of that name and then plays two frames.
        Game.Start(0);
        Play("click obupravlenii");
        Assert.True(On("controls"));
        Assert.False(On("mainmenu"));
        Play("click nazad");
        Assert.False(On("controls"));
        Assert.True(On("mainmenu"));
        Play("click newgame");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void PlayerWalksSprintsJumpsAndLooks()
    {
        Game.Start(1);
        var player = Obj("player").transform;
        // One second of W should move the player between 4 and 7 units along z.
        Play("hold W 1");
        Assert.InRange(player.position.z, 4, 7);
        Play("hold W+LeftShift 1");
        Assert.InRange(player.GetComponent<Rigidbody>().velocity.magnitude, 7.1f, 10.01f);
        Assert.Equal(1, Sounds("xodba"));
        // A Mouse X of 10 turns the player toward +x, and the camera stays at the player's
        // position.
        Play("look 10 0", "hold W 1");
        Assert.True(player.forward.x > 0.9f);
        Assert.Equal(player.position, Obj("camera").transform.position);
        Play("look 0 100");
        Assert.Equal(1, Obj("camera").transform.forward.y, 3);
        Play("press Space", "wait 0.5");
        Assert.True(player.position.y > 1.5f);
    }

    [Fact]
    public void FlashlightTogglesWithF()
    {
        Game.Start(1);
        Play("press F");
        Assert.True(On("flashlight"));
        Play("press F");
        Assert.False(On("flashlight"));
    }

    [Fact]
    public void GunShootsAndReloadsShownOnTheHud()
    {
        Game.Start(1);
        // One tenth of a second lets the HUD show the starting 8 rounds and 16 in reserve.
        Play("wait 0.1");
        Assert.Equal(("8", "16"), (Text("ammotext"), Text("reservetext")));
        Play("press Mouse0", "wait 0.1");
        Assert.Equal("7", Text("ammotext"));
        Assert.Equal(1, Sounds("shootrevsniprifl"));
        Assert.True(Obj("bullet(Clone)").transform.position.z > 1);
        // The reload moves a single round from the reserve, giving 8 and 15. A shot pressed right
        // after it does not yet take a round.
        Play("wait 0.5", "hold R 0.1", "wait 0.1");
        Assert.Equal(("8", "15"), (Text("ammotext"), Text("reservetext")));
        Assert.Equal(1, Sounds("reloadrevsniperifle"));
        Play("press Mouse0");
        Assert.Equal("8", Text("ammotext"));
    }

    [Fact]
    public void GeneratorChargesTheBatteryAndTurnsOnTheLights()
    {
        Game.Start(1);
        // Until the generator starts, neither light set is on. After 12 seconds the turrets and
        // emergency lights are on, and after 40 more the main power and main lights are on.
        Play("wait 2");
        Assert.False(On("mainlight1") || On("emergencylight1"));
        Play("touch player generator", "press E");
        Assert.Equal(1, Sounds("genrratorstart"));
        Play("wait 12");
        Assert.True(batery.charge > 1000 && batery.turelactive);
        Assert.True(On("emergencylight1") && !On("mainlight1"));
        Play("wait 40");
        Assert.True(batery.charge > 4000 && energycontroler.power);
        Assert.True(On("mainlight2") && !On("emergencylight2"));
        Assert.Equal(4, Sounds("genrratorwork"));
    }

    [Fact]
    public void DoorSaysWhetherTheBatteryIsCharged()
    {
        Game.Start(1);
        // Touching the door shows the prompt. Pressing E with an uncharged battery shows message1
        // for about a second, and after 2 seconds of generator charge it shows message2.
        Play("touch player door");
        Assert.True(On("prompt"));
        Play("press E");
        Assert.True(On("message1") && !On("message2"));
        Play("wait 1.1");
        Assert.False(On("message1"));
        Play("touch player generator", "press E", "wait 2", "press E");
        Assert.True(On("message2"));
        Play("part player door", "wait 1.1");
        Assert.False(On("message2") || On("prompt"));
    }

    [Fact]
    public void ActiveTurretsKillThePlayer()
    {
        Game.Start(1);
        // Once the turrets are active, the player standing in a turret zone loses health, and the
        // HUD shows it. Five more seconds bring the lose panel, stop time and free the cursor.
        Play("touch player generator", "press E", "wait 12", "touch player turret1zone", "wait 1");
        Assert.InRange(playerController.helspoint, 75, 95);
        Assert.Equal(playerController.helspoint.ToString(), Text("hptext"));
        Play("wait 5");
        Assert.True(On("losepanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void ShootingEveryTurretDownWins()
    {
        Game.Start(1);
        // One bullet touching turret1's hitbox brings its helspoint to 0, destroys the bullet,
        // hides the turret's parts and counts one kill. The second turret's kill shows the win
        // panel.
        Play("press Mouse0", "touch bullet(Clone) turret1hitbox", "wait 0.5");
        Assert.Equal(0, Obj("turret1").GetComponent<miniganturel>().helspoint);
        Assert.Null(Obj("bullet(Clone)"));
        Assert.False(On("turret1model") || On("turret1zone") || On("turret1base"));
        Assert.Equal(1, gameManeger.kills);
        Assert.False(On("winpanel"));
        Play("press Mouse0", "touch bullet(Clone) turret2hitbox", "wait 0.1");
        Assert.True(On("winpanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTheGameUntilPlay()
    {
        Game.Start(1);
        Play("press Escape");
        Assert.True(On("pausemenu") && !On("hud"));
        Assert.Equal((0f, CursorLockMode.None), (Time.timeScale, Cursor.lockState));
        // While paused, the time scale is 0 and a shot plays no sound.
        Play("press Mouse0");
        Assert.Equal(0, Sounds("shootrevsniprifl"));
        Play("click play");
        Assert.True(!On("pausemenu") && On("hud"));
        Assert.Equal(1, Time.timeScale);
        Play("click tomenu");
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void AkmDemoCameraCirclesTheModel()
    {
        // In scene 2 the camera moves more than 0.3 units in a second and keeps facing the akm
        // model.
        Game.Start(2);
        var camera = Obj("camera").transform;
        Play("wait 1");
        var start = camera.position;
        Play("wait 1");
        Assert.True((camera.position - start).magnitude > 0.3f);
        var toModel = (Obj("akm").transform.position - camera.position).normalized;
        Assert.True((toModel - camera.forward).magnitude < 0.01f);
    }

    [Fact]
    public void NewGameAfterALossStartsAsTheFirst()
    {
        // Starting again from the menu after a loss must reset the time scale, kills and charge,
        // and the player must be able to walk.
        Game.Start(1);
        Play("touch player generator", "press E", "wait 12", "touch player turret1zone", "wait 6");
        Assert.True(On("losepanel"));
        Play("click tomenu", "wait 0.1");
        Assert.Equal((1f, false), (Time.timeScale, On("losepanel")));
        Play("click newgame", "wait 0.1");
        Assert.Equal((1f, 0, 0), (Time.timeScale, gameManeger.kills, batery.charge));
        Assert.False(On("losepanel") || On("winpanel"));
        Play("hold W 1");
        Assert.True(Obj("player").transform.position.z > 4);
    }

    [Fact]
    public void BatteryChargesAndConsumesInEachPowerState()
    {
        // Each expected delta adds the sources that run and subtracts the consumers that are on.
        // The generator adds genetorenrgy, reactorwork adds reactorenergy minus reactorconsume,
        // and the alarm lights, turrets and main lights each take their share.
        Game.Start(1);
        var b = Battery;
        Play("touch player generator", "press E");
        Assert.Equal(b.genetorenrgy, Second());
        Assert.True(energycontroler.alarmpower && !batery.turelactive && !energycontroler.power);
        Assert.Equal(b.genetorenrgy - b.avariylightconsume, Second());
        b.reactorwork = true;
        var charging = b.genetorenrgy + b.reactorenergy - b.reactorconsume;
        Assert.Equal(charging - b.avariylightconsume, Second());
        Until(() => batery.turelactive);
        Assert.False(energycontroler.power);
        Assert.Equal(charging - b.avariylightconsume - b.turelconume, Second());
        Until(() => energycontroler.power);
        Assert.Equal(charging - b.turelconume - b.osnlightconsume, Second());
        Play("wait 20");
        Assert.Equal(b.maxcharge, batery.charge);
    }

    [Fact]
    public void BatteryDrainsToEmptyWithoutTheGenerator()
    {
        // Powered only by the reactor, the battery charges until the turrets come on. Then, with
        // nothing charging, it drains through turrets off, then alarm lights off, down to exactly
        // 0.
        Game.Start(1);
        var b = Battery;
        b.reactorwork = true;
        Assert.Equal(b.reactorenergy - b.reactorconsume, Second());
        Until(() => batery.turelactive);
        b.reactorwork = false;
        Until(() => !batery.turelactive);
        Assert.True(energycontroler.alarmpower);
        Until(() => !energycontroler.alarmpower);
        Play("wait 2");
        Assert.Equal(0, batery.charge);
    }

    [Fact]
    public void GunReloadsWhatTheReserveHas()
    {
        // Trace: 8/16 after eight shots is 0/16, and a ninth press makes no sound. A reload gives
        // 8/8, three shots give 5/8, and a reload gives 8/5. Eight shots give 0/5, and the last
        // reload gives 5/0.
        Game.Start(1);
        void Shoot(int shots)
        {
            for (int s = 0; s < shots; s++) Play("press Mouse0", "wait 0.5");
        }
        Shoot(8);
        Play("press Mouse0");
        Assert.Equal(8, Sounds("shootrevsniprifl"));
        Play("press R", "wait 6");
        Shoot(3);
        Play("press R", "wait 6");
        Assert.Equal(("8", "5"), (Text("ammotext"), Text("reservetext")));
        Shoot(8);
        Play("press R", "wait 6");
        Assert.Equal(("5", "0"), (Text("ammotext"), Text("reservetext")));
    }

    [Fact]
    public void GunSwitchWrapsAndOnlyTheAkFiresHeld()
    {
        // Scrolling down from the first gun wraps to the AK, which fires 5 to 7 times in a held
        // second. The revolver-sniper fires once while held, and the next gun fires once for two
        // presses.
        Game.Start(1);
        Play("scroll -1");
        Assert.True(On("akm") && On("legsak") && !On("legs") && !On("revsniperifle"));
        Play("hold Mouse0 1");
        Assert.InRange(Sounds("shootak"), 5, 7);
        Play("scroll 1");
        Assert.True(On("revsniperifle") && On("legs") && !On("akm"));
        Play("wait 0.2", "hold Mouse0 1");
        Assert.Equal(1, Sounds("shootrevsniprifl"));
        Play("scroll 1", "press Mouse0", "press Mouse0");
        Assert.Equal(1, Sounds("shootmosinka"));
    }

    [Fact]
    public void TurretsAimOnlyWhileActive()
    {
        // An inactive turret keeps facing +z. After the generator has run 22 seconds, it faces the
        // player on the horizontal plane.
        Game.Start(1);
        var turret = Obj("turret1").transform;
        Play("wait 2");
        Assert.Equal(1, turret.forward.z, 3);
        Play("touch player generator", "press E", "wait 22");
        var toPlayer = Obj("player").transform.position - turret.position;
        Assert.True((new Vector3(toPlayer.x, 0, toPlayer.z).normalized - turret.forward).magnitude < 0.05f);
    }

    [Fact]
    public void PlayerIsHurtOnlyByActiveTurretsAndJumpsOnlyFromTheFloor()
    {
        // An inactive turret does no harm. Once parted from the floor, a Space press leaves the
        // player at height 1.
        Game.Start(1);
        Play("touch player turret1zone", "wait 1");
        Assert.Equal(100, playerController.helspoint);
        Play("touch player generator", "press E", "wait 12");
        var before = playerController.helspoint;
        Play("wait 1");
        Assert.InRange(before - playerController.helspoint, 5, 25);
        Play("part player floor", "press Space", "wait 0.5");
        Assert.Equal(1, Obj("player").transform.position.y, 3);
    }

    [Fact]
    public void AlarmSignalBlinksTheLightsEverySecond()
    {
        Game.Start(1);
        Play("touch player generator", "press E", "wait 50");
        Assert.True(On("mainlight1"));
        // With alarmsignal set, mainlight1 must flip every second, and emergencylight1 must always
        // show the opposite state.
        energycontroler.alarmsignal = true;
        var seen = new bool[3];
        for (int s = 0; s < 3; s++)
        {
            Play("wait 1");
            seen[s] = On("mainlight1");
            Assert.NotEqual(seen[s], On("emergencylight1"));
        }
        Assert.True(seen[0] != seen[1] && seen[1] != seen[2]);
    }
}
