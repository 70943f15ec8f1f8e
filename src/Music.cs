/*
 * Keeps one music object alive across scene loads and removes it when a gameplay scene is reached.
 * Awake marks it to survive loads. Update then destroys it in any frame where the loaded scene
 * index is between 3 and 25. It keeps playing in scenes 0 to 2 and in any index above 25.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    // Use this for initialization
    private void Awake()
    {
        // Without this the object would be destroyed on the next LoadLevel, before Update could
        // check the new scene.
        DontDestroyOnLoad(transform.gameObject);
    }
    /// <summary>
    /// The scene index is polled every frame rather than on a load event. The object lasts until
    /// the first Update after the load. For example, RccGeneral.NextButton loads scene 2 and the
    /// object stays; once scene 3 becomes the loaded level, it is destroyed.
    /// </summary>
    void Update()
    {
        // The checks are separate ifs, but loadedLevel has a single value, so at most one of them
        // matches in a frame. Changing the kept range means adding or removing cases here.
        if (Application.loadedLevel == 3)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 4)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 5)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 6)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 7)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 8)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 9)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 10)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 11)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 12)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 13)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 14)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 15)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 16)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 17)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 18)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 19)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 20)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 21)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 22)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 23)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 24)
        {
            Destroy(transform.gameObject);
        }
        if (Application.loadedLevel == 25)
        {
            Destroy(transform.gameObject);
        }
    }
}
