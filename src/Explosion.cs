/*
 * Applies a one-shot blast on start. Bodies within explosionRadius of explosionPoint are pushed,
 * and a third-person player inside the radius takes 110 damage. An optional fire emitter is
 * spawned as a child and kept off until the first Update, which streams it against this body's
 * motion.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
	public float explosionForce;
	public float explosionRadius;

    public bool impactToPlayer=true;
	public Transform explosionPoint;
	public GameObject damageFirePrefab;
	private EllipsoidParticleEmitter damageFire;
	private Rigidbody rb;

	void Start () {
		rb = GetComponent<Rigidbody>();
		Vector3 pos = explosionPoint.position;
		Collider[] hitSphere = Physics.OverlapSphere(pos, explosionRadius);
		
		foreach (Collider c in hitSphere)
		{
            
            if (!c.isTrigger)
			{
				Rigidbody rb=c.GetComponent<Rigidbody>();
				if (rb)
				{
                    rb.isKinematic = false;
					// Clearing isKinematic first lets the force act, and the last argument lifts
					// the push point by 3 so bodies fly up as well as out.
					rb.AddExplosionForce(explosionForce, pos, explosionRadius, 3);
				}
			
				if(impactToPlayer && c.GetComponent<CoverShooter.ThirdPersonController>())
				{
					c.GetComponent<CoverShooter.CharacterHealth>().Deal(110f);
				}
			}
		}
		if (damageFirePrefab)
		{
			GameObject go=Instantiate(damageFirePrefab);
			damageFire = go.GetComponent<EllipsoidParticleEmitter>();
			damageFire.emit = false;
			damageFire.transform.parent = transform;
			damageFire.transform.localPosition = Vector3.zero;
			damageFire.transform.localRotation = Quaternion.identity;
			damageFire.transform.Rotate(new Vector3 (0f,180f,0f));
		}
	}

	void Update () {
		if (damageFire)
		{
			damageFire.emit = true;
			if(rb)
				damageFire.worldVelocity = - 0.1f * rb.velocity;
		}
	}
}
