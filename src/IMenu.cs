using UnityEngine;

/// <summary>
/// Base of the game's menus: Show and Hide turn the menu's Panel on and off.
/// </summary>
public abstract class IMenu : MonoBehaviour
{
    public const float TWEEN_SCALE_TIME = 0.25f;

    public GameObject Panel;

    public abstract void OnBackButtonPressed();

    public virtual void Show()
    {
        Panel.SetActive(true);
    }

    public virtual void Hide()
    {
        Panel.SetActive(false);
    }
}
