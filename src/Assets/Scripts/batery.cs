/*
 * Simulates one battery whose charge is static and shared with energycontroler, generator and
 * opening. Each physics step it picks a drain rate (consume) from the energycontroler flags and
 * turelactive, and a charge rate (charging) from the generator and reactor flags. It then clamps
 * charge to 0..maxcharge. The drain and the charge are applied once a second by two repeating
 * invokes.
 */
using UnityEngine;

public class batery : MonoBehaviour
{
    public int maxcharge;
    /// <summary>
    /// Static, so it is one value for the whole scene; energycontroler turns it into the power
    /// flags.
    /// </summary>
    public static int charge;
    public int charging;
    private int consume;
    public int osnlightconsume;
    public int avariylightconsume;
    public int turelconume;

    public int genetorenrgy;
    public int reactorenergy;

    public int reactorconsume;

    public static bool generatorwork;
    public static bool turelactive;
 
    public bool reactorwork;

   

    private void Start()
    {
        generatorwork = false;
        charge = 0;
        // Both ticks run every second after a 1 s delay; a value outside 0..maxcharge is pulled
        // back at the next FixedUpdate.
        InvokeRepeating("consumecharge", 1f, 1f);
        InvokeRepeating("baterycharge", 1f, 1f);
    }
    private void FixedUpdate()
    {
        chargeconsume();
        generationcharge();
        chargecontroller();
    }
    /// <summary>
    /// Each later matching block overwrites consume. Example: power, alarmpower and turelactive all
    /// true with alarmsignal false gives osnlightconsume+turelconume+reactorconsume at the power
    /// block, but the final block sets turelconume+osnlightconsume.
    /// </summary>
    private void chargeconsume()
    {
            
        if (!energycontroler.power && energycontroler.alarmpower == true)
        {
            consume = avariylightconsume;
        }
            

           if(energycontroler.power == true)
        {
            consume = osnlightconsume + turelconume + reactorconsume;
        }

         if(energycontroler.alarmpower == false)
        {
            consume = 0;
        }

        if(energycontroler.alarmsignal == true && energycontroler.power)
        {
            consume = avariylightconsume + turelconume + osnlightconsume;
        }

        if(energycontroler.alarmpower == true && turelactive == true && energycontroler.power == false)
        {
            consume = avariylightconsume + turelconume;
        }

           if(energycontroler.alarmpower == true && turelactive == true && energycontroler.power == true)
        {
            consume = turelconume + osnlightconsume;
        }

    }

    private void generationcharge()
    {
        if(generatorwork == true && reactorwork == false)
        {
            charging = genetorenrgy;
        }    
        
        if(generatorwork == true && reactorwork == true)
        {
            // Net rate: with generator 10, reactor 20 and reactorconsume 5, charge rises by 25
            // each second.
            charging = genetorenrgy + reactorenergy - reactorconsume;
        }

        if (generatorwork == false && reactorwork == false)
        {
            charging = 0;
        }

        if (generatorwork == false && reactorwork == true)
        {
            charging = reactorenergy - reactorconsume;
        }

    }

    private void chargecontroller()
    {
        if (charge < 0)
        {
            charge = 0;
        }

        if (charge > maxcharge)
        {
            charge = maxcharge;
        }
    }

    private void consumecharge()
    {
        charge -= consume;
        
    }
    private void baterycharge()
    {
        charge += charging;
    }

}
