/*
 * Switches two groups of lights, the main lights (osnlight) and the alarm lights, from the static
 * flags in energycontroler. Every physics step lightcontrol sets both groups from power and
 * alarmpower. If power and alarmsignal are both set, danger then overrides that result and
 * alternates the two groups. The alternation follows energycontroler.blink, which otkat flips once
 * a second. Start resets alarmsignal and blink, and it caches the list sizes used by every loop.
 */
using System.Collections.Generic;
using UnityEngine;

public class alarm : MonoBehaviour
{
    public List<GameObject> alarmlight = new List<GameObject>();
    public List<GameObject> osnlight = new List<GameObject>();
    /// <summary>
    /// Filled once in Start, so objects added to or removed from the lists later are not reflected
    /// in any loop.
    /// </summary>
    private int alarmlightcount;
    private int osnlightcount;

    void Start()
    {        
        osnlightcount = osnlight.Count;
        alarmlightcount = alarmlight.Count;
        energycontroler.alarmsignal = false;
        energycontroler.blink = true;
        // After a 1 s delay blink flips every second, so each alarm phase lasts 1 s and a full
        // on/off cycle takes 2 s.
        InvokeRepeating("otkat", 1f, 1f);
    }
    private void FixedUpdate()
    {
        // lightcontrol runs first so that danger, when active, overwrites its result within the
        // same step.
        lightcontrol();  
        if (energycontroler.power && energycontroler.alarmsignal)
        {
            danger();  
        }  
    }
    void lightcontrol()
    {
        if (energycontroler.power)
        {
                       
            for (int i = 0; i < osnlightcount; i++)
            {
                osnlight[i].SetActive(true);
            }
            for (int i2 = 0; i2 < alarmlightcount; i2++)
            {
                alarmlight[i2].SetActive(false);
            }
        }
            // Main power is off but the battery can still feed the alarm circuit, so only the
            // alarm lights stay on.
            if (!energycontroler.power && energycontroler.alarmpower == true)
            {
            for (int i = 0; i < osnlightcount; i++)
            {
            osnlight[i].SetActive(false);
            }
            for (int i2 = 0; i2 < alarmlightcount; i2++)
            {
            alarmlight[i2].SetActive(true);

            }
            }
        if (energycontroler.power && energycontroler.alarmpower)
        {
            for (int i = 0; i < osnlightcount; i++)
            {
                osnlight[i].SetActive(true);
            }
            for (int i2 = 0; i2 < alarmlightcount; i2++)
            {
                alarmlight[i2].SetActive(false);
            }

        }

        // No power of either kind: every light in both groups is turned off.
        if (!energycontroler.power && !energycontroler.alarmpower)
        {
            for (int i = 0; i < osnlightcount; i++)
            {
                osnlight[i].SetActive(false);
            }
            for (int i2 = 0; i2 < alarmlightcount; i2++)
            {
                alarmlight[i2].SetActive(false);
            }
        }
    }

  /// <summary>
  /// When blink is true the alarm lights are on and the main lights off; when it is false the
  /// states swap.
  /// </summary>
  public void danger()
    {
        if (energycontroler.blink == true)
        {
            for (int i = 0; i < osnlightcount; i++)
            {
                osnlight[i].SetActive(false);
            }
            for (int i2 = 0; i2 < alarmlightcount; i2++)
            {
                alarmlight[i2].SetActive(true);
            }

        }
        else if (energycontroler.blink == false)
        {
            for (int i = 0; i < osnlightcount; i++)
            {
                osnlight[i].SetActive(true);
            }
            for (int i2 = 0; i2 < alarmlightcount; i2++)
            {
                alarmlight[i2].SetActive(false);
            }

        }
           
    }
    void otkat()
    {
        energycontroler.blink = !energycontroler.blink;
    }
}
