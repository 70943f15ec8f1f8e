/*
 * Drives sniper levels through the Game and Engine test helpers, which load scenes, advance
 * simulated frames and seconds, press named inputs and count log lines, then asserts on the
 * General controller, its soldiers, the player and the tutorial. Each test loads a scene before
 * looking up components, because Engine.Find returns the instances of the scene currently loaded.
 * Static flags such as General.isMissionComplete, EnemyHealth.counter and EnemyBehavior.alert are
 * set or read directly, so they carry state between calls within a test. Kill is the shared helper
 * that stands in for shooting a soldier.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SniperTests
{
    /// <summary>
    /// Builds one collider tagged "Bullet" and feeds it to the soldier's EnemyHealth trigger
    /// handler once per hit; the counter test shows 99 hits leave EnemyHealth.counter at 0 and the
    /// hundredth raises it to 1, so the default of 100 kills.
    /// </summary>
    static void Kill(GameObject soldier, int hits = 100)
    {
        var bullet = new GameObject("Bullet") { tag = "Bullet" }.AddComponent<Collider>();
        for (int i = 0; i < hits; i++)
            soldier.GetComponent<EnemyHealth>().OnTriggerEnter(bullet);
    }

    [Fact]
    public void LevelWaitsForStartGameThenPausesResumesAndLeaves()
    {
        // Scene 3 is loaded before scene 5, so the level is entered from another scene rather than
        // opened first.
        Game.Play(3);
        Game.Play(5);
        var general = Engine.Find<General>();
        Assert.True(general.DescriptionPanel.activeSelf);
        Assert.False(General.StartMission);
        Assert.All(general.EnemySoldiers, s => Assert.False(s.GetComponent<NavMeshAgent>().enabled || s.GetComponent<Animator>().enabled));
        // Until StartGame runs, every soldier has both its NavMeshAgent and Animator disabled.
        general.StartGame();
        Assert.All(general.EnemySoldiers, s => Assert.True(s.GetComponent<NavMeshAgent>().enabled && s.GetComponent<Animator>().enabled));
        Assert.True(general.HidePauseButton.activeSelf && general.HideFireButton.activeSelf);
        Engine.Press("Pause");
        Assert.True(Time.timeScale == 0f && AudioListener.pause && general.pausePanel.activeSelf);
        // Pausing hides every soldier as well as stopping time and audio, and resuming shows them
        // again.
        Assert.All(general.EnemySoldiers, s => Assert.False(s.activeSelf));
        Assert.Equal(1, Game.Count("[Unity Ads] interstitial shown"));
        general.ResumeButton();
        Assert.True(Time.timeScale == 1f && !AudioListener.pause && !general.pausePanel.activeSelf);
        Assert.All(general.EnemySoldiers, s => Assert.True(s.activeSelf));
        general.RestartButton();
        // A scene load takes effect only once a frame is advanced, so each button is followed by
        // Engine.Frame before Application.loadedLevel is read.
        Engine.Frame(0.1f);
        Assert.Equal(5, Application.loadedLevel);
        // Restart reloads scene 5 with a new General, so the old reference must not be reused
        // after a reload.
        Assert.NotSame(general, Engine.Find<General>());
        Engine.Find<General>().NextButton();
        Engine.Frame(0.1f);
        Assert.Equal(2, Application.loadedLevel);
        Game.Play(5);
        Engine.Find<General>().Proceed();
        Engine.Frame(0.1f);
        Assert.Equal(2, Application.loadedLevel);
        Game.Play(5);
        Engine.Find<General>().MainMenuButton();
        // The main menu load needs 5.2 seconds of waiting before scene 1 is current, unlike the
        // other buttons.
        Engine.Wait(5.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MissionCompletesTwoSecondsAfterTheKillsAndUnlocksTheNextLevel()
    {
        Game.Play(5);
        var general = Engine.Find<General>();
        general.StartGame();
        foreach (var soldier in general.EnemySoldiers)
            Kill(soldier);
        // Bounds completion between 1.9 and 2.3 seconds after the last kill: the panel is still
        // off at 1.9 and on 0.4 seconds later.
        Engine.Wait(1.9f);
        Assert.False(general.completePanel.activeSelf);
        Engine.Wait(0.4f);
        Assert.True(general.completePanel.activeSelf && AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("Level02"));
        Assert.Equal(1, Game.Count("[Analytics] LevelCompleted"));
    }

    [Fact]
    public void EachSniperSceneUnlocksTheLevelAfterIt()
    {
        // k = 0..6 gives scenes 5, 8, ..., 23 and keys Level02 up to Level14; comparing against a
        // one-element array also requires that no other key is stored after each load.
        for (int k = 0; k < 7; k++)
        {
            Game.Play(5 + 3 * k);
            Engine.Find<General>().StartGame();
            // Setting the static flag replaces the kills, and one frame is enough for the unlock
            // key to be written.
            General.isMissionComplete = true;
            Engine.Frame(0.1f);
            Assert.Equal(new[] { $"Level{2 * k + 2:00}" }, PlayerPrefs.values.Keys);
        }
    }

    [Fact]
    public void AtMostOneInterstitialIsShownPerLoad()
    {
        Game.Play(5);
        var general = Engine.Find<General>();
        general.StartGame();
        Engine.Press("Pause");
        general.ResumeButton();
        Engine.Press("Pause");
        general.ResumeButton();
        General.isMissionComplete = true;
        Engine.Frame(0.1f);
        // Total interstitial lines minus those of one ad source must be 1, even though the test
        // pauses twice and completes the mission.
        Assert.Equal(1, Game.Count("interstitial shown") - Game.Count("[Admob] interstitial shown"));
        general.RestartButton();
        Engine.Wait(0.2f);
        Engine.Find<General>().StartGame();
        Engine.Press("Pause");
        // After a restart, a pause shows an interstitial again from a different source, so the
        // one-per-load limit starts over with each load.
        Assert.Equal(1, Game.Count("[Heyzap] interstitial shown"));
    }

    [Fact]
    public void SoldierPatrolsBetweenItsWaypointsWithIdleWaits()
    {
        Game.Play(5);
        var general = Engine.Find<General>();
        general.StartGame();
        var soldier = general.EnemySoldiers[0].GetComponent<EnemyBehavior>();
        // Traces one patrol: idle at waypoint 0 at 2.5 s, index 1 by 3.2 s, walking between x -2.5
        // and 2.5 at 6.2 s, idle near x 3 at 10.2 s, and back to index 0 by 13.2 s.
        Engine.Wait(2.5f);
        Assert.True(soldier.currentindex == 0 && soldier.soldierAnim.GetBool("Idle"));
        Engine.Wait(0.7f);
        Assert.Equal(1, soldier.currentindex);
        Engine.Wait(3f);
        Assert.True(soldier.soldierAnim.GetBool("Walk"));
        Assert.InRange(soldier.transform.position.x, -2.5f, 2.5f);
        Engine.Wait(4f);
        Assert.True(soldier.currentindex == 1 && soldier.soldierAnim.GetBool("Idle"));
        Assert.Equal(3f, soldier.transform.position.x, 0.1f);
        Engine.Wait(3f);
        Assert.Equal(0, soldier.currentindex);
    }

    [Fact]
    public void KilledSoldierAlertsTheOtherWhichTakesCoverAndFires()
    {
        Game.Play(5);
        var general = Engine.Find<General>();
        general.StartGame();
        var player = Engine.Find<PlayerHealth>();
        var first = general.EnemySoldiers[0];
        var second = general.EnemySoldiers[1].GetComponent<EnemyBehavior>();
        Kill(first, 99);
        Assert.Equal(0, EnemyHealth.counter);
        Kill(first, 1);
        Assert.True(EnemyHealth.counter == 1 && EnemyBehavior.alert);
        // The killed soldier leaves a ragdoll clone in Check.corpse, and one frame later the
        // soldier object itself is destroyed, which Unity's bool conversion reports as false.
        Assert.Equal("Ragdoll(Clone)", Check.corpse.name);
        Engine.Frame(0.1f);
        Assert.False(first);
        Engine.Press("Pause");
        Assert.True(Time.timeScale == 0f && general.pausePanel.activeSelf && !second.gameObject.activeSelf);
        general.ResumeButton();
        Assert.True(Time.timeScale == 1f && second.gameObject.activeSelf && second.GetComponent<NavMeshAgent>().enabled);
        // Six seconds after resuming, the alerted soldier attacks from within 1.5 units of its
        // cover point with its alarm showing.
        Engine.Wait(6f);
        Assert.True(second.soldierAnim.GetBool("Attack") && second.Alarm.activeSelf);
        Assert.True(Vector3.Distance(second.transform.position, second.coverPoint.transform.position) < 1.5f);
        Assert.InRange(player.hitPoints, 1f, 999f);
        float hitPoints = player.hitPoints;
        Engine.Wait(1f);
        Assert.Equal(hitPoints - second.dmgAmt, player.hitPoints, 0.01f);
        // Twenty 0.05 s frames add up to one more second of fire and exactly one more dmgAmt of
        // damage, the same as the single one-second Wait before.
        for (int i = 0; i < 20; i++)
            Engine.Frame(0.05f);
        Assert.Equal(hitPoints - 2 * second.dmgAmt, player.hitPoints, 0.01f);
        int shots = Engine.Objects.Count(o => o.name == "shootSound(Clone)");
        Assert.True(shots > 0);
        // Three seconds later the soldier has stopped shooting, the muzzle flash is hidden and no
        // new shootSound clones appear.
        Engine.Wait(3f);
        Assert.False(second.shooting);
        Assert.False(second.muzzleFlash.GetComponent<Renderer>().enabled);
        Assert.Equal(shots, Engine.Objects.Count(o => o.name == "shootSound(Clone)"));
    }

    [Fact]
    public void PlayerDamageLowersTheBarAndDeathFailsTheMissionOnce()
    {
        Game.Play(5);
        var general = Engine.Find<General>();
        general.StartGame();
        var player = Engine.Find<PlayerHealth>();
        player.ApplyDamage(250f);
        Assert.Equal(0.75f, player.healthBar.fillAmount);
        // Damage beyond the remaining points leaves hitPoints at 0, not below, and marks the
        // player dead.
        player.ApplyDamage(1000f);
        Assert.True(player.hitPoints == 0f && player.dead);
        Assert.Equal(0f, player.healthBar.fillAmount);
        Engine.Wait(0.5f);
        Assert.True(general.failPanel.activeSelf);
        Assert.Equal(1, Game.Count("[Analytics] LevelFailed"));
        Assert.Equal(1, Game.Count("[Heyzap] interstitial shown"));
    }

    [Fact]
    public void TutorialLeadsThroughLookScopeScrollAimAndFire()
    {
        // Walks the tutorial panels in order: look for 5 s, scope arrow until Gun.Zooming, scroll
        // until the Scrollbar moves, aim until Fire, then the fire panel for one frame before aim
        // returns.
        Game.Play(3);
        var tutorial = Engine.Find<Tutorial>();
        Assert.True(tutorial.MouseLookPanel.activeSelf);
        Engine.Wait(5f);
        Assert.True(tutorial.ArrowPanelScope.activeSelf && !tutorial.MouseLookPanel.activeSelf);
        Engine.Find<Gun>().Zooming = true;
        Engine.Frame(0.1f);
        Assert.True(tutorial.ScrollPanel.activeSelf && !tutorial.ArrowPanelScope.activeSelf);
        Engine.Find<Scrollbar>().value = 0.1f;
        Engine.Frame(0.1f);
        Assert.True(tutorial.AimPanel.activeSelf && !tutorial.ScrollPanel.activeSelf);
        Input.Press("Fire");
        Engine.Frame(0.1f);
        Assert.True(tutorial.FirePanel.activeSelf && !tutorial.AimPanel.activeSelf);
        Engine.Frame(0.1f);
        Assert.True(tutorial.AimPanel.activeSelf && !tutorial.FirePanel.activeSelf);
    }

    [Fact]
    public void WaypointMoverTurnsToAndMovesAlongItsWaypointsLooping()
    {
        // Game.Open is used instead of Game.Play and StartGame is never called, yet the waypoint
        // mover runs: index 1 after one frame, near x 4 facing +x after 2 s, and back to index 0
        // after 2.8 s more.
        Game.Open(5);
        var mover = Engine.Find<WayPoints>();
        Engine.Frame(0.1f);
        Assert.Equal(1, mover.currentIndex);
        Engine.Wait(2f);
        Assert.Equal(4f, mover.transform.position.x, 0.3f);
        Assert.Equal(1f, mover.transform.TransformDirection(Vector3.forward).x, 0.01f);
        Engine.Wait(2.8f);
        Assert.Equal(0, mover.currentIndex);
    }
}
