/*
 * Tests world-behaviour components by building game objects in code, setting their public fields,
 * advancing the host and then checking the resulting state. The helpers RunOver, Blast, Crate and
 * PlayerAt build scenes that paired tests share: one test shows the effect and the other shows
 * what it leaves alone. Each test advances with Host.Frame or Host.Run before its asserts, so the
 * components' per-frame code has run by then.
 */
using CompleteProject;
using CoverShooter;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class WorldTests : HostTest
{
    /// <summary>
    /// Builds a moving car and an enemy with a tag and health, then sends the trigger with
    /// SendMessage instead of relying on physics. playerIn and speed decide whether the hit counts.
    /// </summary>
    static (CarHit car, CharacterHealth enemy) RunOver(bool playerIn, float speed)
    {
        GameObject car = new GameObject("Car");
        car.AddComponent<RCC_EnterExitCar>().isPlayerIn = playerIn;
        car.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);
        CarHit hit = car.AddComponent<CarHit>();
        hit.crash = new[] { Clip("crash") };
        GameObject enemy = Tagged("Enemy").gameObject;
        enemy.AddComponent<Animator>();
        CharacterHealth health = enemy.AddComponent<CharacterHealth>();
        // Advancing one frame first lets the new components run their start-up before the trigger
        // message arrives.
        Host.Frame();
        car.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
        return (hit, health);
    }

    [Fact]
    public void J27_RunOver()
    {
        // At speed 5 with the player inside, the enemy's health drops from 100 to 0, the crash
        // clip is reported, and the enemy's Animator runs at speed 5.
        var (_, enemy) = RunOver(true, 5);
        Animator animation = enemy.GetComponent<Animator>();

        Assert.Equal(0, enemy.Health);
        Assert.Contains("[sound] crash", Printed);
        Assert.Equal(5, animation.speed);
        // After 1.1 seconds the Animator speed is back to 1, so the speed-up ends within that
        // time.
        Host.Run(1.1f);
        Assert.Equal(1, animation.speed);
    }

    /// <summary>
    /// Each case fails one of the two conditions: speed 1.5 with the player inside, or speed 5 with
    /// the car empty. In both, health stays at 100 and no sound line is printed.
    /// </summary>
    [Theory]
    [InlineData(true, 1.5f)]
    [InlineData(false, 5)]
    public void J27_SlowOrEmptyCarDealsNoDamage(bool playerIn, float speed)
    {
        var (_, enemy) = RunOver(playerIn, speed);

        Assert.Equal(100, enemy.Health);
        Assert.DoesNotContain("[sound]", Printed);
    }

    /// <summary>
    /// Centres the blast on the explosion's own transform, with force 10 and radius 5.
    /// impactToPlayer decides whether the player takes damage.
    /// </summary>
    static Explosion Blast(bool impactToPlayer)
    {
        Explosion explosion = new GameObject("Explosion").AddComponent<Explosion>();
        explosion.explosionPoint = explosion.transform;
        explosion.explosionForce = 10;
        explosion.explosionRadius = 5;
        explosion.impactToPlayer = impactToPlayer;
        return explosion;
    }

    /// <summary>
    /// The crate's body starts kinematic, so it only becomes non-kinematic and gains velocity if
    /// the blast acts on it.
    /// </summary>
    static Rigidbody Crate(float x, bool isTrigger = false)
    {
        Collider crate = Tagged("Untagged");
        crate.isTrigger = isTrigger;
        crate.transform.position = new Vector3(x, 0, 0);
        Rigidbody body = crate.gameObject.AddComponent<Rigidbody>();
        body.isKinematic = true;
        return body;
    }

    /// <summary>
    /// Builds the player that impactToPlayer targets, with a ThirdPersonController and health,
    /// placed at x on the axis.
    /// </summary>
    static CharacterHealth PlayerAt(float x)
    {
        Collider player = Tagged("Player");
        player.transform.position = new Vector3(x, 0, 0);
        player.gameObject.AddComponent<ThirdPersonController>();
        return player.gameObject.AddComponent<CharacterHealth>();
    }

    [Fact]
    public void J28_Explosion()
    {
        Explosion explosion = Blast(true);
        GameObject firePrefab = new GameObject("Fire");
        firePrefab.AddComponent<EllipsoidParticleEmitter>();
        explosion.damageFirePrefab = firePrefab;
        // The fire checks below expect worldVelocity.z of -1 and a yaw of 180 degrees under the
        // explosion.
        explosion.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
        // The crate at x=2 and the player at x=-1 both lie inside the radius of 5 around the
        // origin.
        Rigidbody crate = Crate(2);
        CharacterHealth player = PlayerAt(-1);
        Host.Frame();

        Assert.False(crate.isKinematic);
        // The crate is pushed away from the origin along positive x and also upward.
        Assert.True(crate.velocity.x > 0 && crate.velocity.y > 0);
        Assert.Equal(0, player.Health);
        // Deactivating the prefab makes FindObjectOfType, which skips inactive objects, return the
        // spawned copy.
        firePrefab.SetActive(false);
        EllipsoidParticleEmitter fire = Object.FindObjectOfType<EllipsoidParticleEmitter>();
        Assert.Same(explosion.transform, fire.transform.parent);
        Assert.Equal(Vector3.zero, fire.transform.localPosition);
        Assert.Equal(180, fire.transform.localRotation.eulerAngles.y);
        Assert.True(fire.emit);
        Assert.Equal(-1, fire.worldVelocity.z);
    }

    [Fact]
    public void J28_WhatTheBlastSpares()
    {
        Blast(false);
        // The trigger crate at x=1 is inside the radius and the far crate at x=6 is outside it.
        // With impactToPlayer false, the player at x=1 is spared too.
        Rigidbody trigger = Crate(1, true);
        Rigidbody far = Crate(6);
        CharacterHealth player = PlayerAt(1);
        Host.Frame();

        Assert.True(trigger.isKinematic && far.isKinematic);
        Assert.Equal(Vector3.zero, trigger.velocity);
        Assert.Equal(Vector3.zero, far.velocity);
        Assert.Equal(100, player.Health);
    }

    [Fact]
    public void J29_BurnOut()
    {
        DestrTimer timer = new GameObject("Wreck").AddComponent<DestrTimer>();
        timer.fire = new GameObject("Fire");
        timer.smoke = new GameObject("Smoke");
        timer.time = 3;
        // A Player trigger starts the 3-second countdown.
        timer.gameObject.SendMessage("OnTriggerEnter", Tagged("Player"));

        // At 2.9 seconds the fire still exists, and at 3.1 it has been destroyed while the smoke
        // remains. By 5.1 seconds the smoke is gone too.
        Host.Run(2.9f);
        Assert.True(timer.fire);
        Host.Run(0.2f);
        Assert.False(timer.fire);
        Assert.True(timer.smoke);
        Host.Run(2);
        Assert.False(timer.smoke);
    }

    [Fact]
    public void J30_FallingZombie()
    {
        GameObject zombie = new GameObject("Zombie");
        ThirdPersonCharacter character = zombie.AddComponent<ThirdPersonCharacter>();
        Rigidbody body = zombie.AddComponent<Rigidbody>();
        NavMeshAgent agent = zombie.AddComponent<NavMeshAgent>();
        // The agent starts disabled; FallingZombie should leave it off and keep gravity on until
        // the character is grounded.
        agent.enabled = false;
        FallingZombie falling = zombie.AddComponent<FallingZombie>();
        Host.Run(1);
        Assert.True(falling.enabled && body.useGravity);
        Assert.False(agent.enabled);

        // Once grounded, a single frame turns FallingZombie and gravity off and enables the agent.
        character.m_IsGrounded = true;
        Host.Frame();
        Assert.False(falling.enabled || body.useGravity);
        Assert.True(agent.enabled);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(100, false)]
    public void J31_EnemyVoices(float damage, bool speaks)
    {
        GameObject enemy = new GameObject("Enemy");
        AudioSource source = enemy.AddComponent<AudioSource>();
        // Damage 0 leaves the enemy alive, while 100 drops its health of 100 to 0.
        enemy.AddComponent<CharacterHealth>().Deal(damage);
        enemy.AddComponent<GermanVoices>().voices = new[] { Clip("halt") };
        // Nothing plays by 9.9 seconds, and by 20.1 seconds only the living enemy plays a voice.
        Host.Run(9.9f);
        Assert.False(source.isPlaying);

        Host.Run(10.2f);
        Assert.Equal(speaks, source.isPlaying);
    }

    [Fact]
    public void J32_SosLights()
    {
        LightSOS sos = new GameObject("SOS").AddComponent<LightSOS>();
        // All three lights and flares sit on one object but are separate component instances.
        sos.redL = sos.gameObject.AddComponent<Light>();
        sos.yellowL = sos.gameObject.AddComponent<Light>();
        sos.greenL = sos.gameObject.AddComponent<Light>();
        sos.redF = sos.gameObject.AddComponent<LensFlare>();
        sos.yellowF = sos.gameObject.AddComponent<LensFlare>();
        sos.greenF = sos.gameObject.AddComponent<LensFlare>();
        // After one frame red is off while yellow and green are on. At 1.5 seconds red is on and
        // yellow is off. At 13.5 seconds everything is on, and at 14.5 red is off again.
        Host.Frame();
        Assert.False(sos.redL.enabled || sos.redF.enabled);
        Assert.True(sos.yellowL.enabled && sos.greenL.enabled);

        Host.Run(1.5f);
        Assert.True(sos.redL.enabled);
        Assert.False(sos.yellowL.enabled || sos.yellowF.enabled);

        Host.Run(12);
        Assert.True(sos.redL.enabled && sos.yellowL.enabled && sos.greenL.enabled);
        Assert.True(sos.redF.enabled && sos.yellowF.enabled && sos.greenF.enabled);
        Host.Run(1);
        Assert.False(sos.redL.enabled);
    }

    [Fact]
    public void J33_Rotator()
    {
        vRotateObject rotator = new GameObject("Fan").AddComponent<vRotateObject>();
        // Spinning at 90 degrees per second about y for 1 second gives a yaw of 90, checked to two
        // decimal places.
        rotator.rotationSpeed = new Vector3(0, 90, 0);
        Host.Run(1);

        Assert.Equal(90, rotator.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void J34_VehicleGunOff()
    {
        GameObject vehicle = new GameObject("APC");
        PlayerShooting gun = vehicle.AddComponent<PlayerShooting>();
        // VehicleFire is given the PlayerShooting on the same vehicle, and after one frame that
        // gun is disabled.
        vehicle.AddComponent<VehicleFire>().playerShooting = gun;
        Host.Frame();

        Assert.False(gun.enabled);
    }
}
