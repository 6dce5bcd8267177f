/*
 * Runs the assembly and eating step: buttons add burger parts and garnishes under POS, toggle
 * eating mode and sip the chosen drink. The bun shape is read from MainGameManagerScript once in
 * Awake, and it picks the lower bun, the upper panel sprite and the top-bun prefab. Garnish counts
 * presses toward the tap-to-eat prompt, and while EATCHECK is true each mouse release stamps a
 * bite mark.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GarnishScript : MonoBehaviour
{
    int bunShape;
    public GameObject burgerlower1, burgerlower2, panelUper,platefriedChick;
    public GameObject[] prefeb, GarnishThings, HAND, BUTTONS;
    bool EATCHECK;
    public GameObject POS, PANEL1, PANEL2, TaptoEat,BITE,BITEPOS,fade;
    public Sprite[] Uper;
    int c = 1;
    int drink;
    GameObject GO;

    private void Awake()
    {
        fade.SetActive(false);
        bunShape = GameObject.Find("MainGameManager").GetComponent<MainGameManagerScript>().b;
      switch (bunShape)
        {
            case 0:
                burgerlower1.SetActive(true);
                break;
            case 1:
                burgerlower2.SetActive(true);
                break;
        }
        // Indexes Uper by shape, so Uper needs an entry for each shape value MainGameManagerScript
        // can set.
        panelUper.GetComponent<Image>().sprite = Uper[bunShape];
        HAND[0].SetActive(true);
        HAND[0].GetComponent<Animation>().Play("GarnishChiknAnimation");
    }

    private void Update()
    {
        if(Input.GetMouseButtonUp(0))
        {
				if(EATCHECK){
        GameObject.Find("SoundManager").GetComponent<SoundManager> ().EAT_bite ();
        GO = Instantiate(BITE,Input.mousePosition,Quaternion.identity);
        // Setting parent this way keeps the bite at the mouse position in world space.
        GO.transform.parent = BITEPOS.transform;
            }
	
    }
	}

   
     

    /// <summary>
    /// Maps the button index to a prefab: 0 to 6 use the same index for prefab and button, 7 picks
    /// the top bun by shape, 8 and 9 place a chicken, and 10 to 12 use prefab a+1 and button a-3,
    /// so 10 gives prefeb[11] and BUTTONS[7].
    /// </summary>
    public void Prefeb_BTN(int a)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        if (a <= 6)
        {
            GO = Instantiate(prefeb[a], POS.transform.position, Quaternion.identity);
            BUTTONS[a].GetComponent<Button>().interactable = false;
        }
       
        else if (a == 7)
        {
            if (bunShape == 0)
            {
                GO = Instantiate(prefeb[7], POS.transform.position, Quaternion.identity);
            }
            
            if (bunShape == 1)
            {
                GO = Instantiate(prefeb[8], POS.transform.position, Quaternion.identity);
            }

            StartCoroutine(w8(1));
        }
      
        else if (a == 8)
        {
            HAND[0].SetActive(false);
            GO = Instantiate(prefeb[9], POS.transform.position, Quaternion.identity);
            // Removes one chicken from the plate; GetChild throws when the index is out of range,
            // so the catch takes the other index. Example: after button 8 removes child 0, one
            // child remains, so button 9's GetChild(1) throws and child 0 is removed instead.
            try
            {
                Destroy(platefriedChick.transform.GetChild(0).gameObject);
            }
            catch (System.Exception) { Destroy(platefriedChick.transform.GetChild(1).gameObject); }
        }
        else if (a == 9)
        {
            HAND[0].SetActive(false);
            GO = Instantiate(prefeb[10], POS.transform.position, Quaternion.identity);
            try
            {
                Destroy(platefriedChick.transform.GetChild(1).gameObject);
            }
            catch (System.Exception) { Destroy(platefriedChick.transform.GetChild(0).gameObject); }
        }
        else if (a == 10 || a == 11 || a == 12)
        {
            GO = Instantiate(prefeb[a + 1], POS.transform.position, Quaternion.identity);
            BUTTONS[a - 3].GetComponent<Button>().interactable = false;
        }

        // Passing false keeps the prefab's local layout under POS instead of its world position.
        GO.transform.SetParent(POS.transform, false);
    }





    IEnumerator w8(int a)
    {
        

        switch (a)
        {
            case 1:
                yield return new WaitForSeconds(2.5f);
                  PANEL1.GetComponent<Animation>().Play("PanelGoneAnimation");
                GetComponent<Animation>().Play("fryGpneAnimation");
                // Finds both chicken clones by name under POS, so buttons 8 and 9 must both have
                // been used before the top bun.
                Destroy(POS.transform.Find("Chken2 (1)(Clone)").GetComponent<DragScript>());
                Destroy(POS.transform.Find("chken1 (1)(Clone)").GetComponent<DragScript>());
                break;
            case 2:
                yield return new WaitForSeconds(0.2f);
                HAND[1].GetComponent<Animation>().Play("panAnimation");
                yield return new WaitForSeconds(1f);
                HAND[1].SetActive(false);
                break;
        
        }

    }

    public void Garnish(int a)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        // c starts at 1 and rises on every press, drinks included, so the prompt appears on
        // exactly the fourth press.
        c = c + 1;

        if (a <= 4)
        {

            GarnishThings[a].SetActive(true);
        }

        else if (a > 4)
        {
            for (int i = 5; i < GarnishThings.Length; i++)
            {
                GarnishThings[i].SetActive(false);
            }
            GarnishThings[a].SetActive(true);
            drink = a;
        }
        if (c == 5)
        {
            TaptoEat.SetActive(true);
            HAND[2].SetActive(true);
            HAND[2].GetComponent<Animation>().Play("tapToeatAnimation");
        }

    }
    public void Tap_to_Eat_BTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
        HAND[2].SetActive(false);
       
        // Toggles eating mode; the panel slides away when it turns on and back when it turns off.
        if (!EATCHECK)
        {
            PANEL2.GetComponent<Animation>().Play("PanelGoneAnimation");
            EATCHECK = true;
        }
        else
        {
            PANEL2.GetComponent<Animation>().Play("PanelAnimation");
          
            EATCHECK = false;
        }
    }


    public void Gless_gone()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().JuiceDrink();
        // Each sip lowers the drink fill by 0.1, so ten sips empty it; it sips the last drink chosen.
        GarnishThings[drink].transform.GetChild(0).GetComponent<Image>().fillAmount -= 0.1f;
    }
   
}
