/*
 * Steps through tutorial hint panels. Start shows only the mouse-look hint. Update re-evaluates
 * every step each frame in a fixed order, so a later check can undo an earlier one within the same
 * frame: after the timer the arrow hint turns on, zooming replaces it with the scroll hint, a
 * scrollbar value of 0.1 or more swaps that for the aim hint, and holding Fire swaps aim for fire
 * until release.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tutorial : MonoBehaviour
{
    public GameObject MouseLookPanel;

    public GameObject ArrowPanelScope;
    public GameObject ScrollPanel;
    public GameObject ScrollingBar;
    public GameObject AimPanel;
    public GameObject FirePanel;

    public GameObject ArrowScopeText;
    public GameObject ScrollPanelText;
    public GameObject AimPanelText;
    public GameObject FirePanelText;

    public GameObject RT_GunScript;

    public float MouseLookTimer = 5;
    // Use this for initialization
    void Start()
    {
        MouseLookPanel.SetActive(true);
        ArrowPanelScope.SetActive(false);
        ScrollPanel.SetActive(false);
        AimPanel.SetActive(false);
        FirePanel.SetActive(false);

        ArrowScopeText.SetActive(false);
        ScrollPanelText.SetActive(false);
        AimPanelText.SetActive(false);
        FirePanelText.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The timer is never clamped. After 5 seconds this block runs every frame and keeps
        // turning the arrow hint back on.
        MouseLookTimer -= Time.deltaTime;
        if (MouseLookTimer <= 0)
        {
            MouseLookPanel.SetActive(false);
            ArrowPanelScope.SetActive(true);
            ArrowScopeText.SetActive(true);
        }
        // Runs after the timer block. While Zooming is true, the arrow hint turned on above is
        // turned off again in the same frame.
        if (RT_GunScript.GetComponent<Gun>().Zooming)
        {
            ScrollPanel.SetActive(true);
            ScrollPanelText.SetActive(true);
            ArrowPanelScope.SetActive(false);
            ArrowScopeText.SetActive(false);

            // While zoomed with the bar at 0.1 or more, the scroll hint is enabled and then
            // disabled each frame, so it ends hidden and the aim hint shows.
            if (ScrollingBar.GetComponent<Scrollbar>().value >= 0.1)
            {
                ScrollPanel.SetActive(false);
                ScrollPanelText.SetActive(false);
                AimPanel.SetActive(true);
                AimPanelText.SetActive(true);

            }
        }
        if (TouchControlsKit.InputManager.GetButton("Fire"))
        {
            FirePanel.SetActive(true);
            FirePanelText.SetActive(true);
            AimPanel.SetActive(false);
            AimPanelText.SetActive(false);


        }
        // GetButtonUp is true only on the release frame, which brings back the aim hint that
        // holding Fire hid.
        if (TouchControlsKit.InputManager.GetButtonUp("Fire"))
        {

            AimPanel.SetActive(true);
            AimPanelText.SetActive(true);
            FirePanel.SetActive(false);
            FirePanelText.SetActive(false);
        }
    }
}
