/*
 * Damages enemies the player's car drives into: when an Enemy-tagged collider enters the trigger
 * while the player is inside and the car moves faster than 2 units per second, it deals 100
 * damage, plays a random crash clip and runs the enemy's animation five times faster for one
 * second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoverShooter;

public class CarHit : MonoBehaviour
{
    RCC_EnterExitCar car;
    Rigidbody rb;
    public AudioClip[] crash;
    // Start is called before the first frame update
    void Start()
    {
        car = GetComponent<RCC_EnterExitCar>();
        rb = GetComponent<Rigidbody>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy" && car.isPlayerIn)
        {
            if (Mathf.Abs(rb.velocity.magnitude) > 2)
            {
                Animator anim = other.GetComponent<Animator>();
                StartCoroutine(WaitTime(anim));
                other.GetComponent<CharacterHealth>().Deal(100);
                AudioSource.PlayClipAtPoint(crash[UnityEngine.Random.Range(0, crash.Length)], transform.position);
            }
        }
    }

    IEnumerator WaitTime(Animator anim)
    {
        anim.speed = 5;
        yield return new WaitForSeconds(1);
        anim.speed = 1;
    }
}
