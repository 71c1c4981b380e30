/*
 * Stores a button's active and inactive sprites; it has no behaviour of its own.
 */
using UnityEngine;

public class ButtonElement : MonoBehaviour {

    public Sprite ActiveButton;
    public Sprite NonActiveButton;
}
