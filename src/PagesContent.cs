/*
 * Drives a scroll list of page buttons. CreateContent rebuilds the list with one button per
 * PageElement in the scene, each cloned from the first existing child, and resizes the content so
 * each row keeps its height. OnEnable colours the buttons up to the highest read page, stored as
 * LastMaxPage, as active and the rest as inactive. MoveContent scrolls by whole button heights.
 */
using UnityEngine;
using UnityEngine.UI;

public class PagesContent : MonoBehaviour
{

    [SerializeField]
    private Color ActiveButtonTextColor;
    [SerializeField]
    private Color NonActiveButtonTextColor;

    
    int pages;
    int MaxReadPageNumber;
    ScrollRect scroll;
    GameObject content;
    
    void Awake()
    {
        // Cached once for OnEnable. CreateContent reads the content again itself.
        content = GetComponent<ScrollRect>().content.gameObject;
    }
    public void OnEnable()
    {
        MaxReadPageNumber = PlayerPrefs.GetInt("LastMaxPage");
        // The first page always counts as read, even when nothing has been saved.
        if (MaxReadPageNumber < 1)
            MaxReadPageNumber = 1;
        int pageNumber = 1;
        // Buttons are matched to pages by child order, so the first child is page 1. Each button
        // needs an Image, a ButtonElement and a Text child.
        foreach (Transform button in content.transform)
        {
            if (pageNumber <= MaxReadPageNumber)
            {
                button.GetComponent<Image>().sprite = button.GetComponent<ButtonElement>().ActiveButton;
                button.GetComponentInChildren<Text>().color = ActiveButtonTextColor;
            }
            else
            {
                button.GetComponent<Image>().sprite = button.GetComponent<ButtonElement>().NonActiveButton;
                button.GetComponentInChildren<Text>().color = NonActiveButtonTextColor;
            }
            pageNumber++;
        }
    }

    public void CreateContent()
    {
        pages = FindObjectsOfType<PageElement>().Length;
        MaxReadPageNumber = PlayerPrefs.GetInt("LastMaxPage");
        GameObject content = GetComponent<ScrollRect>().content.gameObject;
        var item1 = content.transform.GetChild(0).gameObject;
        // A detached copy of the first button serves as the template, because every child is
        // destroyed next.
        var TempObj = Instantiate(item1, item1.transform.position, item1.transform.rotation);
        RectTransform rectTransformParent = content.GetComponent<RectTransform>();
        float heigth = rectTransformParent.sizeDelta.y;
        float width = rectTransformParent.sizeDelta.x;
        // Row height is the content height divided by the old child count. For example, 600 over 5
        // buttons gives 120, so the rebuilt list keeps that spacing.
        heigth /= content.transform.childCount;
        // DestroyImmediate removes children while they are being enumerated, which can skip some,
        // so the loop repeats until none remain.
        while (content.transform.childCount > 0)
        {
            foreach (Transform tranform in content.transform)
            {
                DestroyImmediate(tranform.gameObject);
            }
        }

            for (int i = 1; i <= pages; i++)
        {
            GameObject button = Instantiate(TempObj);
            button.GetComponent<ChangePage>().pageNumber = i;
            button.transform.SetParent(content.transform);
            button.GetComponent<RectTransform>().localScale = Vector3.one;
            Vector3 position = button.transform.position;
            // Zeroing z keeps the new button in the canvas plane.
            position.z = 0;
            button.transform.position = position;
            button.name = "Button_Page_ " + i;
            button.GetComponentInChildren<Text>().text = i.ToString();
        }
        DestroyImmediate(TempObj);
        // Content height becomes row height times the new child count. For example, 120 times 12
        // pages gives 1440.
        rectTransformParent.sizeDelta = new Vector2(width, heigth * content.transform.childCount);
    }

    public void MoveContent(float mult)
    {
        if (scroll == null)
            scroll = GetComponent<ScrollRect>();
        // Scrolls by the first button's height times mult. For example, mult 1 with 120-high
        // buttons moves the content up 120 units, and a negative mult moves it back.
        float heigth = scroll.content.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.y;
        Vector3 val = scroll.content.anchoredPosition;
        val.y += heigth * mult;
        val.z = 0;
        scroll.content.anchoredPosition = val;
    }
}
