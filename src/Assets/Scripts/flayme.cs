/*
 * F toggles the fonar object: presses are counted, an odd count shows it and an even count hides
 * it, and the state is reapplied every frame.
 */
using UnityEngine;


public class flayme : MonoBehaviour
{
   [SerializeField] private GameObject fonar;
    private int presses;

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.F) == true)
        {
            presses++;
        }

        if(presses % 2 == 0)
        {
            fonar.SetActive(false);
        }

        if (presses % 2 == 1)
        {
            fonar.SetActive(true);
        }

    }
}
