/*
 * Editor context-menu action that adds ChangeIndex to the sorting order of every SpriteRenderer on
 * this object and its active children, then zeroes ChangeIndex so applying again changes nothing.
 */
using UnityEngine;

public class ChangeOrderInLayer : MonoBehaviour {

    [SerializeField] private int ChangeIndex;
    private Transform[] Childrens;

    [ContextMenu("Apply Changes!")]
    public void ChangeOrder() {
        Childrens = GetComponentsInChildren<Transform>();
        foreach (Transform childrenObj in Childrens) {
            if (childrenObj.GetComponent<SpriteRenderer>()) {
                SpriteRenderer spriteRenderer = childrenObj.GetComponent<SpriteRenderer>();
                spriteRenderer.sortingOrder = spriteRenderer.sortingOrder + ChangeIndex;
            }
        }
        ChangeIndex = 0;
    }
}
