/*
 * Plays a repeating signal on three lights, each paired with a lens flare and switched by
 * toggling. A timer restarts the sequence every 14 seconds, which matches the coroutine's fourteen
 * one-second waits, so the runs follow each other back to back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoverShooter;

public class LightSOS : MonoBehaviour
{
    public Light greenL;
    public Light redL;
    public Light yellowL;
    public LensFlare greenF;
    public LensFlare redF;
    public LensFlare yellowF;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("LightM", 0, 14);
    }

    void LightM()
    {
        StartCoroutine(Light());
    }

    /// <summary>
    /// Each light is toggled an even number of times per run, so it ends in the state it started
    /// in. Starting from all off, red, yellow and green light in turn, then all three blink
    /// together three times, then the chase repeats.
    /// </summary>
    IEnumerator Light()
    {
        Red();
        yield return new WaitForSeconds(1);
        Red();
        Yellow();
        yield return new WaitForSeconds(1);
        Yellow();
        Green();
        yield return new WaitForSeconds(1);
        Green();
        yield return new WaitForSeconds(1);
        for (int i = 0; i < 6; i++)
        {
            Red();
            Yellow();
            Green();
            yield return new WaitForSeconds(1);
        }

        Red();
        yield return new WaitForSeconds(1);
        Red();
        Yellow();
        yield return new WaitForSeconds(1);
        Yellow();
        Green();
        yield return new WaitForSeconds(1);
        Green();
        yield return new WaitForSeconds(1);
    }

    void Green()
    {
        greenL.enabled = !greenL.enabled;
        greenF.enabled = !greenF.enabled;
    }
    void Red()
    {
        redL.enabled = !redL.enabled;
        redF.enabled = !redF.enabled;
    }
    void Yellow()
    {
        yellowL.enabled = !yellowL.enabled;
        yellowF.enabled = !yellowF.enabled;
    }
}
