/*
 * Drives the frying step as drops onto a pan trigger, each recognised by the dropped collider's
 * tag: oil enables the stove button, each chicken plays its animation while locking the other
 * chicken, and each spoon unlocks the other chicken and counts toward re-enabling the stove.
 * SoveBTN is a two-press toggle on StoveCheck: the first press lights the stove and makes both
 * chickens draggable, and the second turns it off, hides the pan items and fades back to the
 * previous panel. W8 holds the timed hint and unlock steps, picked by an int case.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ColliderForPanScript : MonoBehaviour
{
    public GameObject MAIN_PEnal,chiken1,chiken2,Stove,FriedPlate,FADE,this_Panel,PREVIOUS_pANEL;
    public GameObject[] panthiings,HAND;
    /// <summary>
    /// Counts spoon drops from 1, so it reaches 3 after two spoons; only that exact value
    /// re-enables the stove.
    /// </summary>
    int c = 1;
    bool StoveCheck = true;


    private void Awake()
    {
        FriedPlate.SetActive(false);
        HAND[0].SetActive(true);
        HAND[0].GetComponent<Animation>().Play("OilDropAnimation");
        FADE.SetActive(false);

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        HAND[0].SetActive (false);
        // Any collider entering loses its DragingScript here, whatever its tag, so a dropped item
        // cannot be dragged out again.
        Destroy(col.GetComponent<DragingScript>());
        if (col.tag =="OIL")
        {
         
            GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
            MAIN_PEnal.GetComponent<Animation>().Play("OILdropAnimation");
           
            StartCoroutine(W8(1));
          
        }
        if (col.tag == "Chick1" || col.tag == "Chick2")
        {
           
            GameObject.Find("SoundManager").GetComponent<SoundManager>().SODA_coillider();
            // Locks the other chicken until the matching spoon is dropped, so chicken 1 and spoon
            // 1 come before chicken 2; exceptions such as a missing DragingScript are swallowed.
            try
            {
                switch (col.tag)
                {
                    case "Chick1":
                        MAIN_PEnal.GetComponent<Animation>().Play("Chick1Animation");
                        chiken2.GetComponent<DragingScript>().enabled = false;
                            break;
                        case "Chick2":
                        MAIN_PEnal.GetComponent<Animation>().Play("Chick2Animation");
                        chiken1.GetComponent<DragingScript>().enabled = false;
                        break;
                }
            }
            catch (Exception) { }
          

            StartCoroutine(W8(5));
        }
        if (col.tag == "Chamcha1" || col.tag == "Chamcha2")
        {
          
            // Removing the spoon's collider keeps the same spoon from entering the trigger again
            // and counting twice.
            Destroy(col.GetComponent<CircleCollider2D>());

            GameObject.Find("SoundManager").GetComponent<SoundManager>().chamcha_COl();
            switch (col.tag)
            {
                case "Chamcha1":
                    MAIN_PEnal.GetComponent<Animation>().Play("Spoon1Animation");
                    StartCoroutine(W8(2));
                    c = c + 1;
                    break;
                case "Chamcha2":
                    MAIN_PEnal.GetComponent<Animation>().Play("Spoon2Animation");
                    StartCoroutine(W8(3));
                    c = c + 1;
                    break;
                
            }
            // Example: c starts at 1, spoon 1 makes it 2 and spoon 2 makes it 3, which enables the
            // stove button for its second press and shows the hint after 2.15 s.
            if (c == 3)
            {

               
                Stove.transform.GetChild(0).GetComponent<Button>().interactable = true;
                StartCoroutine(W8(6));



            }
        } 
    }

    /// <summary>
    /// Each case waits and then acts; case 4 has no wait, so it runs in full inside the
    /// StartCoroutine call.
    /// </summary>
    IEnumerator W8(int a)
    {
        switch (a)
        {
            case 1:
                yield return new WaitForSeconds(5f);
                // Enables the stove for its first press five seconds after the oil lands.
                Stove.transform.GetChild(0).GetComponent<Button>().interactable = true;
               
                HAND[1].GetComponent<Animation>().Play("panAnimation");
                yield return new WaitForSeconds(0.2f);
                HAND[2].SetActive(true);
                HAND[2].GetComponent<Animation>().Play("StoveBTNAnimation");

                break;
            case 2:
                yield return new WaitForSeconds(2f);
                try
                {
                    chiken2.GetComponent<DragingScript>().enabled = true;
                }
                catch (Exception) { }
                break;
            case 3:
                yield return new WaitForSeconds(2f);
                try
                {
                    chiken1.GetComponent<DragingScript>().enabled = true;
                }
                catch (Exception) { }
                break; 
            case 4:
                HAND[0].SetActive(true);
                HAND[0].GetComponent<Animation>().Play("ChiknFryAnimation");
                break;

            case 5:
                yield return new WaitForSeconds(2.1f);
                HAND[0].SetActive(true);
                HAND[0].GetComponent<Animation>().Play("ChamchaAnimation");
                break;
            case 6:
                yield return new WaitForSeconds(2.15f);
                HAND[2].SetActive(true);
                HAND[2].GetComponent<Animation>().Play("StoveBTNAnimation");

                break;


        }
    }

   public void SoveBTN()
    {
        HAND[2].SetActive(false);
        // The first press takes this branch; the button then stays disabled until both spoons have
        // been dropped.
        if (StoveCheck)
        {
          
            GameObject.Find("SoundManager").GetComponent<SoundManager>().fire();
            //Animation_of_Stoves
            GetComponent<Animation>().Play("fireAnimation");
            //Animation_of_Stoves End
            StoveCheck = false;
            Stove.transform.GetChild(0).GetComponent<Button>().interactable = false;
            Stove.transform.GetChild(1).GetComponent<Image>().enabled = false;
            Stove.transform.GetChild(2).GetComponent<Image>().enabled = true;
            // Adding DragingScript lets the chickens be dragged onto the pan only after the stove
            // is lit.
            chiken1.AddComponent<DragingScript>();
            chiken2.AddComponent<DragingScript>();
            StartCoroutine(W8(4));


        }
        else if (!StoveCheck)
        {

            //Animation_of_Stoves
            GetComponent<Animation>().Stop("fireAnimation");
            //Animation_of_Stoves End
            Stove.transform.GetChild(0).GetComponent<Button>().interactable = false;
            Stove.transform.GetChild(1).GetComponent<Image>().enabled = true;
            Stove.transform.GetChild(2).GetComponent<Image>().enabled = false;
            // Hides every pan item before the fade so none shows when the previous panel returns.
            foreach (var item in panthiings)
            {
                item.SetActive(false);
            }
            StartCoroutine(W8Garnish());



        }
    }
    /// <summary>
    /// Fades in after 1 s, swaps to the previous panel at 1.5 s and clears the fade at 2 s.
    /// </summary>
    IEnumerator W8Garnish()
    {
       
        yield return new WaitForSeconds(1f);
        FADE.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        PREVIOUS_pANEL.SetActive(true);
        this_Panel.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        FADE.SetActive(false);
    }
}
