// Stand-in for the cross-promotion service, which is not rebuilt: it only says what it was asked to
// show, and keeps the last request in asked.
using UnityEngine;

public class CrossPromotion : MonoBehaviour
{
    public string asked;

    void Ask(string request)
    {
        asked = request;
        Debug.Log("CrossPromotion: " + request);
    }

    public void showCPIcon() { Ask("showCPIcon"); }
    public void hideCPIcon() { Ask("hideCPIcon"); }
}
