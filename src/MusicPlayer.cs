/*
 * Plays one of several music clips on this object's AudioSource, chosen by index.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    public AudioClip[] music;

    public void PlayMusic(int num)
    {
        // Out-of-range indexes snap to the ends; with three clips, 5 becomes 2 and -1 becomes 0.
        num = Mathf.Clamp(num, 0, music.Length - 1);

        GetComponent<AudioSource>().clip = music[num];
        GetComponent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
