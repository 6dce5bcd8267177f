/*
 * Drives the main menu: on start it raises music volume and shows the cross-promotion icon and
 * banner ad, and its button handlers call ad, sound and popup managers found by scene object name.
 * Play runs an animation, waits, then lowers music and hides the banner and icon before loading
 * scene index 1. Escape opens the quit popup and shows an interstitial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    public GameObject PLAY;

    
    void Start()
    {
        // GameObject.Find searches by name on each call, so these named manager objects must be
        // present or GetComponent is called on null.
        GameObject.Find("MusicManager").GetComponent<AudioSource>().volume = 1f;

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();

        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showBannerAd();
    }

    public void PLay_BTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
        StartCoroutine(W8());
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().displayApplicationQuitPopup();
            GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
        }
    }

    IEnumerator W8()
    {
        PLAY.GetComponent<Animation>().Play("paly Animation");
        // The 1.2-second wait lets the button animation play before cleanup and the scene change.
        yield return new WaitForSeconds(1.2f);
        GameObject.Find("MusicManager").GetComponent<AudioSource>().volume = 0.2f;
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().hideBannerAd();
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().hideCPIcon();
        SceneManager.LoadScene(1);
    }

    public void MORE()
    {
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showMoreApps();
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
    }

    public void Privacy_Policy()
    {
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().ShowPrivacyPolicy();
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
    }

    public void Rate()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showRateUs();
    }
}
