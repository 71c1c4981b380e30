/*
 * Marks a page and stores its number. When SetPage assigns the number, it is also written into the
 * optional Text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageElement : BookElementsType_Base
{
    [SerializeField]
    private int PageNumber;
    [SerializeField]
    private Text text;
    void Start ()
    {
        
	}
	public void SetPage(int PageNm)
    {
        PageNumber = PageNm;
        if (text)
            text.text = PageNumber.ToString();
    }
    public int GetPage()
    {
        return PageNumber;
    }
}
