using System.Collections.Generic;
using UnityEngine;

public class alarm : MonoBehaviour
{
    public List<GameObject> alarmlight = new List<GameObject>();
    public List<GameObject> osnlight = new List<GameObject>();
    private int f;
    private int n;

    void Start()
    {        
        n = osnlight.Count;
        f = alarmlight.Count;
        energycontroler.alarmsignal = false;
        energycontroler.r = true;
        InvokeRepeating("otkat", 1f, 1f);
    }
    private void FixedUpdate()
    {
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
                       
            for (int i = 0; i < n; i++)
            {
                osnlight[i].SetActive(true);
            }
            for (int i2 = 0; i2 < f; i2++)
            {
                alarmlight[i2].SetActive(false);
            }
        }
            if (!energycontroler.power && energycontroler.alarmpower == true)
            {
            for (int i = 0; i < n; i++)
            {
            osnlight[i].SetActive(false);
            }
            for (int i2 = 0; i2 < f; i2++)
            {
            alarmlight[i2].SetActive(true);

            }
            }
        if (energycontroler.power && energycontroler.alarmpower)
        {
            for (int i = 0; i < n; i++)
            {
                osnlight[i].SetActive(true);
            }
            for (int i2 = 0; i2 < f; i2++)
            {
                alarmlight[i2].SetActive(false);
            }

        }

        if (!energycontroler.power && !energycontroler.alarmpower)
        {
            for (int i = 0; i < n; i++)
            {
                osnlight[i].SetActive(false);
            }
            for (int i2 = 0; i2 < f; i2++)
            {
                alarmlight[i2].SetActive(false);
            }
        }
    }

  public void danger()
    {
        if (energycontroler.r == true)
        {
            for (int i = 0; i < n; i++)
            {
                osnlight[i].SetActive(false);
            }
            for (int i2 = 0; i2 < f; i2++)
            {
                alarmlight[i2].SetActive(true);
            }

        }
        else if (energycontroler.r == false)
        {
            for (int i = 0; i < n; i++)
            {
                osnlight[i].SetActive(true);
            }
            for (int i2 = 0; i2 < f; i2++)
            {
                alarmlight[i2].SetActive(false);
            }

        }
           
    }
    void otkat()
    {
        energycontroler.r = !energycontroler.r;
    }
}
