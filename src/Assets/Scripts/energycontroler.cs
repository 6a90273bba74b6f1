/*
 * Turns batery.charge into the global power flags every physics step. turelactive is set above
 * 1000, power above 4000, and alarmpower while charge is between 0 and 1000. At exactly 1000 or
 * 4000 neither of the matching branches runs, so those flags keep their last value.
 */
using UnityEngine;

public class energycontroler : MonoBehaviour
{
    public static bool blink;

    public static bool power;
    public static bool alarmpower;

   public  static bool alarmsignal;

    private void FixedUpdate()
    {
        // alarmpower is set only in 1..999 and cleared only at 0 or below, so above 1000 it keeps
        // whatever value it last had.
        if (batery.charge > 0 && batery.charge < 1000)
        {
            alarmpower = true;
        }
        if (batery.charge > 1000)
        {
            batery.turelactive = true;
        }
        if (batery.charge < 1000)
        {
            batery.turelactive = false;
        }
        if (batery.charge == 0 || batery.charge < 0)
        {
            alarmpower = false;
        }
        if (batery.charge > 4000)
        {
            power = true;
        }
        if (batery.charge < 4000)
        {
            power = false;
        }



    }
}
