// The game's scenes, built from its scripts as Unity's scene files would build them: every field that
// the scripts read is set here. Models, lights, panels and sounds are plain empty objects and clips.
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;

/// <summary>
/// Builds one of three scenes into the engine's object list: Build sends index 0 to the menu, 1 to
/// the playable level and 2 to the rifle viewer. Each builder makes named GameObjects through Obj,
/// Zone and Text, adds the game's scripts and fills the fields they read, with Set writing the
/// private ones by reflection. Because GameObject's constructor adds itself to Engine.objects,
/// creating an object is enough to put it in the scene. The bullet is taken back out so that it
/// serves as a prefab, and turrets sets both the level's turret count and each game manager's n.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Sets how many turret objects the level loop creates and the n handed to both game managers,
    /// so the two always agree.
    /// </summary>
    public const int turrets = 2;

    /// <summary>
    /// The checks are separate ifs on distinct values, so at most one builder runs; any other index
    /// builds an empty scene.
    /// </summary>
    public static void Build(int scene)
    {
        if (scene == 0) Menu();
        if (scene == 1) Level();
        if (scene == 2) Akm();
    }

    static void Menu()
    {
        // The menu's controls, win and lose panels start inactive, and only the main menu is
        // shown.
        var manager = Obj("gamemanager").AddComponent<gameManeger>();
        manager.n = turrets;
        Set(manager, "osnmenu2", Obj("mainmenu"));
        Set(manager, "obuprav", Obj("controls", false));
        Set(manager, "winpanel", Obj("winpanel", false));
        Set(manager, "losepanel", Obj("losepanel", false));
    }

    static void Level()
    {
        var floor = Obj("floor", true, "graund");
        floor.AddComponent<Collider>();
        var player = Obj("player", true, "vzaim");
        player.transform.position = new Vector3(0, 1, 0);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        var move = player.AddComponent<playerController>();
        move.moveSpeed = 7;
        move.sprintSpeed = 10;
        move.groundDrag = 5;
        move.jumpForce = 5;
        move.jumpCooldown = 0.25f;
        move.AirMultiPlayr = 0.4f;
        move.jumpkey = KeyCode.Space;
        move.orientation = player.transform;
        move.hptext = Text("hptext");
        // Registers a standing contact, so each unpaused frame the player and floor get
        // OnCollisionEnter once and OnCollisionStay after that, as long as both stay active.
        Engine.Touch(player, floor);
        Set(player.AddComponent<flayme>(), "fonar", Obj("flashlight", false));

        var camera = Obj("camera");
        var look = camera.AddComponent<camrot>();
        // Chained assignment gives both sensitivities the same value of 400.
        look.sensitix = look.sensitiy = 400;
        look.orientation = player.transform;
        Set(camera.AddComponent<cameraposition>(), "campos", player.transform);
        var bullet = Obj("bullet", true, "bullet");
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<Collider>();
        bullet.AddComponent<buldamage>();
        // Because Frame walks only Engine.objects, this object's buldamage never gets Start or
        // Update; Instantiate adds each clone to the list, and the clones do run.
        Engine.objects.Remove(bullet); // a prefab: an asset, not in the scene
        var guns = camera.AddComponent<gunController>();
        guns.maincamera = camera.AddComponent<Camera>();
        // gunmodel, spawnposition, damagegun and ammovgune each hold three entries in the same
        // model order, and only the first model starts active.
        guns.gunmodel = new List<GameObject> { Obj("revsniperifle"), Obj("mosinka", false), Obj("akm", false) };
        guns.legs = new List<GameObject> { Obj("legs"), Obj("legsak", false) };
        guns.bullets = new List<GameObject> { bullet };
        guns.spawnposition = new List<Transform> { camera.transform, camera.transform, camera.transform };
        guns.shootforce = 1;
        guns.damagegun = new List<int> { 100, 75, 25 };
        guns.ammovgune = new List<int> { 8, 5, 30 };
        guns.pat762x54 = 16;
        guns.pat9x54 = 10;
        guns.pat762x39 = 60;
        guns.ammoforgun = Text("ammotext");
        guns.vsegoammo = Text("reservetext");

        var sounds = new List<sounds>();
        foreach (var name in new[] { "xodba", "shootrevsniprifl", "shootmosinka", "shootak", "reloadrevsniperifle",
                                     "reloadmosinka", "reloadak", "genrratorstart", "genrratorwork" })
            sounds.Add(new sounds { name = name, reload = new AudioClip { name = name } });
        Obj("audiomanager").AddComponent<audiomanager>().sound = sounds.ToArray();

        var power = Obj("power");
        var battery = power.AddComponent<batery>();
        battery.maxcharge = 5000;
        battery.genetorenrgy = 100;
        battery.reactorenergy = 50;
        battery.reactorconsume = 10;
        battery.osnlightconsume = 20;
        battery.avariylightconsume = 6;
        battery.turelconume = 10;
        power.AddComponent<energycontroler>();
        var lights = power.AddComponent<alarm>();
        lights.osnlight = new List<GameObject> { Obj("mainlight1", false), Obj("mainlight2", false) };
        lights.alarmlight = new List<GameObject> { Obj("emergencylight1", false), Obj("emergencylight2", false) };
        Zone("generator").AddComponent<generator>();
        var door = Zone("door").AddComponent<opening>();
        Set(door, "nadpis1", Obj("message1", false));
        Set(door, "nadpis2", Obj("message2", false));
        Set(door, "vzaim", Obj("prompt", false));

        for (int t = 1; t <= turrets; t++)
        {
            var turret = Obj("turret" + t);
            // Odd turrets go to x = 10 and even ones to x = -10, so turret1 sits at (10, 0, 10)
            // and turret2 at (-10, 0, 10).
            turret.transform.position = new Vector3(t % 2 == 1 ? 10 : -10, 0, 10);
            var gun = turret.AddComponent<miniganturel>();
            gun.target = player.transform;
            gun.helspoint = 100;
            gun.speed = 2;
            gun.collision = new List<GameObject> { Obj($"turret{t}base"), Obj($"turret{t}body"), Obj($"turret{t}barrel") };
            gun.render = new List<GameObject> { Obj($"turret{t}model"), Obj($"turret{t}barrelmodel") };
            // The damage zone is a trigger collider tagged "vrag", so contacts with it produce
            // OnTriggerStay rather than collision messages.
            gun.damage = Zone($"turret{t}zone", "vrag");
            var hitbox = Obj($"turret{t}hitbox");
            hitbox.AddComponent<Collider>();
            // The hitbox is a separate object, and host links its damage script back to the turret
            // that owns it.
            hitbox.AddComponent<damage>().host = turret;
        }

        var manager = Obj("gamemanager").AddComponent<gameManeger>();
        manager.n = turrets;
        // The value is boxed here, so the private field must be of type KeyCode, or SetValue
        // throws.
        Set(manager, "pause", KeyCode.Escape);
        Set(manager, "pausemenu", Obj("pausemenu", false));
        Set(manager, "osnmenu", Obj("hud"));
        Set(manager, "winpanel", Obj("winpanel", false));
        Set(manager, "losepanel", Obj("losepanel", false));
    }

    static void Akm()
    {
        var model = Obj("akm");
        Obj("camera").AddComponent<SytaRix.CameraRotate>().target = model.transform;
    }

    static GameObject Obj(string name, bool active = true, string tag = "Untagged")
    {
        // Creating the object registers it with the engine; an inactive one gets no Start until it
        // is activated.
        var o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        return o;
    }

    static GameObject Zone(string name, string tag = "Untagged")
    {
        var zone = Obj(name, true, tag);
        // Marking the collider as a trigger makes the engine's Stay send OnTriggerStay to both
        // sides of any contact with this zone.
        zone.AddComponent<Collider>().isTrigger = true;
        return zone;
    }

    static TMP_Text Text(string name) => Obj(name).AddComponent<TMP_Text>();

    // A serialized private field, as the scene file holds it.
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
