// Stand-in for 2D Toolkit's button: raises OnClick when the player taps it.
public class tk2dUIItem : UnityEngine.MonoBehaviour
{
    public event System.Action OnClick;
    public void Tap() => OnClick?.Invoke();
}
