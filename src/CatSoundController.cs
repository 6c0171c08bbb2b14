/*
 * Plays a random clip from clips about every three seconds. Update starts playSound whenever no
 * wait is pending, and isTiked blocks new starts until the clip has been launched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CatSoundController : MonoBehaviour
{
    System.Random rand = new System.Random();
    public AudioClip[] clips;
    public AudioSource audioSource;
    bool isTiked;
    void Start()
    {
        audioSource = GetComponent<AudioSource>();    
    }
    IEnumerator playSound()
    {
        isTiked = true;
        yield return new WaitForSeconds(3f);
        // rand.Next(clips.Length) picks an index from 0 to Length − 1.
        audioSource.clip = clips[rand.Next(clips.Length)];
            audioSource.Play();
            isTiked = false;
    }
    void Update()
    {
        if (!isTiked)
        { 
            StartCoroutine(playSound());
        
        }
    }
}
