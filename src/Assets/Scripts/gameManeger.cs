/*
 * Runs pause, lose and win handling plus the menu button methods. Update checks the pause key, the
 * static player health and the static kill count. Pausing and both end states set Time.timeScale
 * to 0; play, newgame and tomenu set it back to 1. kills is shared: miniganturel adds to it, while
 * tomenu and playerController.Start reset it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameManeger : MonoBehaviour
{
    [SerializeField] private KeyCode pause;


    [SerializeField] private GameObject pausemenu;

    [SerializeField] private GameObject osnmenu;
    [SerializeField] private GameObject osnmenu2;
    [SerializeField] private GameObject obuprav;

    [SerializeField] private GameObject winpanel;
    [SerializeField] private GameObject losepanel;

    /// <summary>
    /// Static, so it persists across scene loads until something resets it.
    /// </summary>
    public static int kills;
    /// <summary>
    /// Win fires only when kills equals n exactly; n of 0 shows the win panel on the first frame.
    /// </summary>
    public int n;
private void Update()
    {
        Debug.Log(kills);
        if (Input.GetKeyDown(pause))
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            pausemenu.SetActive(true);
            osnmenu.SetActive(false);
            // At timeScale 0 physics steps and Invoke timers stop, but Update still runs, so
            // shooting is disabled separately.
            Time.timeScale = 0;
            gunController.readyforshoot = false;
            


        }

        // Health of 0 or below is checked every frame, so the game stays frozen once the player
        // dies.
        if(playerController.helspoint < 0 || playerController.helspoint == 0)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Time.timeScale = 0;
        }

        

            if (playerController.helspoint < 0 || playerController.helspoint == 0)
            {

                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
                losepanel.SetActive(true);
                Time.timeScale = 0;
            }

        
        

        if(kills == n)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            winpanel.SetActive(true);
            Time.timeScale = 0;
            //вывод меню о победе

        }


        

    }


    /// <summary>
    /// Resumes from pause: locks the cursor again, re-enables shooting and restores normal time.
    /// </summary>
    public void play()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        gunController.readyforshoot = true;
        pausemenu.SetActive(false);
        osnmenu.SetActive(true);
        Time.timeScale = 1;
       
    }

    public void newgame()
    {
        // timeScale persists across scene loads, so it is restored before loading; otherwise the
        // new scene would start frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }

    public void exitgame()
    {
        Application.Quit();
    }

    public void tomenu()
    {
        Time.timeScale = 1;
        // Health and kills are static and survive the load, so they are reset here by hand.
        playerController.helspoint = 100;
        kills = 0;
        SceneManager.LoadScene(0);
    }
    /// <summary>
    /// Swaps osnmenu2 for the obuprav panel; nazad swaps them back.
    /// </summary>
    public void obupravlenii()
    {
        osnmenu2.SetActive(false);
        obuprav.SetActive(true);
        
    }

   
    public void nazad()
    {
        osnmenu2.SetActive(true);
        obuprav.SetActive(false);

    }
}
