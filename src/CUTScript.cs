/*
 * Runs the bun-cutting step: on start it shows a hand hint and the bun that matches the shape
 * chosen in MainGameManagerScript. When a collider leaves this trigger, it plays the knife sound,
 * swaps the whole bun for its cut version and fades into the frying panel. Both switches key on
 * the same bunShape value, so a shape outside 0 and 1 leaves every bun hidden.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CUTScript : MonoBehaviour
{
    int bunShape;
    public GameObject BUN1, BUN2, BUNHALF1, BUNHALF2, buncut1, buncut2,cutMAIN,FRYMAIN, FADE,FriedPlate;
    public GameObject[] HAND;
    private void Start()
    {
        FADE.SetActive(false);
        FriedPlate.SetActive(false);
        HAND[0].SetActive(true);
        HAND[0].GetComponent<Animation>().Play("CUTAnimation");
        // bunShape mirrors MainGameManagerScript.b, 0 or 1 for the two bun shapes; other values
        // show no bun.
        bunShape = GameObject.Find("MainGameManager").GetComponent<MainGameManagerScript>().b;

     
        switch (bunShape)
        {
            case 0:
                BUN1.SetActive(true);
                BUNHALF1.SetActive(true);
                break;
            case 1:
                BUN2.SetActive(true);
                BUNHALF2.SetActive(true);
                break;
         
        }
    }
   
    /// <summary>
    /// Runs on every exit from this trigger, so each exit starts another W8 timer.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().knife_FUN();
        HAND[0].SetActive(false);
        HAND[1].GetComponent<Animation>().Play("BowlMAINAnimation");
          

             switch (bunShape)
             {
                 case 0:
                    BUN1.SetActive(false);
                    BUNHALF1.SetActive(false);
                    buncut1.SetActive(true);
                    break;
                 case 1:
                     BUN2.SetActive(false);
                     BUNHALF2.SetActive(false);
                     buncut2.SetActive(true);
                        break;
             }
            StartCoroutine(W8());
    }
      /// <summary>
      /// Fades in at 2.5 s, then at 3 s shows the frying panel and hides this one.
      /// </summary>
      IEnumerator W8()
      {
        yield return new WaitForSeconds(2.5f);
        FADE.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        FRYMAIN.SetActive(true);
        cutMAIN.SetActive(false);
     	
    }
}
