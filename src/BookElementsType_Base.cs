/*
 * Gives every book element a category, chosen in the Inspector, that can be read or changed
 * through the elementType property.
 */
using UnityEngine;

public class BookElementsType_Base : MonoBehaviour
{
    public enum Type
    {
        Cover,
        Page,
        Help,
        AboutUs,
        Ads,
        Content,
        Settings
    }

    [SerializeField]
    Type ElementType;
    public Type elementType
    {
        get { return ElementType; }
        set { ElementType = value; }
    }
}
