/*
 * Runs the opening dough and oven steps of the game and its menu buttons. After a 4 s loading
 * delay it reveals the gameplay objects. Each step button then plays a mainPanel animation and
 * starts a timed coroutine that shows the next hint through HAND, where HAND[2] points at buttons,
 * HAND[0] at drag targets and HAND[1] plays panel animations. Making_BTN stores the chosen shape
 * in b, which later steps here and the cutting and garnish scripts read by finding the
 * MainGameManager object. The remaining methods load scenes, show ads, pause and toggle music.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainGameManagerScript : MonoBehaviour
{
    public GameObject Tray,mainPanel, oven_close, oven_open, BUN_Shape1, BUN_Shape2;
    public GameObject PausePanel,sound_off_button,BTNs_container,LODING,BG_gameplay,tablestart,start_gameplay,plate_start,OPTIONBAR,panel2;
    /// <summary>
    /// Bun shape index set by Making_BTN; 0 and 1 have animations and draggable buns, and other
    /// values select none.
    /// </summary>
    public int b;
    public Sprite[] Music;
    bool sound = true;
    public GameObject [] HAND;

    private void Awake()
    {
        StartCoroutine(W8_FOR_play());
    }
    IEnumerator W8_FOR_play()
    {
        yield return new WaitForSeconds(4);
        LODING.SetActive(false);
        BG_gameplay.SetActive(true);
        tablestart.SetActive(true);
        start_gameplay.SetActive(true);
        plate_start.SetActive(true);
        BTNs_container.SetActive(true);
    }
    private void Update()
    {
        // Escape anywhere in this scene requests an interstitial ad and returns to scene 0.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
            SceneManager.LoadScene(0);
        }
    }
    public void Board_BTN()
    {
        HAND[2].SetActive(false);
        GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
        mainPanel.GetComponent<Animation>().Play("Blander_WorkAnimation");
        StartCoroutine(W8Blender(1));
    }
    /// <summary>
    /// Case 1 follows Board_BTN and ends pointing at the pipe button; case 2 follows PIPE_BTN and
    /// ends pointing at the shape buttons after a longer 4.15 s wait.
    /// </summary>
    IEnumerator W8Blender(int a)
    {
        switch (a)
        {
            case 1:
                
                yield return new WaitForSeconds(0.5f);
                GameObject.Find("SoundManager").GetComponent<SoundManager>().JUICER_sound();
                yield return new WaitForSeconds(2.1f);
                HAND[2].SetActive(true);
                HAND[2].GetComponent<Animation>().Play("FlowBTNAnimation");
                yield return new WaitForSeconds(0.1f);
                HAND[1].GetComponent<Animation>().Play("BowlMAINAnimation");

                break;
            case 2:
                
                yield return new WaitForSeconds(0.5f);
                GameObject.Find("SoundManager").GetComponent<SoundManager>().JUICER_sound();
                yield return new WaitForSeconds(4.15f);
                HAND[2].SetActive(true);
                HAND[2].GetComponent<Animation>().Play("ShapeBTNAnimation");
                yield return new WaitForSeconds(0.1f);
                HAND[1].GetComponent<Animation>().Play("BTNFOLWAnimation");

                break;
            
        }

    }
    public void PIPE_BTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
        HAND[2].SetActive(false);
        mainPanel.GetComponent<Animation>().Play("Ata_flow_Animation");
        StartCoroutine(W8Blender(2));
    }
    
    public void Making_BTN(int a)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
        HAND[2].SetActive(false);
        // Stores b before the animations so Oven_Open_BTN, Oven_Close_BTN and the later scripts
        // all use this shape.
        b = a;
        switch (a)
        {
            case 0:
                mainPanel.GetComponent<Animation>().Play("BurgerShape1Animation");
                break;
            case 1:
                mainPanel.GetComponent<Animation>().Play("BurgerShape2Animation");
                break;
          
        }
        StartCoroutine(W8(1));
    }

    IEnumerator W8(int a)
    {
        switch (a)
        {
            case 1:
                yield return new WaitForSeconds(1.3f);
                // The tray becomes draggable only 1.3 s after the shape is chosen.
                Tray.AddComponent<DragingScript>();
                HAND[0].SetActive(true);
                HAND[0].GetComponent<Animation>().Play("TrayAnimation");

                break;
            case 2:
                yield return new WaitForSeconds(2f);
                HAND[2].SetActive(true);
                HAND[2].GetComponent<Animation>().Play("OvenBTNOpenAnimation");

                break;
            case 3:
                
                yield return new WaitForSeconds(0.3f);
                HAND[0].SetActive(true);
                HAND[0].GetComponent<Animation>().Play("OvenToPlateAnimation");


                break;
        }
    }

    public void Oven_Open_BTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
        HAND[2].SetActive(false);
        // Plays the door animation that matches the chosen shape, then shows the next button hint
        // after 2 s.
        switch (b)
        {
            case 0:
                mainPanel.GetComponent<Animation>().Play("Oven_door_closeAnimation");
                break;
            case 1:
                mainPanel.GetComponent<Animation>().Play("Oven_door_close2Animation");
                break;
               
        }
        StartCoroutine(W8(2));
    }
    /// <summary>
    /// Swaps the closed oven object for the open one and makes the bun draggable, with a plate hint
    /// after 0.3 s.
    /// </summary>
    public void Oven_Close_BTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
        HAND[2].SetActive(false);
        oven_close.SetActive(false);
        oven_open.SetActive(true);
        // Only the bun of the chosen shape becomes draggable.
        switch (b)
        {
            case 0:
                BUN_Shape1.AddComponent<DragingScript>();
                break;
            case 1:
                BUN_Shape2.AddComponent<DragingScript>();
                break;
                
        }
        StartCoroutine(W8(3));
    }

	public void MORE()
	{
		GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showMoreApps();
		GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();

	}

	public void Menu()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();

		// Menu and HOME both load scene 0, while Replay loads scene 1.
		SceneManager.LoadScene(0);
	}


	public void HOME()	
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();

		SceneManager.LoadScene(0);
	}
	public void Replay()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();

		SceneManager.LoadScene(1);

	}

    public void Replay_option()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        // The option-bar animation starts before the scene load, because code before the
        // coroutine's first wait runs inside StartCoroutine.
        StartCoroutine(HideOptionBar());
        SceneManager.LoadScene(1);
    }

    public void Resume()
	{
		

		GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();

		PausePanel.SetActive(false);

	}
    public void tab_TO_EAT()
    {
        panel2.SetActive(true);
        StartCoroutine(HideOptionBar());
    }
    /// <summary>
    /// Plays the hide animation, then after 1 s requests an interstitial ad and deactivates the
    /// option bar.
    /// </summary>
    IEnumerator HideOptionBar()
    {
        OPTIONBAR.GetComponent<Animation>().Play("optionEAT2Animation");
        yield return new WaitForSeconds(1f);
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
        OPTIONBAR.SetActive(false);
    }

    public void PAUSE_BTN()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();

		PausePanel.SetActive(true);

	}
		
	
	public void sound_off()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();

		// sound starts true each time this object loads, so the first press always turns music
		// off; Music[0] is shown while off and Music[1] while on.
		if (sound) {
			sound = false;
			sound_off_button.GetComponent<Image> ().sprite = Music [0];
			GameObject.Find ("MusicManager").GetComponent<AudioSource> ().enabled = false;    
		}
		else 
		{
			sound = true;
			sound_off_button.GetComponent<Image> ().sprite = Music [1];
			GameObject.Find ("MusicManager").GetComponent<AudioSource> ().enabled = true;   

		}
	}



}
