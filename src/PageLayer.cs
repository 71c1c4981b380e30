/*
 * Tags an object with the page layer it belongs to, chosen from a fixed set.
 */
using UnityEngine;

public class PageLayer : MonoBehaviour
{
    public enum LayerType
    {
        StaticBackground,
        Background,
        Animations,
        ActiveElements,
        FREE
    }

    public LayerType Layer;

}
