/*
 * Plays named sound clips. At Start each entry in sound gets its own AudioSource on this object,
 * loaded with that entry's clip. Play then finds the entry by name and starts that source.
 */
using System;
using UnityEngine;

[System.Serializable]
public class sounds
{
    public string name;
   
  
    public AudioClip reload;

    
    public AudioSource AudioSource;

}

public class audiomanager : MonoBehaviour
{
   

    public sounds[] sound;
    void awake()
    {       
        
        foreach (var Sound in sound)
        {      
           
            // Each entry has a separate AudioSource, so different sounds can play at the same
            // time.
            Sound.AudioSource = gameObject.AddComponent<AudioSource>();
            
            Sound.AudioSource.clip = Sound.reload;
            
        }
         
    }

    private void Start()
    {

        awake();

    }

    public void Play (string SoundName)
    {
        // SoundName must match an entry's name exactly, case included; if names repeat, the first
        // match is used.
        sounds Sound = Array.Find(sound, Sound => Sound.name == SoundName);
        Sound.AudioSource.Play();
    }

}
