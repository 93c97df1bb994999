/*
 * Wraps a UI Slider so health and mana bars can set their maximum and current value.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    //declare variables
    public Slider slider;

    //define variables
    public void SetMaxHealth(float maxHealth)
    {
        slider.maxValue = maxHealth;
    }

    public void SetHealth(float health)
    {
        slider.value = health;
    }
}
