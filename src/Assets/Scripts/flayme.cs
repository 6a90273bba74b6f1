using UnityEngine;


public class flayme : MonoBehaviour
{
   [SerializeField] private GameObject fonar;
    private int i;

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.F) == true)
        {
            i++;
        }

        if(i % 2 == 0)
        {
            fonar.SetActive(false);
        }

        if (i % 2 == 1)
        {
            fonar.SetActive(true);
        }

    }
}
