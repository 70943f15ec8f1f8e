using UnityEngine;
using UnityEngine.UI;
public class PlayerHealth : MonoBehaviour
{
    public float dmgAmt = 10;
    public float hitPoints = 1000;
    public bool dead = false;
    public Image healthBar;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The failure flag is set again on every frame while dead.
        if (dead)
        {
            General.isMissionFailed = true;
        }
    }

    public void ApplyDamage(float damage)
    {
        // A hit that would reach zero or below sets hitPoints and the bar to 0.
        if (hitPoints - damage > 0)
        {
            hitPoints -= damage;

            // Assumes a maximum of 1000: 750 hit points gives a fill of 0.75.
            healthBar.fillAmount = hitPoints / 1000;
        }
        else
        {
            hitPoints = 0;
            healthBar.fillAmount = 0;
        }

        if (hitPoints <= 0 && !dead)
        {
            Die();
        }
    }

    public void Die()
    {
        dead = true;
    }
}
