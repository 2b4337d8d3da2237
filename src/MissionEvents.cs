/*
 * Runs a fetch-and-fuel mission from trigger zones. MissionEventsTrigger calls TriggerEnter, which
 * remembers the zone and shows a prompt chosen from the progress flags, plus the use button when
 * an action is possible. Pressing the button calls OnBtnUse, which hides the prompt and passes the
 * remembered zone to DoEvent. DoEvent changes the flags, switches off scene objects and zones, and
 * updates the inventory icons. Each prompt and action also sends an analytics event. Save writes
 * six progress flags to preferences, and Load replays DoEvent without sound for each stored flag
 * so the scene matches the saved progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using CompleteProject;

public class MissionEvents : MonoBehaviour
{
    /// <summary>
    /// Prompt label; its GameObject must also carry the AudioSource that TriggerEnter plays with
    /// each prompt.
    /// </summary>
    public Text message;
    /// <summary>
    /// Shown only when the prompt offers an action; pressing it is expected to call OnBtnUse.
    /// </summary>
    public GameObject useButton;
    public GameObject goldKey;
    public GameObject canister;
    public GameObject openGateGO;
    public GameObject closeGateGO;       
    public GameObject apcVehicle;
    /// <summary>
    /// Zone objects that DoEvent deactivates once their action is done, so the same prompt is not
    /// offered again.
    /// </summary>
    public GameObject goldKeyTrigger;
    public GameObject canisterTrigger;
    public GameObject fuelType1Trigger;
    public GameObject fuelType2Trigger;
    public GameObject gateTrigger;
    public GameObject gasTankTrigger;
    public GameObject finalGateTrigger;
    public GameObject flyAwayTrigger;
    /// <summary>
    /// Played at the fuel zone's position when fuel is taken with sound on.
    /// </summary>
    public AudioClip fuelAudio;
    /// <summary>
    /// Played at the start of every DoEvent call made with sound, including each press of the use
    /// button.
    /// </summary>
    public AudioSource click;

    [Space(10)]
    public bool getGoldKey = false;
    public bool getCanister = false;
    public bool getFuelType1 = false;
    public bool getFuelType2 = false;
    [Space(2)]
    public bool openGate_1 = false;
    public bool fillGasTank = false;
    public bool getInAPC = false;
    public bool finalGateBroke = false;

    [Space(10)]
    public GameObject goldKeyIcon;
    public GameObject emptyCanIcon;
    public GameObject fuelType1Icon;
    public GameObject fuelType2Icon;

    /// <summary>
    /// Zone most recently entered; TriggerExit does not clear it, so OnBtnUse acts on the last zone
    /// entered.
    /// </summary>
    TriggerNames currentTrigger;


    void Start()
    {
        DisactivateGui();
    }

    /// <summary>
    /// Only shows a prompt and never changes progress; the flags are changed later by DoEvent when
    /// the button is pressed.
    /// </summary>
    public void TriggerEnter(TriggerNames name)
    {
        currentTrigger = name;
        switch(currentTrigger)
        {
            case TriggerNames.getGoldKey:
                message.gameObject.SetActive(true);
                message.text = "Take Gold Key";
                useButton.SetActive(true);
                message.gameObject.GetComponent<AudioSource>().Play();

                Analytics.CustomEvent("gold_key_finded");
            break;

            case TriggerNames.getCanister:
                message.gameObject.SetActive(true);
                message.text = "Take a Canister";
                useButton.SetActive(true);
                message.gameObject.GetComponent<AudioSource>().Play();

                Analytics.CustomEvent("canister_finded");
                break;

            // With a canister, the remaining branches cover every flag combination: empty canister
            // offers a fill, type 2 offers a swap, and type 1 needs nothing. Without a canister,
            // the prompt is only informational.
            case TriggerNames.getFuelType1:
                if(!getCanister)
                {
                    message.gameObject.SetActive(true);
                    message.text = "There is a Lot of Fuel";
                    useButton.SetActive(false);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("FUEL_TYPE1_FINDED_NO_CANISTER");
                }
                else if(getCanister && !getFuelType1 && !getFuelType2)
                {
                    message.gameObject.SetActive(true);
                    message.text = "Fill Fuel in Canister";
                    useButton.SetActive(true);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("FUEL_TYPE1_FINDED_HAVE_CANISTER");
                }
                else if(getCanister && getFuelType2)
                {
                    message.gameObject.SetActive(true);
                    message.text = "Replace the Fuel in the Canister for this Fuel";
                    useButton.SetActive(true);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("FUEL_TYPE1_FINDED_HAVE_TYPE2");
                }
                else if(getCanister && getFuelType1)
                {
                    message.gameObject.SetActive(true);
                    message.text = "You Already Have this Fuel";
                    useButton.SetActive(false);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("FUEL_TYPE1_FINDED_HAVE_TYPE1");
                }
            break;

            // Mirrors the type 1 case, but the type 1 check comes before the type 2 check, so if
            // both flags were set the swap prompt is shown.
            case TriggerNames.getFuelType2:
                if(!getCanister)
                {
                    message.gameObject.SetActive(true);
                    message.text = "There is a Lot of Fuel";
                    useButton.SetActive(false);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("FUEL_TYPE2_FINDED_NO_CANISTER");
                }
                else if(getCanister && !getFuelType1 && !getFuelType2)
                {
                    message.gameObject.SetActive(true);
                    message.text = "Fill Fuel in Canister";
                    useButton.SetActive(true);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("FUEL_TYPE2_FINDED_HAVE_CANISTER");
                }
                else if(getCanister && getFuelType1)
                {
                    message.gameObject.SetActive(true);
                    message.text = "Replace the Fuel in the Canister for this Fuel";
                    useButton.SetActive(true);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("FUEL_TYPE2_FINDED_HAVE_TYPE1");
                }
                else if(getCanister && getFuelType2)
                {
                    message.gameObject.SetActive(true);
                    message.text = "You Already Have this Fuel";
                    useButton.SetActive(false);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("FUEL_TYPE2_FINDED_HAVE_TYPE2");
                }
            break;

            // The gate prompt depends only on having the key; the closed-gate sound plays only if
            // closeGateGO has an AudioSource.
            case TriggerNames.openGate_1:
                if(getGoldKey)
                {
                    message.gameObject.SetActive(true);
                    message.text = "Open The Gate";
                    useButton.SetActive(true);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("GATE_FINDED_HAVE_GOLD_KEY");
                }
                else
                {
                    message.gameObject.SetActive(true);
                    message.text = "Closed. Need a Key";
                    useButton.SetActive(false);

                    if(closeGateGO.GetComponent<AudioSource>())
                    {
                        closeGateGO.GetComponent<AudioSource>().Play();
                    }

                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("GATE_FINDED_NO_GOLD_KEY");
                }
            break;

            // Only type 1 fuel is accepted, so the use button appears only in the last branch.
            case TriggerNames.fillGasTank:
                if(!getCanister)
                {
                    message.gameObject.SetActive(true);
                    message.text = "Fuel Tank is Empty. Find Canister and Fill it With Fuel";
                    useButton.SetActive(false);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("APC_FINDED_NO_CANISTER");
                }
                else if(getCanister && !getFuelType1 && !getFuelType2)
                {
                    message.gameObject.SetActive(true);
                    message.text = "Canister is Empty. Fill Fuel in Canister";
                    useButton.SetActive(false);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("APC_FINDED_HAVE_CANISTER");
                }
                else if(getCanister && getFuelType2)
                {
                    message.gameObject.SetActive(true);
                    message.text = "This Fuel is not Suitable for this Vehicle. Find Another Fuel";
                    useButton.SetActive(false);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("APC_FINDED_HAVE_TYPE2");
                }
                else if(getCanister && getFuelType1)
                {
                    message.gameObject.SetActive(true);
                    message.text = "Fuel the Vehicle";
                    useButton.SetActive(true);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("APC_FINDED_HAVE_TYPE1");
                }
            break;

            case TriggerNames.getInAPC:
                
            break;

            // Once finalGateBroke is set, entering this zone shows nothing.
            case TriggerNames.finalGate:
                if(!finalGateBroke)
                {
                    if(finalGateTrigger.GetComponent<AudioSource>())
                    {
                        finalGateTrigger.GetComponent<AudioSource>().Play();
                    }
                     
                    message.gameObject.SetActive(true);
                    message.text = "Closed. Find a Way to Broke this Gate";
                    useButton.SetActive(false);
                    message.gameObject.GetComponent<AudioSource>().Play();

                    Analytics.CustomEvent("FINAL_GATE_FINDED");
                }
            break;
        }
    }

    /// <summary>
    /// The zone name is ignored, so leaving any zone hides the prompt even if another zone is still
    /// occupied.
    /// </summary>
    public void TriggerExit(TriggerNames name)
    {
        DisactivateGui();
    }

    void DisactivateGui()
    {
        message.gameObject.SetActive(false);
        useButton.SetActive(false);
    }

    void ActivateGui()
    {
        message.gameObject.SetActive(true);
        useButton.SetActive(true);
    }

    /// <summary>
    /// Hides the GUI before acting, so the button cannot be pressed twice for one prompt.
    /// </summary>
    public void OnBtnUse()
    {
        DisactivateGui();
        DoEvent(currentTrigger, true);
    }

    /// <summary>
    /// Pass sound false to replay progress silently: no click, fuel clip or gate sound plays, but
    /// objects, zones, flags and icons change exactly as in play.
    /// </summary>
    public void DoEvent(TriggerNames _currentTrigger, bool sound)
    {
        if(sound) click.Play();
       
        switch(_currentTrigger)
        {
            case TriggerNames.getGoldKey:
                getGoldKey = true;
                goldKey.SetActive(false);
                goldKeyTrigger.SetActive(false);

                goldKeyIcon.SetActive(true);

                Analytics.CustomEvent("GOLD_KEY_TAKED");
            break;

            case TriggerNames.getCanister:
                getCanister = true;
                canister.SetActive(false);
                canisterTrigger.SetActive(false);

                emptyCanIcon.SetActive(true);
                fuelType1Icon.SetActive(false);
                fuelType2Icon.SetActive(false);

                Analytics.CustomEvent("CANISTER_TAKED");
            break;

            // Taking a fuel empties the canister of the other one, so the flags stay exclusive.
            // This zone closes and the other reopens so the player can swap back. For example,
            // holding type 2 and taking type 1 leaves getFuelType1 true, getFuelType2 false, the
            // type 2 zone active, and the type 1 icon shown after one second.
            case TriggerNames.getFuelType1:
                getFuelType1 = true;
                getFuelType2 = false;

                fuelType1Trigger.SetActive(false);
                fuelType2Trigger.SetActive(true);

                // Started by name, so the string must match the coroutine method exactly.
                StartCoroutine("ShowFuelType1Icon");

                if(sound) AudioSource.PlayClipAtPoint(fuelAudio, fuelType1Trigger.transform.position);

                Analytics.CustomEvent("FUEL_TYPE1_TAKED");
            break;

            case TriggerNames.getFuelType2:
                getFuelType2 = true;
                getFuelType1 = false;

                fuelType2Trigger.SetActive(false);
                fuelType1Trigger.SetActive(true);

                StartCoroutine("ShowFuelType2Icon");

                if(sound) AudioSource.PlayClipAtPoint(fuelAudio, fuelType2Trigger.transform.position);

                Analytics.CustomEvent("FUEL_TYPE2_TAKED");
            break;

            // The key is consumed here: its icon is hidden and the gate zone is switched off.
            case TriggerNames.openGate_1:
                openGate_1 = true;
                closeGateGO.SetActive(false);
                openGateGO.SetActive(true);
                gateTrigger.SetActive(false);

                goldKeyIcon.SetActive(false);

                if(openGateGO.GetComponent<AudioSource>() && sound)
                {
                    openGateGO.GetComponent<AudioSource>().Play();
                }

                Analytics.CustomEvent("GATE_OPENED");
            break;

            case TriggerNames.fillGasTank:
                fillGasTank = true;
                gasTankTrigger.SetActive(false);
                // The canister is used up, so neither fuel zone offers it again.
                fuelType1Trigger.SetActive(false);
                fuelType2Trigger.SetActive(false);
                // Requires a MissionVehicle component on apcVehicle; this flag is what makes the
                // vehicle usable.
                apcVehicle.GetComponent<MissionVehicle>().available = true;

                // Fueling uses up the canister, so all canister icons are hidden.
                // A pending icon coroutine would show a fuel icon again, so it is stopped.
                StopAllCoroutines();
                emptyCanIcon.SetActive(false);
                fuelType1Icon.SetActive(false);
                fuelType2Icon.SetActive(false);

                Analytics.CustomEvent("APC_FUELED");
            break;

            case TriggerNames.getInAPC:
                
            break;

            case TriggerNames.finalGate:
                
            break;
        }
    }

    /// <summary>
    /// After one second, leaves only the type 2 icon visible among the three canister icons.
    /// </summary>
    IEnumerator ShowFuelType2Icon()
    {
        yield return new WaitForSeconds(1f);
        emptyCanIcon.SetActive(false);
        fuelType1Icon.SetActive(false);
        fuelType2Icon.SetActive(true);
    }

    /// <summary>
    /// Same as ShowFuelType2Icon, but leaves only the type 1 icon visible.
    /// </summary>
    IEnumerator ShowFuelType1Icon()
    {
        yield return new WaitForSeconds(1f);
        emptyCanIcon.SetActive(false);
        fuelType1Icon.SetActive(true);
        fuelType2Icon.SetActive(false);
    }

    /// <summary>
    /// Keys must match those read in Load; getInAPC and finalGateBroke are not written.
    /// </summary>
    public void Save()
    {
        PlayerPrefsX.SetBool("GetGoldKey", getGoldKey);
        PlayerPrefsX.SetBool("GetCanister", getCanister);
        PlayerPrefsX.SetBool("GetFuelType1", getFuelType1);
        PlayerPrefsX.SetBool("GetFuelType2", getFuelType2);
        PlayerPrefsX.SetBool("OpenGate_1", openGate_1);
        PlayerPrefsX.SetBool("FillGasTank", fillGasTank);
    }

    /// <summary>
    /// The order matters: the canister is restored before the fuels, and if both fuel flags were
    /// saved, type 2 replays last and wins. The icon coroutines still wait their one second after
    /// loading, unless a fueled tank stops them.
    /// </summary>
    public void Load()
    {
        if(PlayerPrefsX.GetBool("GetGoldKey", false))
        {
            DoEvent(TriggerNames.getGoldKey, false);
        }

        if(PlayerPrefsX.GetBool("GetCanister", false))
        {
            DoEvent(TriggerNames.getCanister, false);
        }

        // If the canister was not saved as taken, the canister object and icon are not restored,
        // although the fuel flags still replay.
        if(PlayerPrefsX.GetBool("GetFuelType1", false))
        {
            DoEvent(TriggerNames.getFuelType1, false);
        }

        if(PlayerPrefsX.GetBool("GetFuelType2", false))
        {
            DoEvent(TriggerNames.getFuelType2, false);
        }

        if(PlayerPrefsX.GetBool("OpenGate_1", false))
        {
            // Replaying the gate hides the key icon that the key replay just showed, matching the
            // state after the gate was opened.
            DoEvent(TriggerNames.openGate_1, false);
        }

        if(PlayerPrefsX.GetBool("FillGasTank", false))
        {
            DoEvent(TriggerNames.fillGasTank, false);
        }
    }
}
