// The scene table: what each scene of the game holds, by the build indices that the scripts use,
// wired as the scene would wire it.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes[0] = ("Loading", () => Script<LoadingScreen>("LoadingScreen"));
        Engine.Scenes[1] = ("MainMenu", Menu);
        Engine.Scenes[2] = ("_LevelSelection", () => Script<LevelSelection>("LevelSelection"));
        Engine.Scenes[3] = ("Tutorial", () => Sniper(true));
        for (int k = 0; k < 8; k++)
            Engine.Scenes[4 + 3 * k] = ($"RccScene0{k + 1}", Vehicle);
        for (int k = 0; k < 7; k++)
            Engine.Scenes[5 + 3 * k] = ($"Scene0{k + 1}", () => Sniper(false));
    }

    static void Menu()
    {
        Script<MainMenu>("MainMenu");
        Script<Music>("Music");
    }

    static void Vehicle()
    {
        Script<RccGeneral>("RccGeneral").QuadBike.AddComponent<RCC_CarControllerV3>();
    }

    /// <summary>
    /// A sniper level, or the tutorial: the player tagged "Target" with its health bar, soldiers
    /// patrolling between waypoints near their cover points, and a waypoint mover.
    /// </summary>
    static void Sniper(bool tutorial)
    {
        var general = Script<General>("General");
        general.RF_Zoom.AddComponent<Gun>();
        var player = Point("Player", 0f, 0f, 0f);
        player.tag = "Target";
        player.AddComponent<Collider>();
        player.AddComponent<PlayerHealth>().healthBar = new GameObject("HealthBar").AddComponent<Image>();
        general.OurPlayers = new[] { player };
        general.counter = general.EnemyCount = tutorial ? 1 : 2;
        general.EnemySoldiers = new GameObject[general.EnemyCount];
        for (int i = 0; i < general.EnemyCount; i++)
        {
            var soldier = Script<EnemyBehavior>("Soldier");
            soldier.transform.position = new Vector3(-3f, 0f, 20f + 4f * i);
            soldier.waypoints = new[] { Point("Waypoint", -3f, 0f, 20f + 4f * i), Point("Waypoint", 3f, 0f, 20f + 4f * i) };
            soldier.coverPoint.transform.position = new Vector3(4f * i - 2f, 0f, 16f);
            soldier.gameObject.AddComponent<NavMeshAgent>();
            soldier.gameObject.AddComponent<Collider>();
            soldier.soldierAnim = soldier.gameObject.AddComponent<Animator>();
            soldier.rayCastEmitter = soldier.transform;
            soldier.muzzleFlash = new GameObject("MuzzleFlash").transform;
            soldier.muzzleFlash.gameObject.AddComponent<Renderer>();
            soldier.gameObject.AddComponent<EnemyHealth>().Ragdoll = new GameObject("Ragdoll");
            general.EnemySoldiers[i] = soldier.gameObject;
        }
        var mover = Script<WayPoints>("Jeep");
        mover.transform.position = new Vector3(0f, 0f, 40f);
        mover.movingSpeed = 2f;
        mover.wayPoints = new[] { Point("JeepWaypoint", 0f, 0f, 40f), Point("JeepWaypoint", 10f, 0f, 40f) };
        if (tutorial)
        {
            var steps = Script<Tutorial>("Tutorial");
            steps.ScrollingBar.AddComponent<Scrollbar>();
            steps.RT_GunScript = general.RF_Zoom;
        }
    }

    static GameObject Point(string name, float x, float y, float z)
    {
        var point = new GameObject(name);
        point.transform.position = new Vector3(x, y, z);
        return point;
    }

    /// <summary>
    /// Adds the script on an object of its own and gives each of its GameObject fields an object of
    /// the field's name, as the scene's wiring does.
    /// </summary>
    static T Script<T>(string name) where T : MonoBehaviour, new()
    {
        var script = new GameObject(name).AddComponent<T>();
        foreach (var field in typeof(T).GetFields())
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, new GameObject(field.Name));
        return script;
    }
}
