/*
 * Interactable that maps its serialized PageType to one BookController navigation call;
 * ChangePageTo runs that call on the controller found in the scene at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangePage : InteractableObject_Base {
    public enum PageType { NextPage, PrevPage, Page, Home, Help, Ads, AboutUs, Content, Cover, GoBack }
    [SerializeField] private PageType pageType;
    /// <summary>
    /// Read only for PageType.Page; pageNumber lets other code set it.
    /// </summary>
    [SerializeField] private int PageNumber;

    private BookController BookController;

    public int pageNumber {
        get { return this.PageNumber; }
        set { this.PageNumber = value; }
    }

    void Start() {
        // ChangePageTo needs a BookController to have been found here.
        this.BookController = FindObjectOfType<BookController>();
    }

    public void ChangePageTo() {
        switch(this.pageType) {
            case PageType.NextPage:
                this.BookController.NextPage();
                break;
            case PageType.PrevPage:
                this.BookController.PrevPage();
                break;
            case PageType.Page:
                // GoToPage ignores numbers past the furthest page read, so this does nothing until
                // that page has been reached.
                this.BookController.GoToPage(this.PageNumber);
                break;
            case PageType.Home:
                this.BookController.Home();
                break;
            case PageType.Help:
                this.BookController.Help();
                break;
            case PageType.Ads:
                this.BookController.Ads();
                break;
            case PageType.AboutUs:
                this.BookController.AboutUs();
                break;  
            case PageType.Content:
                this.BookController.Content();
                break;
            case PageType.Cover:
                this.BookController.Cover();
                break;
            case PageType.GoBack:
                this.BookController.GoBack();
                break;
        }
    }
}
