/*
 * Marks a book element that adds nothing to the base element type.
 */
using UnityEngine;

public class SettingsElement : BookElementsType_Base
{
    
}
