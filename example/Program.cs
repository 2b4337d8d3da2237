/*
 * Builds a logo, a menu and a mission level by hand for Host, which runs each build method when it
 * loads that scene, and then plays the level as a script. The static fields carry objects from the
 * build methods to Main and Walk, so Main can use an object only after the frames that load its
 * scene have run. Walk repeats one step for each zone: a trigger message, a frame, a read of the
 * prompt, and a Use press when the button is up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CoverShooter;

/// <summary>
/// Does the host's part: builds the logo, menu and level scenes wired as the scenes are, then plays
/// through them as a player would, printing each prompt the player sees.
/// </summary>
public static class Program
{
    /// <summary>
    /// Filled by the build methods when Host loads their scene. A later scene change destroys those
    /// objects; these fields still hold them, and they then test false.
    /// </summary>
    static MainMenu mainMenu;
    static MissionEvents missionEvents;
    static Collider player;
    static Collider apc;
    static Text messageBox;
    static GameObject briefing;
    static GameObject checkpoint;
    static GameObject finish;
    static GameObject gameComplete;

    public static void Main()
    {
        Host.Reset();
        Host.AddScene("Logo", BuildLogo);
        Host.AddScene("Menu", BuildMenu);
        Host.AddScene("Level", BuildLevel);
        Host.LoadFirstScene();

        // This is 300 frames of 0.02 s. mainMenu stays null until the Menu scene has been built,
        // so calling OnBtnSkill before then would throw.
        Host.Run(6);
        Console.WriteLine("Player picks the easy skill");
        mainMenu.OnBtnSkill(0);
        // This is 50 frames. Host loads a requested scene only at the end of a frame, so if the
        // button asked for Level, the first frame builds it and the rest run it.
        Host.Run(1);

        Walk(briefing);
        Console.WriteLine("Message box: " + messageBox.text);
        // Another 300 frames, longer than Message's default showTime of 5. Hide only deactivates
        // the box and keeps its text, so this prints the last text set, whether or not the box
        // still shows.
        Host.Run(6);
        Console.WriteLine("Message box: " + messageBox.text);

        Walk(missionEvents.goldKeyTrigger);
        Walk(missionEvents.gateTrigger);
        Walk(missionEvents.canisterTrigger);
        Walk(missionEvents.fuelType2Trigger);
        Walk(missionEvents.fuelType1Trigger);
        Walk(missionEvents.gasTankTrigger);
        Walk(checkpoint);
        Walk(missionEvents.finalGateTrigger);

        Console.WriteLine("Player drives the APC into the final gate");
        // The APC's collider is sent here, not the player's. The final gate zone holds both
        // MissionEventsTrigger and GateTrigger, and SendMessage reaches every behaviour on it.
        missionEvents.finalGateTrigger.SendMessage("OnTriggerEnter", apc);
        Host.Frame();
        Walk(missionEvents.finalGateTrigger);
        Walk(finish);
        if (gameComplete.activeSelf)
            Console.WriteLine("Game complete");
    }

    /// <summary>
    /// Enters a zone, prints what it shows, presses the use button where it is offered, and leaves.
    /// </summary>
    static void Walk(GameObject zone)
    {
        Console.WriteLine("Player walks into " + zone.name);
        zone.SendMessage("OnTriggerEnter", player);
        Host.Frame();
        // Read after the frame, so the prompt reflects what Start, Update, Invokes and coroutines
        // did in answer to the enter message.
        if (missionEvents.message.gameObject.activeSelf)
            Console.WriteLine("Prompt: " + missionEvents.message.text);
        if (missionEvents.useButton.activeSelf)
        {
            Console.WriteLine("Player presses Use");
            missionEvents.OnBtnUse();
            // Round(1.1 / 0.02) gives 55 frames, so timers and coroutines started by the Use press
            // get just over a second.
            Host.Run(1.1f);
        }
        zone.SendMessage("OnTriggerExit", player);
    }

    static void BuildLogo()
    {
        GameObject logo = new GameObject("Logo");
        logo.AddComponent<Image>();
        logo.AddComponent<ScreenFader>().nextLevelName = "Menu";
    }

    static void BuildMenu()
    {
        // Added before MainMenu, so AdsManager.Instance is already set when MainMenu wakes.
        new GameObject("AdsManager").AddComponent<AdsManager>();
        mainMenu = new GameObject("MainMenu").AddComponent<MainMenu>();
        // Both names point to Level because only Logo, Menu and Level are registered. Host reports
        // any other name as not in the build and loads nothing.
        mainMenu.gameSceneNameEasy = "Level";
        mainMenu.gameSceneNameHard = "Level";
        mainMenu.menuGui = new GameObject("MenuGui");
        mainMenu.menuAmazonGui = new GameObject("MenuAmazonGui");
        mainMenu.selectSkills = new GameObject("SelectSkills");
        mainMenu.loadingGui = Hidden("LoadingGui");
    }

    static void BuildLevel()
    {
        GameObject playerObject = new GameObject("Player") { tag = "Player" };
        playerObject.AddComponent<ThirdPersonController>();
        player = playerObject.AddComponent<Collider>();
        new GameObject("Camera").AddComponent<ThirdPersonCamera>();

        // This must come before the Zone calls, which copy this static field into each trigger.
        // AddComponent wakes MissionEvents now, before any of its fields below are set. A Start,
        // if it has one, runs on the first frame, after all of them are filled in.
        missionEvents = new GameObject("MissionEvents").AddComponent<MissionEvents>();
        GameObject prompt = new GameObject("Prompt");
        missionEvents.message = prompt.AddComponent<Text>();
        prompt.AddComponent<AudioSource>().clip = Clip("message");
        missionEvents.useButton = new GameObject("UseButton");
        missionEvents.click = new GameObject("Click").AddComponent<AudioSource>();
        missionEvents.click.clip = Clip("click");
        missionEvents.fuelAudio = Clip("fuel");
        missionEvents.goldKey = new GameObject("GoldKey");
        missionEvents.canister = new GameObject("Canister");
        missionEvents.openGateGO = Hidden("OpenGate");
        missionEvents.closeGateGO = new GameObject("ClosedGate");
        missionEvents.goldKeyIcon = Hidden("GoldKeyIcon");
        missionEvents.emptyCanIcon = Hidden("EmptyCanIcon");
        missionEvents.fuelType1Icon = Hidden("FuelType1Icon");
        missionEvents.fuelType2Icon = Hidden("FuelType2Icon");
        missionEvents.goldKeyTrigger = Zone("GoldKeyZone", TriggerNames.getGoldKey);
        missionEvents.gateTrigger = Zone("GateZone", TriggerNames.openGate_1);
        missionEvents.canisterTrigger = Zone("CanisterZone", TriggerNames.getCanister);
        missionEvents.fuelType1Trigger = Zone("FuelType1Zone", TriggerNames.getFuelType1);
        missionEvents.fuelType2Trigger = Zone("FuelType2Zone", TriggerNames.getFuelType2);
        missionEvents.gasTankTrigger = Zone("ApcZone", TriggerNames.fillGasTank);
        missionEvents.finalGateTrigger = Zone("FinalGateZone", TriggerNames.finalGate);
        missionEvents.flyAwayTrigger = new GameObject("FlyAwayZone");

        GameObject apcObject = new GameObject("APC") { tag = "Car" };
        apcObject.AddComponent<MissionVehicle>();
        apc = apcObject.AddComponent<Collider>();
        missionEvents.apcVehicle = apcObject;

        checkpoint = new GameObject("Checkpoint");
        checkpoint.AddComponent<SavePont>().id = 1;

        GateTrigger gate = missionEvents.finalGateTrigger.AddComponent<GateTrigger>();
        gate.gate = new[] { GateBody("GateLeft"), GateBody("GateRight") };
        gate.explosionFX = Clip("explosion");

        finish = new GameObject("Finish");
        gameComplete = Hidden("GameComplete");
        finish.AddComponent<Finish>().gameComplete = gameComplete;
        GameMenu gameMenu = new GameObject("GameMenu").AddComponent<GameMenu>();
        gameMenu.mainMenuSceneName = "Menu";
        gameMenu.pauseGui = Hidden("PauseMenu");

        GameObject events = new GameObject("EventManager");
        messageBox = Hidden("MessageBox").AddComponent<Text>();
        events.AddComponent<Message>().text = messageBox;
        events.AddComponent<EventManager>();
        briefing = new GameObject("BriefingZone");
        NewMission newMission = briefing.AddComponent<NewMission>();
        newMission.firstText = "Find the gold key and get through the gate.";
        newMission.seconfText = "Fuel the APC and break through the final gate.";
    }

    /// <summary>
    /// Deactivated before any behaviour is added, so behaviours attached later get no Awake until
    /// the object is activated.
    /// </summary>
    static GameObject Hidden(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static GameObject Zone(string name, TriggerNames triggerName)
    {
        GameObject zone = new GameObject(name);
        MissionEventsTrigger trigger = zone.AddComponent<MissionEventsTrigger>();
        trigger.missionEvents = missionEvents;
        trigger.triggerName = triggerName;
        return zone;
    }

    static Rigidbody GateBody(string name)
    {
        Rigidbody body = new GameObject(name).AddComponent<Rigidbody>();
        // While the body is kinematic, AddExplosionForce leaves its velocity unchanged.
        body.isKinematic = true;
        return body;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }
}
