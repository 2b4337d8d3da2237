/*
 * Plays a random clip from voices every 10 to 20 seconds, picking a fresh delay each time, until
 * the character's health reaches zero.
 */
using UnityEngine;

public class GermanVoices : MonoBehaviour {
	public AudioClip[] voices;
	private float time;
	CoverShooter.CharacterHealth health;
	CoverShooter.AIController aiController;

	// Use this for initialization
	void Start () {
		time = Random.Range (10f, 20f);
		health = GetComponent<CoverShooter.CharacterHealth>();
	}
	
	// Update is called once per frame
	void Update () {
		if (health.Health <= 0f)
			return;

		if (time > 0f) 
		{
			time -= Time.deltaTime;
			
			// Example: 0.01 left and a 0.02 s frame gives -0.01, so a clip plays and the timer
			// restarts.
			if(time<=0f)
			{
				time = Random.Range(10f, 20f);
				
                GetComponent<AudioSource>().clip = voices[Random.Range(0, voices.Length)];
                GetComponent<AudioSource>().Play();

            }
		}
	}
}
