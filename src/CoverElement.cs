/*
 * Finds the cover's dropdown the first time it is needed and asks the dropdown's
 * LocalizationController to fill it with language options.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoverElement : BookElementsType_Base
{
    [SerializeField]
    private Dropdown DropDownList;

    public void CheckForDropDownList()
    {
        if(!DropDownList)
        {
            DropDownList = GetComponentInChildren<Dropdown>();
            DropDownList.GetComponent<LocalizationController>().GetLocalization();
        }
    }
}
