using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Move scrollbar from buttons
/// </summary>
public class MoveScrollBar : MonoBehaviour
{
    public Scrollbar Target;
    public Button TheOtherButton;
    public float Step = 0.1f;
   /// <summary>
   /// action for increment
   /// </summary>
    public void Increment()
    {
        // Keeps the value in 0..1. For example, 0.95 + 0.1 clamps to 1 and disables this button,
        // while the other button is re-enabled.
        Target.value = Mathf.Clamp(Target.value + Step, 0.0f, 1.0f);
        GetComponent<Button>().interactable = !(Target.value == 1);
        TheOtherButton.interactable = true;
    }

    ///<summary>
    /// action for decrement
    ///</summary>
    public void Decrement()
    {
        Target.value = Mathf.Clamp(Target.value - Step, 0.0f, 1.0f);
        GetComponent<Button>().interactable = !(Target.value == 0);
        TheOtherButton.interactable = true;
    }
}
