/*
 * Runs page navigation for the book scene by showing or hiding each BookElementsType_Base through
 * its children, rebuilding emptied page objects from Resources and emptying the page being left.
 * The current page, its type label and the furthest page reached persist in PlayerPrefs under
 * "Page", "Type" and "LastMaxPage", and ChangePlayerPrefs keeps the fields in step and passes the
 * type to SoundController. A particle object also follows the mouse while the left button is held.
 */
using UnityEngine;

public class BookController : MonoBehaviour {

    [Header("Enable after Prepare For Build!!!")]
    public bool EnableUnloadingPages;
    public int CurrentPageInt;
    private string CurrentPageString;
    private int MaxReadPageNumber;
    [Header("Particle")]
    [SerializeField] private GameObject m_ParticleObject;
    private GameObject particle;
    private ParticleSystem m_ParticleSystem;
    private float EmitRate;
    private GameObject ExitPanel;
    private int PagesCount;

    void Start() {
        // This overrides whatever the inspector set.
        EnableUnloadingPages = true;
        if (m_ParticleObject != null) {
            FollowMouseParticle();
            m_ParticleSystem = particle.GetComponent<ParticleSystem>();
            EmitRate = m_ParticleSystem.emission.rate.constantMax;
        }
        CheckOnStart();
        ExitPanel = GameObject.Find("Cover/Parent/Exit/Panel");
    }

    void Update() {
        if (Input.GetKey(KeyCode.Mouse0))
            FollowMouseParticle();
    }

    private void CheckOnStart() {
        // The number of PageElement objects is taken as the last page number for NextPage.
        this.PagesCount = FindObjectsOfType<PageElement>().Length;
        SoundController.CheckForMusic();
        this.CurrentPageInt = PlayerPrefs.GetInt("Page");
        this.MaxReadPageNumber = PlayerPrefs.GetInt("LastMaxPage");
        // A missing "LastMaxPage" key reads as 0, so a first run starts with page 1 unlocked.
        if(MaxReadPageNumber == 0) {
            this.MaxReadPageNumber = 1;
            PlayerPrefs.SetInt("LastMaxPage", MaxReadPageNumber);
        }
        if (this.MaxReadPageNumber < this.CurrentPageInt)
            this.MaxReadPageNumber = this.CurrentPageInt;
        this.CurrentPageString = PlayerPrefs.GetString("Type");
        // Home stores page 0 with type "Cover", so the page read above is replaced after it has
        // raised MaxReadPageNumber.
        Home();
    }

    public void GoToPage(int number) {
        // Only pages up to the furthest reached open; with MaxReadPageNumber 3, GoToPage(5) does
        // nothing.
        if (number <= MaxReadPageNumber) {
            this.TurnOffElements(BookElementsType_Base.Type.Page, number);
            this.ChangePlayerPrefs(number, string.Empty);
        }
    }

    public void NextPage() {
        TurnOffElements(BookElementsType_Base.Type.Page, CurrentPageInt + 1);
        // Past the last page, AboutUs is shown, which falls back to the cover when no AboutUs
        // element exists.
        if (this.CurrentPageInt + 1 > PagesCount)
            AboutUs();
        else
            ChangePlayerPrefs(this.CurrentPageInt + 1, string.Empty);
    }

    public void PrevPage() {
        TurnOffElements(BookElementsType_Base.Type.Page, CurrentPageInt - 1);
        this.ChangePlayerPrefs(this.CurrentPageInt - 1, string.Empty);
        // Going back from page 1 stores page 0 and then opens the contents, or page 1 again when
        // no Content element exists.
        if (this.CurrentPageInt < 1)
            Content();
    }

    public void AboutUs() {
        if (TurnOffElements(BookElementsType_Base.Type.AboutUs))
            this.ChangePlayerPrefs(0, "AboutUs");
        else 
            Cover();
    }

    public void Ads() {
        if (TurnOffElements(BookElementsType_Base.Type.Ads)) 
            this.ChangePlayerPrefs(0, "Ads");
        else 
            TurnOffElements(BookElementsType_Base.Type.Cover);
    } 

    public void Content() {
        if (TurnOffElements(BookElementsType_Base.Type.Content)) 
            this.ChangePlayerPrefs(0, "Content");
        else 
            GoToPage(1);
    }

    public void Cover() {
        this.ChangePlayerPrefs(0, "Cover");
        TurnOffElements(BookElementsType_Base.Type.Cover);
    }

    public void Help() {
        TurnOffElements(BookElementsType_Base.Type.Help);
    }

    public void Home() {
        TurnOffElements(BookElementsType_Base.Type.Cover);
        this.ChangePlayerPrefs(0, "Cover");
    }

    public void GoBack() {
        // "Page" is zeroed first so TurnOffElements does not empty the page it is about to show;
        // the same page number is then stored again.
        if (this.CurrentPageInt != 0) {
            PlayerPrefs.SetInt("Page", 0);
            this.TurnOffElements(BookElementsType_Base.Type.Page, this.CurrentPageInt);
            ChangePlayerPrefs(CurrentPageInt, string.Empty);
        } else if (this.CurrentPageString == "Content")
            TurnOffElements(BookElementsType_Base.Type.Content); 
        else
            Cover();
    }

    /// <summary>
    /// The page is written and read back into CurrentPageInt, and the furthest page only ever
    /// rises. Passing string.Empty rather than null clears the stored "Type".
    /// </summary>
    private void ChangePlayerPrefs(int PageNm, string PageType = null) {
        PlayerPrefs.SetInt("Page", PageNm);
        this.CurrentPageInt = PlayerPrefs.GetInt("Page");
        
        if (this.MaxReadPageNumber < this.CurrentPageInt) {
            this.MaxReadPageNumber = this.CurrentPageInt;
            PlayerPrefs.SetInt("LastMaxPage", MaxReadPageNumber);
        }
        if (PageType != null) {
            PlayerPrefs.SetString("Type", PageType);
            this.CurrentPageString = PlayerPrefs.GetString("Type");
        }

        SoundController.CheckForCoverMusic(PageType);
    }

    /// <summary>
    /// Settings elements are never changed. When Type is Page, every page item takes the page
    /// branch, so pages other than the requested and stored ones are neither shown nor hidden; for
    /// any other Type, pages reach the last branch and are hidden. The result is true when a
    /// non-page element matched or the requested page already had children.
    /// </summary>
    private bool TurnOffElements(BookElementsType_Base.Type Type, int pageNumber = -1) {
        BookElementsType_Base[] items = FindObjectsOfType<BookElementsType_Base>();
        bool HasChildrens = false;

        foreach (BookElementsType_Base item in items) {

            if (item.elementType == Type && Type != BookElementsType_Base.Type.Page && item.elementType != BookElementsType_Base.Type.Settings) {
                this.TurnChilds(item.gameObject, true);
                HasChildrens = true;
            } 
            
            else if (item.elementType == Type && Type == BookElementsType_Base.Type.Page) {
                PageElement page = item.GetComponent<PageElement>();
                int currentPage = PlayerPrefs.GetInt("Page");

                // pageNumber defaults to -1, so calls without a number show no page.
                if (pageNumber > 0 && page.GetPage() == pageNumber) {
                    if (item.transform.childCount > 0) {
                        this.TurnChilds(item.gameObject, true);
                        HasChildrens = true;
                    } else {
                        print("Сработало, выгрузка префаба");
                        GameObject clone = Instantiate(Resources.Load("Book/" + item.name, typeof(GameObject))) as GameObject;
                        clone.name = item.gameObject.name;
                        Destroy(item.gameObject);
                        this.TurnChilds(clone, true);
                        Canvas[] canvases = clone.GetComponentsInChildren<Canvas>();
                        foreach (Canvas canvas in canvases) {
                            canvas.worldCamera = Camera.main;
                        }
                    }
                }

                if (this.EnableUnloadingPages) {
                    print(currentPage);
                    // Callers run this before ChangePlayerPrefs, so the stored page here is the
                    // one being left, and its children are destroyed.
                    if (currentPage > 0 && page.GetPage() == currentPage) {
                        foreach (Transform childPage in item.transform) {
                            Destroy(childPage.gameObject);
                        }
                    }
                }
            } 
            else if (item.elementType != BookElementsType_Base.Type.Settings)
                this.TurnChilds(item.gameObject, false);
        }
        return HasChildrens;
    }

    private void TurnChilds(GameObject obj, bool isActive) {
        if (isActive) {
            for (int i = 0; i < obj.transform.childCount; i++) {
                obj.transform.GetChild(i).gameObject.SetActive(true);
            }
        } else {
            for (int i = 0; i < obj.transform.childCount; i++) {
                obj.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each call while the mouse is held puts the particle object 2 units along the camera ray
    /// through the cursor and emits EmitRate particles; the first call only creates it.
    /// </summary>
    private void FollowMouseParticle()
    {
        if (m_ParticleObject != null)
        {
            //Если объект не пустой - значит установлен на сцену.
            if (particle != null)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                particle.transform.position = ray.GetPoint(2f);
                m_ParticleSystem.Emit((int)EmitRate);
            }
            //Иначе мы создаем объект.
            else
            {
                particle = Instantiate(m_ParticleObject, Vector3.zero, Quaternion.identity);
            }
        }
    }
}
