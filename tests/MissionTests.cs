/*
 * Tests the mission scripts by building small scenes, sending OnTriggerEnter and OnTriggerExit
 * through SendMessage with colliders of different tags, pressing Use, advancing Host, and reading
 * prompts, active flags, PlayerPrefs and printed lines. Mission fills every public GameObject
 * field of MissionEvents by reflection and puts a MissionEventsTrigger on each zone; Use and the
 * tests then go through those zones. Checkpoint adds a SavePont with a spawn point and a
 * SaveObjectPosition for a highlighted sedan, which the save and resume tests share. The remaining
 * tests each set up one script alone: minimap, object triggers, gate ram, finish, countdown,
 * briefing, messages, music and vehicle analytics.
 */
using System.Reflection;
using cakeslice;
using CoverShooter;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : HostTest
{
    /// <summary>
    /// Set by Mission and read by Zone and Use, so Mission has to run before either; sedan is only
    /// set by Checkpoint.
    /// </summary>
    MissionEvents events;
    Collider player;
    GameObject sedan;

    /// <summary>
    /// The player, and MissionEvents with each object it names and a trigger on each zone.
    /// </summary>
    void Mission()
    {
        player = Tagged("Player");
        new GameObject("Camera").AddComponent<ThirdPersonCamera>();
        events = new GameObject("MissionEvents").AddComponent<MissionEvents>();
        // Any GameObject field gets an object, so a new such field on MissionEvents needs no
        // change here; fields ending in Icon and openGateGO start hidden so tests can see them
        // being shown.
        foreach (FieldInfo field in typeof(MissionEvents).GetFields())
            if (field.FieldType == typeof(GameObject))
                field.SetValue(events, field.Name.EndsWith("Icon") || field.Name == "openGateGO" ? Hidden(field.Name) : new GameObject(field.Name));
        events.message = new GameObject("Prompt").AddComponent<Text>();
        // The prompt object's source holds the "message" clip, so a shown prompt appears as
        // "[sound] message".
        events.message.gameObject.AddComponent<AudioSource>().clip = Clip("message");
        events.click = new GameObject("Click").AddComponent<AudioSource>();
        events.click.clip = Clip("click");
        events.fuelAudio = Clip("fuel");
        // Gives the vehicle a MissionVehicle whose available flag J13 checks after the tank is
        // filled.
        events.apcVehicle.AddComponent<MissionVehicle>();
        Zone(events.goldKeyTrigger, TriggerNames.getGoldKey);
        Zone(events.canisterTrigger, TriggerNames.getCanister);
        Zone(events.fuelType1Trigger, TriggerNames.getFuelType1);
        Zone(events.fuelType2Trigger, TriggerNames.getFuelType2);
        Zone(events.gateTrigger, TriggerNames.openGate_1);
        Zone(events.gasTankTrigger, TriggerNames.fillGasTank);
        Zone(events.finalGateTrigger, TriggerNames.finalGate);
    }

    void Zone(GameObject zone, TriggerNames name)
    {
        MissionEventsTrigger trigger = zone.AddComponent<MissionEventsTrigger>();
        trigger.missionEvents = events;
        trigger.triggerName = name;
    }

    void Use(GameObject zone)
    {
        // Enters as the player, presses Use, then runs 1.1 s so steps that happen after a delay,
        // such as the fuel icon swap in J13, have finished.
        zone.SendMessage("OnTriggerEnter", player);
        events.OnBtnUse();
        Host.Run(1.1f);
    }

    /// <summary>
    /// A checkpoint that saves the sedan's pose, and the highlighted sedan.
    /// </summary>
    SavePont Checkpoint(int id)
    {
        sedan = new GameObject("Sedan");
        // The sedan's Outline is handed to HighlightingOff so J15 can check that the highlight is
        // off after resuming.
        sedan.AddComponent<HighlightingOff>().outline = sedan.AddComponent<Outline>();
        SavePont checkpoint = new GameObject("Checkpoint").AddComponent<SavePont>();
        checkpoint.id = id;
        // Spawn at x 5 facing 90 degrees about y; J15 expects the player at x 5 and the camera's
        // starting yaw at 90 after resuming.
        checkpoint.spawnPoint = new GameObject("Spawn").transform;
        checkpoint.spawnPoint.position = new Vector3(5, 0, 5);
        checkpoint.spawnPoint.rotation = Quaternion.Euler(0, 90, 0);
        SaveObjectPosition save = checkpoint.gameObject.AddComponent<SaveObjectPosition>();
        save.obj = sedan;
        // J14 reads the position back under "PlayerSedan_pos", this name with "_pos" added.
        save.name = "PlayerSedan";
        return checkpoint;
    }

    [Fact]
    public void J12_ZonePrompts()
    {
        Mission();
        Host.Frame();
        Assert.False(events.message.gameObject.activeSelf || events.useButton.activeSelf);

        // A collider tagged Enemy brings up no prompt; only the Player tag does.
        events.goldKeyTrigger.SendMessage("OnTriggerEnter", Tagged("Enemy"));
        Assert.False(events.message.gameObject.activeSelf);

        events.goldKeyTrigger.SendMessage("OnTriggerEnter", player);
        Assert.Equal("Take Gold Key", events.message.text);
        Assert.True(events.message.gameObject.activeSelf && events.useButton.activeSelf);
        Assert.Contains("[sound] message", Printed);
        Assert.Contains("[analytics] gold_key_finded", Printed);

        // Leaving the zone hides the prompt and the use button again.
        events.goldKeyTrigger.SendMessage("OnTriggerExit", player);
        Assert.False(events.message.gameObject.activeSelf || events.useButton.activeSelf);
    }

    /// <summary>
    /// Columns: zone, gold key, canister, fuel 1, fuel 2, expected prompt, whether Use is offered.
    /// TriggerEnter is called directly, so these cases skip the trigger component and the collider
    /// tag check. For example fuel 1 zone with canister and fuel 2 gives the replace prompt with
    /// Use, while the same zone holding fuel 1 already says "You Already Have this Fuel" without
    /// Use.
    /// </summary>
    [Theory]
    [InlineData(TriggerNames.getFuelType1, false, false, false, false, "There is a Lot of Fuel", false)]
    [InlineData(TriggerNames.getFuelType1, false, true, false, false, "Fill Fuel in Canister", true)]
    [InlineData(TriggerNames.getFuelType1, false, true, false, true, "Replace the Fuel in the Canister for this Fuel", true)]
    [InlineData(TriggerNames.getFuelType1, false, true, true, false, "You Already Have this Fuel", false)]
    [InlineData(TriggerNames.getFuelType2, false, false, false, false, "There is a Lot of Fuel", false)]
    [InlineData(TriggerNames.getFuelType2, false, true, false, false, "Fill Fuel in Canister", true)]
    [InlineData(TriggerNames.getFuelType2, false, true, true, false, "Replace the Fuel in the Canister for this Fuel", true)]
    [InlineData(TriggerNames.getFuelType2, false, true, false, true, "You Already Have this Fuel", false)]
    [InlineData(TriggerNames.openGate_1, false, false, false, false, "Closed. Need a Key", false)]
    [InlineData(TriggerNames.openGate_1, true, false, false, false, "Open The Gate", true)]
    [InlineData(TriggerNames.fillGasTank, false, true, false, true, "This Fuel is not Suitable for this Vehicle. Find Another Fuel", false)]
    [InlineData(TriggerNames.finalGate, false, false, false, false, "Closed. Find a Way to Broke this Gate", false)]
    public void J12_PromptByState(TriggerNames zone, bool key, bool canister, bool fuel1, bool fuel2, string prompt, bool useButton)
    {
        Mission();
        events.getGoldKey = key;
        events.getCanister = canister;
        events.getFuelType1 = fuel1;
        events.getFuelType2 = fuel2;
        events.TriggerEnter(zone);

        Assert.Equal(prompt, events.message.text);
        Assert.Equal(useButton, events.useButton.activeSelf);
    }

    /// <summary>
    /// Full mission run: key, gate, canister, then fuel 2 swapped for fuel 1, then the tank.
    /// </summary>
    [Fact]
    public void J13_Use()
    {
        Mission();
        Host.Frame();
        Use(events.goldKeyTrigger);
        Assert.Contains("[sound] click", Printed);
        Assert.False(events.goldKey.activeSelf || events.goldKeyTrigger.activeSelf);
        Assert.True(events.goldKeyIcon.activeSelf);

        Use(events.gateTrigger);
        // Opening the gate also uses up the key icon.
        Assert.False(events.closeGateGO.activeSelf || events.gateTrigger.activeSelf || events.goldKeyIcon.activeSelf);
        Assert.True(events.openGateGO.activeSelf);

        Use(events.canisterTrigger);
        Assert.True(events.emptyCanIcon.activeSelf);

        Use(events.fuelType2Trigger);
        // Taking fuel 1 while holding fuel 2 is done by hand here, without the 1.1 s run, to see
        // the state in between.
        events.fuelType1Trigger.SendMessage("OnTriggerEnter", player);
        events.OnBtnUse();
        Assert.Contains("[sound] fuel", Printed);
        Assert.True(events.getFuelType1 && events.fuelType2Trigger.activeSelf);
        Assert.False(events.getFuelType2 || events.fuelType1Trigger.activeSelf);
        // Right after Use the flags and triggers have swapped but the fuel 2 icon is still shown;
        // only after 1.1 s does the fuel 1 icon replace it, with the empty can icon hidden.
        Assert.True(events.fuelType2Icon.activeSelf);
        Host.Run(1.1f);
        Assert.True(events.fuelType1Icon.activeSelf);
        Assert.False(events.fuelType2Icon.activeSelf || events.emptyCanIcon.activeSelf);

        Use(events.gasTankTrigger);
        // Filling the tank with fuel 1 hides the tank trigger, the fuel 1 icon and the fuel 2
        // trigger, and makes the APC available.
        Assert.False(events.gasTankTrigger.activeSelf || events.fuelType1Icon.activeSelf || events.fuelType2Trigger.activeSelf);
        Assert.True(events.apcVehicle.GetComponent<MissionVehicle>().available);
    }

    [Fact]
    public void J14_CheckpointSave()
    {
        Mission();
        Checkpoint(2);
        events.getGoldKey = true;
        sedan.transform.position = new Vector3(1, 2, 3);
        Collider car = Tagged("Car");
        // The Car-tagged collider sits under the player, and a checkpoint entered by it still
        // saves.
        car.transform.parent = player.transform;
        Host.Frame();
        Object.FindObjectOfType<SavePont>().gameObject.SendMessage("OnTriggerEnter", car);

        Assert.Equal(2, PlayerPrefs.GetInt("SavePoint"));
        Assert.True(PlayerPrefsX.GetBool("GetGoldKey", false));
        Assert.Equal(3, PlayerPrefsX.GetVector3("PlayerSedan_pos", Vector3.zero).z);
        // Appending NewLine makes this match a line that is exactly sector_2_reached, not only the
        // start of the _on_car line checked next.
        Assert.Contains("[analytics] sector_2_reached" + System.Environment.NewLine, Printed);
        Assert.Contains("[analytics] sector_2_reached_on_car", Printed);
    }

    [Fact]
    public void J14_CheckpointNotAboveSavesNothing()
    {
        // Stored 2 and id 2: a checkpoint whose id is not above the stored SavePoint saves no
        // flags, no sedan pose and sends no sector event.
        PlayerPrefs.SetInt("SavePoint", 2);
        Mission();
        SavePont checkpoint = Checkpoint(2);
        events.getGoldKey = true;
        Host.Frame();
        checkpoint.gameObject.SendMessage("OnTriggerEnter", player);

        Assert.False(PlayerPrefs.HasKey("GetGoldKey") || PlayerPrefs.HasKey("PlayerSedan_pos"));
        Assert.DoesNotContain("sector", Printed);
    }

    [Fact]
    public void J15_ResumeAtCheckpoint()
    {
        // Each load of Level runs Mission and Checkpoint again, which reassigns events, player and
        // sedan, so the asserts after the reload read the new scene's objects.
        Host.AddScene("Level", () => { Mission(); Checkpoint(1); });
        Host.LoadFirstScene();
        Host.Frame();
        Use(events.goldKeyTrigger);
        // These flags are set directly instead of through zones, so only the checkpoint save
        // carries them into the reload.
        events.getCanister = events.getFuelType1 = events.fillGasTank = true;
        sedan.transform.position = new Vector3(1, 2, 3);
        Object.FindObjectOfType<SavePont>().gameObject.SendMessage("OnTriggerEnter", player);

        // Index 0 is Level, the only scene registered here.
        Application.LoadLevel(0);
        Host.Frame();
        // Split length is the number of click sounds plus one; taken after the first frame of the
        // reloaded scene, it must not grow on the second, so restoring state plays no clicks.
        int clicks = Printed.Split("[sound] click").Length;
        Host.Frame();

        Assert.Equal(5, player.transform.position.x);
        // Camera yaw 90 comes from the spawn point's rotation; the sedan's z of 3 comes from the
        // saved pose, not from the new scene.
        Assert.Equal(90, Object.FindObjectOfType<ThirdPersonCamera>().initAngle.eulerAngles.y);
        Assert.Equal(3, sedan.transform.position.z);
        Assert.False(sedan.GetComponent<Outline>().enabled);
        Assert.True(events.getGoldKey);
        Assert.False(events.goldKey.activeSelf);
        Assert.Equal(clicks, Printed.Split("[sound] click").Length);
        Host.Run(1.1f);
        Assert.False(sedan.GetComponent<Outline>().enabled);
        // After 1.1 s the restored fuel 1 and full tank leave the fuel 1 icon and the fuel 2
        // trigger hidden.
        Assert.False(events.fuelType1Icon.activeSelf || events.fuelType2Trigger.activeSelf);
    }

    static MiniMap MiniMap(params Transform[] sectors)
    {
        MiniMap map = new GameObject("MiniMap").AddComponent<MiniMap>();
        map.playerTransform = new GameObject("Character").transform;
        map.playerIndicatorTransform = new GameObject("Indicator").transform;
        map.miniMapCamera = new GameObject("MapCamera").transform;
        map.nextSectorIndicatorFarTransform = new GameObject("Far").transform;
        map.nextSectorIndicatorNearTransform = new GameObject("Near").transform;
        map.sectors = sectors;
        return map;
    }

    [Fact]
    public void J16_ObjectsAppear()
    {
        // Two entries by player parts show both objects and leave the map pointing at the first of
        // the two sectors.
        MiniMap map = MiniMap(new GameObject("Sector1").transform, new GameObject("Sector2").transform);
        EnableObjects trigger = new GameObject("Trigger").AddComponent<EnableObjects>();
        trigger.obj = new[] { Hidden("Bridge"), Hidden("Enemies") };
        Host.Frame();
        trigger.gameObject.SendMessage("OnTriggerEnter", PlayerPart());
        trigger.gameObject.SendMessage("OnTriggerEnter", PlayerPart());

        Assert.True(trigger.obj[0].activeSelf && trigger.obj[1].activeSelf);
        Assert.Same(map.sectors[0], map.nextSectorTransform);
    }

    [Fact]
    public void J16_EntriesThatDoNotCount()
    {
        // Stored SavePoint 2 is above the checkpoint's id 1, and that checkpoint's EnableObjects
        // shows nothing; a disabled EnableObjects shows nothing either.
        PlayerPrefs.SetInt("SavePoint", 2);
        EnableObjects checkpoint = new GameObject("Checkpoint").AddComponent<EnableObjects>();
        checkpoint.gameObject.AddComponent<SavePont>().id = 1;
        checkpoint.obj = new[] { Hidden("Bridge") };
        EnableObjects switchedOff = new GameObject("Trigger").AddComponent<EnableObjects>();
        switchedOff.obj = new[] { Hidden("Enemies") };
        switchedOff.enabled = false;
        Host.Frame();
        checkpoint.gameObject.SendMessage("OnTriggerEnter", PlayerPart());
        switchedOff.gameObject.SendMessage("OnTriggerEnter", PlayerPart());

        Assert.False(checkpoint.obj[0].activeSelf || switchedOff.obj[0].activeSelf);
    }

    [Fact]
    public void J17_ObjectsDisappear()
    {
        DisableObjectsByTrigger trigger = new GameObject("Trigger").AddComponent<DisableObjectsByTrigger>();
        trigger.obj = new[] { new GameObject("Wall"), new GameObject("Guard") };
        // Works without a Frame: one entry by a player part hides both objects.
        trigger.gameObject.SendMessage("OnTriggerEnter", PlayerPart());

        Assert.False(trigger.obj[0].activeSelf || trigger.obj[1].activeSelf);
    }

    /// <summary>
    /// Worked numbers: the player at (10,0,20) with yaw 90 puts the indicator at height 300 and the
    /// camera at 600, both looking down with the player's yaw. The sector 30 units ahead gets the
    /// near marker at its own x and z, height 250. Moved to 100 units away, the far marker is shown
    /// instead at (56,300,20), 46 units from the player toward the sector.
    /// </summary>
    [Fact]
    public void J18_Minimap()
    {
        Transform sector = new GameObject("Sector").transform;
        sector.position = new Vector3(10, 0, 50);
        MiniMap map = MiniMap(sector);
        map.playerTransform.position = new Vector3(10, 0, 20);
        map.playerTransform.rotation = Quaternion.Euler(0, 90, 0);
        Host.Frame();
        map.SetNextSector();
        Host.Frame();

        Assert.Equal(new Vector3(10, 300, 20), map.playerIndicatorTransform.position);
        Assert.Equal(new Vector3(90, 90, 0), map.playerIndicatorTransform.eulerAngles);
        Assert.Equal(new Vector3(10, 600, 20), map.miniMapCamera.position);
        Assert.Equal(new Vector3(90, 90, 0), map.miniMapCamera.eulerAngles);
        Assert.True(map.nextSectorIndicatorNearTransform.gameObject.activeSelf);
        Assert.False(map.nextSectorIndicatorFarTransform.gameObject.activeSelf);
        Assert.Equal(new Vector3(10, 250, 50), map.nextSectorIndicatorNearTransform.position);

        sector.position = new Vector3(110, 0, 20);
        Host.Frame();
        Assert.True(map.nextSectorIndicatorFarTransform.gameObject.activeSelf);
        Assert.False(map.nextSectorIndicatorNearTransform.gameObject.activeSelf);
        Assert.Equal(new Vector3(56, 300, 20), map.nextSectorIndicatorFarTransform.position);
    }

    [Fact]
    public void J19_GateRam()
    {
        Mission();
        Host.Frame();
        GateTrigger gate = events.finalGateTrigger.AddComponent<GateTrigger>();
        gate.gate = new[] { new GameObject("Left").AddComponent<Rigidbody>(), new GameObject("Right").AddComponent<Rigidbody>() };
        gate.gate[0].isKinematic = gate.gate[1].isKinematic = true;
        gate.explosionFX = Clip("explosion");
        // A Car-tagged collider breaks the gate; the player's own entry later is what gets no
        // prompt.
        events.finalGateTrigger.SendMessage("OnTriggerEnter", Tagged("Car"));

        Assert.False(gate.gate[0].isKinematic || gate.gate[1].isKinematic);
        Assert.Equal("explosion", gate.GetComponent<AudioSource>().clip.name);
        Assert.True(gate.GetComponent<AudioSource>().isPlaying);
        Assert.True(events.finalGateBroke);
        // Once broken, the gate halves are no longer kinematic, the explosion clip plays from the
        // zone's AudioSource, finalGateBroke is set and GateTrigger switches itself off.
        Assert.False(gate.enabled);

        events.finalGateTrigger.SendMessage("OnTriggerEnter", player);
        Assert.False(events.message.gameObject.activeSelf);
        Assert.DoesNotContain("FINAL_GATE_FINDED", Printed);
    }

    /// <summary>
    /// Skill 0 gives the easy completion event and 1 the hard one; either way the finish pauses
    /// time, shows the complete panel and prints an ad.
    /// </summary>
    [Theory]
    [InlineData(0, "[analytics] game_completed_easy")]
    [InlineData(1, "[analytics] game_completed_hard")]
    public void J20_Finish(int skill, string analyticsEvent)
    {
        PlayerPrefs.SetInt("Skill", skill);
        new GameObject("Ads").AddComponent<AdsManager>();
        Finish finish = new GameObject("Finish").AddComponent<Finish>();
        finish.gameComplete = Hidden("GameComplete");
        finish.gameObject.SendMessage("OnTriggerEnter", PlayerPart());

        Assert.True(Time.timeScale < 0.1f);
        Assert.True(finish.gameComplete.activeSelf);
        Assert.Contains(analyticsEvent, Printed);
        Assert.Contains("[ad]", Printed);
    }

    [Fact]
    public void J21_Countdown()
    {
        GameObject label = Hidden("Countdown");
        Text text = label.AddComponent<Text>();
        Timer timer = label.AddComponent<Timer>();
        timer.timerPanel = Hidden("Panel");
        timer.gameOverText = new GameObject("GameOver");
        // Turning the label on shows the panel and hides game over at once, before any frame runs.
        label.SetActive(true);
        Assert.True(timer.timerPanel.activeSelf);
        Assert.False(timer.gameOverText.activeSelf);
        Host.Frame();
        Assert.Equal("15 ...", text.text);

        // After 15 s the countdown is over: panel hidden, game over shown; turning the label off
        // and on restarts it at "15 ..." with the panel shown.
        Host.Run(15);
        Assert.False(timer.timerPanel.activeSelf);
        Assert.True(timer.gameOverText.activeSelf);

        label.SetActive(false);
        label.SetActive(true);
        Host.Frame();
        Assert.Equal("15 ...", text.text);
        Assert.True(timer.timerPanel.activeSelf);
    }

    /// <summary>
    /// The first text shows at once and is hidden by 5.5 s, the second shows by 6.1 s, and then the
    /// briefing object is gone.
    /// </summary>
    [Fact]
    public void J22_Briefing()
    {
        GameObject manager = new GameObject("EventManager");
        Text box = Hidden("MessageBox").AddComponent<Text>();
        manager.AddComponent<Message>().text = box;
        manager.AddComponent<EventManager>();
        NewMission briefing = new GameObject("Briefing").AddComponent<NewMission>();
        briefing.firstText = "Find the key";
        briefing.seconfText = "Fuel the APC";
        briefing.gameObject.SendMessage("OnTriggerEnter", Tagged("Player"));
        Assert.Equal("Find the key", box.text);
        Assert.True(box.gameObject.activeSelf);

        Host.Run(5.5f);
        Assert.False(box.gameObject.activeSelf);
        Host.Run(0.6f);
        Assert.Equal("Fuel the APC", box.text);
        Assert.True(box.gameObject.activeSelf);
        // Assert.False on the component uses the bool conversion of UnityEngine.Object, which is
        // false once it is destroyed.
        Assert.False(briefing);
    }

    /// <summary>
    /// With showDelay 2 the message is still hidden at 0.9 s, shown with its text at 1.1 s, and
    /// hidden again by 3.1 s.
    /// </summary>
    [Fact]
    public void J23_DelayedMessage()
    {
        ShowMessage show = new GameObject("Show").AddComponent<ShowMessage>();
        show.message = "Hold on";
        show.showDelay = 2;
        show.messageGO = Hidden("Label");
        show.messageGO.AddComponent<Text>();
        show.StartCoroutine("Show");

        Host.Run(0.9f);
        Assert.False(show.messageGO.activeSelf);
        Host.Run(0.2f);
        Assert.True(show.messageGO.activeSelf);
        Assert.Equal("Hold on", show.messageGO.GetComponent<Text>().text);
        Host.Run(2);
        Assert.False(show.messageGO.activeSelf);
    }

    [Fact]
    public void J24_Text()
    {
        GameObject label = new GameObject("Label");
        Text text = label.AddComponent<Text>();
        // Show writes into the Text on the same object.
        label.AddComponent<TestMessage>().Show("Hello");

        Assert.Equal("Hello", text.text);
    }

    /// <summary>
    /// musicNum 1 entered by a player part plays track1; musicNum 7 entered by a car ends on track2
    /// of the three clips. The second entry must not play again: a Split length of 2 means exactly
    /// one "[sound]" line.
    /// </summary>
    [Theory]
    [InlineData(1, false, "track1")]
    [InlineData(7, true, "track2")]
    public void J25_MusicZones(int musicNum, bool byCar, string clip)
    {
        MusicPlayer music = new GameObject("Music").AddComponent<MusicPlayer>();
        AudioSource source = music.gameObject.AddComponent<AudioSource>();
        music.music = new[] { Clip("track0"), Clip("track1"), Clip("track2") };
        ChangeMusic zone = new GameObject("Zone").AddComponent<ChangeMusic>();
        zone.musicNum = musicNum;
        zone.gameObject.SendMessage("OnTriggerEnter", byCar ? Tagged("Car") : PlayerPart());
        zone.gameObject.SendMessage("OnTriggerEnter", PlayerPart());

        Assert.Equal(clip, source.clip.name);
        Assert.Equal(2, Printed.Split("[sound]").Length);
    }

    [Fact]
    public void J26_VehicleAnalytics()
    {
        GetInAnalytics analytics = new GameObject("Vehicle").AddComponent<GetInAnalytics>();
        // With both flags set, one GetIn sends both vehicle events.
        analytics.apc = analytics.sedan = true;
        analytics.GetIn();

        Assert.Contains("[analytics] get_in_apc", Printed);
        Assert.Contains("[analytics] get_in_sedan", Printed);
    }
}
