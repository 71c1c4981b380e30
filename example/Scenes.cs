/*
 * Builds the two scenes in code. Make creates named objects at world positions under an optional
 * parent. Add attaches a component and fills its fields by name through Engine.Set, and small
 * helpers such as Sprite, Thing, Text, Button and Element stack on these two. Splash fills scene
 * 0. Book fills scene 1 with the controller object, the cover and its language controls, the
 * contents, three pages, the about, help and ads screens and the settings menu, then wires buttons
 * through onClick listeners. Book ends with the build step, which numbers the pages, fills the
 * contents and registers a copy of each page as a prefab under "Book/<name>". Objects that start
 * hidden are switched off last, after everything that refers to them is wired.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The editor's part: the splash and the book laid out and wired as their author would in the editor, with
/// blank named placeholders for the art and the sounds. Positions are in world units; "tap X Y" reaches (X, Y).
/// </summary>
public static class Scenes {
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0) {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform);
        // The position is set after parenting, so x and y are world coordinates and not offsets
        // from the parent; with no parent the object is a root.
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Adds a component and sets its fields by name, as the inspector does.
    /// </summary>
    static T Add<T>(GameObject go, params object[] fields) where T : Component {
        T c = go.AddComponent<T>();
        // Fields come in name, value pairs: Add<Volume>(bell, "m_Volume", 0.5f) sets m_Volume to
        // 0.5. Names must match the component's field names exactly, odd spellings included.
        for (int i = 0; i < fields.Length; i += 2)
            Engine.Set(c, (string)fields[i], fields[i + 1]);
        return c;
    }

    static Sprite Art(string name) {
        // Each call makes a new object, so two Art("Tick") sprites are distinct although named
        // alike.
        return new Sprite { name = name };
    }

    static AudioClip Clip(string name) {
        return new AudioClip { name = name };
    }

    static GameObject Sprite(string name, GameObject parent, float x, float y, int order = 0) {
        GameObject go = Make(name, parent, x, y);
        // order becomes the renderer's sortingOrder, 0 unless given.
        Add<SpriteRenderer>(go, "sprite", Art(name), "sortingOrder", order);
        return go;
    }

    /// <summary>
    /// A sprite with a collider, so that a tap or a drag reaches it.
    /// </summary>
    static GameObject Thing(string name, GameObject parent, float x, float y) {
        GameObject go = Sprite(name, parent, x, y);
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    static GameObject Text(string name, GameObject parent, string text) {
        GameObject go = Make(name, parent);
        Add<Text>(go, "text", text);
        return go;
    }

    static Button Button(string name, GameObject parent) {
        GameObject go = Make(name, parent);
        // A button's look is an Image whose sprite is named after the button, so show prints
        // "image <name>".
        Add<Image>(go, "sprite", Art(name));
        return go.AddComponent<Button>();
    }

    static T Element<T>(string name, BookElementsType_Base.Type type) where T : BookElementsType_Base {
        // Each screen of the book is a root object whose element component carries its Type.
        T element = Make(name).AddComponent<T>();
        element.elementType = type;
        return element;
    }

    /// <summary>
    /// Scene 0: a camera and Preload with two slides.
    /// </summary>
    public static void Splash() {
        // The camera sits at z -10, in front of the scene objects, which all lie at z 0.
        Make("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        GameObject preload = Make("Preload");
        preload.AddComponent<PreloadElement>();
        // Both slides are children of Preload, and the Preloader field gets them in this order.
        GameObject[] slides = { Make("Slide1", preload), Make("Slide2", preload) };
        foreach (GameObject slide in slides)
            Add<Image>(slide, "sprite", Art(slide.name));
        Add<Preload>(preload, "Preloader", slides);
    }

    /// <summary>
    /// Scene 1: the book, then the editor's "Prepare For Build" step.
    /// </summary>
    public static void Book() {
        Camera camera = Make("Main Camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        Make("EventSystem").AddComponent<EventSystem>();
        // The particle object is made a prefab and its emission's constantMax set to 10 before
        // BookController receives it as m_ParticleObject.
        GameObject particle = Engine.Prefab(Make("Particle"));
        particle.AddComponent<ParticleSystem>().emission.rate.constantMax = 10;
        GameObject controller = Make("BookController");
        // One AudioSource serves as m_Music, with separate clips for the cover and for the game.
        AudioSource music = controller.AddComponent<AudioSource>();
        Add<SoundController>(controller, "m_Music", music, "m_CoverMusic", Clip("CoverMusic"), "m_GameMusic", Clip("GameMusic"));
        Add<BookController>(controller, "m_ParticleObject", particle);
        controller.AddComponent<RaycastController>();
        AudioClip click = Clip("Click");

        // The cover, with the language list, the language panel's button and the exit panel.
        CoverElement cover = Element<CoverElement>("Cover", BookElementsType_Base.Type.Cover);
        Text("Title", cover.gameObject, "Picture Book");
        // Each language has its own title and flag, marked with its code through
        // LocalizationLanguage; the plain "Title" carries no code.
        Add<LocalizationLanguage>(Text("TitleENG", cover.gameObject, "Picture Book"), "Language", "ENG");
        Add<LocalizationLanguage>(Text("TitleRUS", cover.gameObject, "Книжка с картинками"), "Language", "RUS");
        GameObject flagEng = Make("FlagENG", cover.gameObject);
        Add<Image>(flagEng, "sprite", Art("FlagENG"));
        Add<LocalizationLanguage>(flagEng, "Language", "ENG");
        GameObject flagRus = Make("FlagRUS", cover.gameObject);
        Add<Image>(flagRus, "sprite", Art("FlagRUS"));
        Add<LocalizationLanguage>(flagRus, "Language", "RUS");
        Text("LangLabel", cover.gameObject, "").AddComponent<TextLang>();
        Button langList = Button("LangList", cover.gameObject);
        // The LangList button also holds the Dropdown and the LocalizationController, and its
        // click calls the cover's CheckForDropDownList.
        langList.gameObject.AddComponent<Dropdown>();
        LocalizationController localization = langList.gameObject.AddComponent<LocalizationController>();
        langList.onClick.AddListener(cover.CheckForDropDownList);
        // The language panel is made at the root, outside the cover.
        GameObject langPanel = Make("LangPanel");
        Button language = Button("Language", cover.gameObject);
        ChangeLang changeLang = Add<ChangeLang>(language.gameObject, "LangPanel", langPanel);
        language.onClick.AddListener(changeLang.Lang);
        // The exit button sits two levels below the cover and has no Image, so show lists it only
        // as "button".
        GameObject exit = Make("Exit", Make("Parent", cover.gameObject));
        Button exitButton = exit.AddComponent<Button>();
        GameObject panel = Make("Panel", exit);
        exitButton.onClick.AddListener(() => panel.SetActive(true));
        Button yes = Button("Yes", panel);
        Button no = Button("No", panel);
        // CloseApp receives the panel and the No button; Yes calls Close, and No only hides the
        // panel again.
        CloseApp closeApp = Add<CloseApp>(yes.gameObject, "panel", panel, "No", no.gameObject);
        yes.onClick.AddListener(closeApp.Close);
        no.onClick.AddListener(() => panel.SetActive(false));
        panel.SetActive(false);

        // The language panel: a mark per language in the order of Resources/Localization.
        GameObject markEng = Make("MarkENG", langPanel);
        GameObject markRus = Make("MarkRUS", langPanel);
        Button english = Button("English", langPanel);
        Button russian = Button("Russian", langPanel);
        Button langNo = Button("LangNo", langPanel);
        Button langYes = Button("LangYes", langPanel);
        // The marks go to LangsOn as ENG then RUS.
        ChekChooseLang chooser = Add<ChekChooseLang>(langPanel, "LangsOn", new[] { markEng, markRus }, "EngChouse", english.gameObject, "RuChuose", russian.gameObject, "No", langNo.gameObject, "Yes", langYes.gameObject);
        langPanel.AddComponent<TurnOffPage>();
        Add<Image>(markEng, "sprite", Art("Tick"));
        Add<Image>(markRus, "sprite", Art("Tick"));
        // English and Russian only move the tick between the two marks.
        english.onClick.AddListener(() => { markEng.SetActive(true); markRus.SetActive(false); });
        russian.onClick.AddListener(() => { markRus.SetActive(true); markEng.SetActive(false); });
        langNo.onClick.AddListener(changeLang.Lang);
        // LangYes runs its listeners in the order added: chek, then SetLocalization, then Lang,
        // which also serves the LangNo and MenuLanguage buttons.
        langYes.onClick.AddListener(chooser.chek);
        langYes.onClick.AddListener(localization.SetLocalization);
        langYes.onClick.AddListener(changeLang.Lang);
        // The marks and the panel start hidden, after all their wiring is done.
        markEng.SetActive(false);
        markRus.SetActive(false);
        langPanel.SetActive(false);

        // The contents: a template button that "Prepare For Build" turns into one per page.
        GameObject contents = Element<BookContentElement>("Content", BookElementsType_Base.Type.Content).gameObject;
        GameObject scroll = Make("Scroll", contents);
        // The 100 × 100 List becomes the ScrollRect's content that holds the page buttons.
        RectTransform list = Make("List", scroll).AddComponent<RectTransform>();
        list.sizeDelta = new Vector2(100, 100);
        Add<ScrollRect>(scroll, "content", list);
        // Page-button text is black when active and mid-grey when not.
        PagesContent pagesContent = Add<PagesContent>(scroll, "ActiveButtonTextColor", new Color(0, 0, 0, 1), "NonActiveButtonTextColor", new Color(0.5f, 0.5f, 0.5f, 1));
        // The template's name holds a space, which "click" supports because it takes the whole
        // rest of the line.
        Button template = Button("Button_Page_ 1", list.gameObject);
        template.gameObject.AddComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
        Add<ButtonElement>(template.gameObject, "ActiveButton", Art("PageRead"), "NonActiveButton", Art("PageLocked"));
        // The template leads to page 1, shows "PageRead" or "PageLocked" through ButtonElement,
        // and is labelled "1".
        ChangePage toPage = Add<ChangePage>(template.gameObject, "pageType", ChangePage.PageType.Page, "PageNumber", 1);
        template.onClick.AddListener(toPage.ChangePageTo);
        Text("Label", template.gameObject, "1");
        // Up moves the contents by +1 and Down by -1.
        Button("Up", contents).onClick.AddListener(() => pagesContent.MoveContent(1));
        Button("Down", contents).onClick.AddListener(() => pagesContent.MoveContent(-1));
        Scrollbar scrollbar = Make("Scrollbar", contents).AddComponent<Scrollbar>();
        Button scrollUp = Button("ScrollUp", contents);
        Button scrollDown = Button("ScrollDown", contents);
        // ScrollDown starts not interactable; each MoveScrollBar holds the other button and moves
        // the shared scrollbar by 0.5, Up through Increment and Down through Decrement.
        scrollDown.interactable = false;
        MoveScrollBar up = Add<MoveScrollBar>(scrollUp.gameObject, "Target", scrollbar, "TheOtherButton", scrollDown, "Step", 0.5f);
        MoveScrollBar down = Add<MoveScrollBar>(scrollDown.gameObject, "Target", scrollbar, "TheOtherButton", scrollUp, "Step", 0.5f);
        scrollUp.onClick.AddListener(up.Increment);
        scrollDown.onClick.AddListener(down.Decrement);

        // The pages are numbered later in this array order: Page1 is page 1, Page3 is page 3.
        PageElement[] pages = { Page("Page1"), Page("Page2"), Page("Page3") };
        TapPage(pages[0].gameObject);
        DragPage(pages[1].gameObject);
        PlainPage(pages[2].gameObject);

        GameObject about = Element<AboutUsElement>("AboutUs", BookElementsType_Base.Type.AboutUs).gameObject;
        Text("AboutText", about, "Made by the book's authors");
        Button site = Button("Site", about);
        OpenURL openURL = Add<OpenURL>(site.gameObject, "URL", "https://example.com");
        // The Site button plays the click sound through AddSound and opens its URL through
        // Open_URL.
        Add<AddSound>(site.gameObject, "Sound", click);
        site.onClick.AddListener(openURL.Open_URL);
        Text("HelpText", Element<HelpElement>("HelpScreen", BookElementsType_Base.Type.Help).gameObject, "Tap the things on the pages and drag the others");
        Text("AdsText", Element<AdvElement>("AdsScreen", BookElementsType_Base.Type.Ads).gameObject, "More books");

        // The settings: the page buttons, and the menu that a click elsewhere closes.
        GameObject settings = Element<SettingsElement>("Settings", BookElementsType_Base.Type.Settings).gameObject;
        // names and types are parallel arrays of eight; i < 3 gives only Next, Prev and Home the
        // click sound, while i = 3 (Contents) gets null and no AddSound.
        string[] names = { "Next", "Prev", "Home", "Contents", "About", "Ads", "Help", "Back" };
        ChangePage.PageType[] types = { ChangePage.PageType.NextPage, ChangePage.PageType.PrevPage, ChangePage.PageType.Home, ChangePage.PageType.Content, ChangePage.PageType.AboutUs, ChangePage.PageType.Ads, ChangePage.PageType.Help, ChangePage.PageType.GoBack };
        for (int i = 0; i < names.Length; i++)
            PageButton(names[i], settings, types[i], i < 3 ? click : null);
        Button buttonOn = Button("ButtonOn", settings);
        Button buttonOff = Button("ButtonOff", settings);
        GameObject menu = Make("Menu", settings);
        Animator animator = menu.AddComponent<Animator>();
        // Stands for the menu's closing animation, which hides it.
        animator.controller = trigger => menu.SetActive(trigger != "Start");
        GameObject[] sound = new GameObject[3];
        for (int i = 0; i < 3; i++) {
            // Buttons 0, 1 and 2 are named after the SoundButtonType values. SettingOff takes
            // sound[0] as Music, sound[1] as Sound and sound[2] as Voice, so the wiring relies on
            // those values being in that order.
            var type = (SoundButton.SoundButtonType)i;
            Button button = Button(type.ToString(), menu);
            GameObject disabled = Make("Disabled", button.gameObject);
            // Each sound button's "Off" icon sits on a Disabled child and starts with its Image
            // disabled.
            Image icon = Add<Image>(disabled, "sprite", Art(type + "Off"), "m_Enabled", false);
            SoundButton soundButton = Add<SoundButton>(button.gameObject, "Type", type, "DisabledImage", icon);
            button.onClick.AddListener(soundButton.DoSomething);
            sound[i] = button.gameObject;
        }
        GameObject menuHelp = PageButton("MenuHelp", menu, ChangePage.PageType.Help, null);
        GameObject menuCover = PageButton("MenuCover", menu, ChangePage.PageType.Cover, null);
        GameObject menuContents = PageButton("MenuContents", menu, ChangePage.PageType.Content, null);
        Button menuLanguage = Button("MenuLanguage", menu);
        menuLanguage.onClick.AddListener(changeLang.Lang);
        // SettingOff gets the animator, both toggle buttons and every menu entry, keyed by its own
        // field names such as "Oglavlenie".
        SettingOff settingOff = Add<SettingOff>(menu, "animator", animator, "ButtonOn", buttonOn.gameObject, "ButtonOff", buttonOff.gameObject, "Voice", sound[2], "Help", menuHelp, "Cover", menuCover, "Music", sound[0], "Sound", sound[1], "Oglavlenie", menuContents, "Language", menuLanguage.gameObject);
        // ButtonOn opens the menu and swaps itself for ButtonOff; ButtonOff hands closing to
        // settingOff.turnOff.
        buttonOn.onClick.AddListener(() => { menu.SetActive(true); buttonOff.gameObject.SetActive(true); buttonOn.gameObject.SetActive(false); });
        buttonOff.onClick.AddListener(settingOff.turnOff);
        // Only ButtonOn is visible at start, and the menu is closed.
        buttonOff.gameObject.SetActive(false);
        menu.SetActive(false);

        // The editor's "Prepare For Build": numbers the pages, makes the contents and the pages' prefabs.
        for (int i = 0; i < pages.Length; i++)
            pages[i].SetPage(i + 1);
        pagesContent.CreateContent();
        foreach (PageElement page in pages) {
            // Copies are taken after numbering and contents, so each copy carries its page number;
            // the copy is renamed to the page's own name.
            GameObject prefab = Object.Instantiate(page.gameObject);
            prefab.name = page.name;
            // For example, Page2's copy is registered under "Book/Page2".
            Engine.Prefab(prefab, "Book/" + page.name);
        }
    }

    static GameObject PageButton(string name, GameObject parent, ChangePage.PageType type, AudioClip sound) {
        Button button = Button(name, parent);
        // Every page button carries a ChangePage of the given type, and an AddSound only when a
        // clip is given.
        ChangePage changePage = Add<ChangePage>(button.gameObject, "pageType", type);
        button.onClick.AddListener(changePage.ChangePageTo);
        if (sound != null)
            Add<AddSound>(button.gameObject, "Sound", sound);
        return button.gameObject;
    }

    static PageElement Page(string name) {
        PageElement page = Element<PageElement>(name, BookElementsType_Base.Type.Page);
        // Each page gets an empty "Number" text with a Canvas, assigned to the page's "text"
        // field.
        GameObject number = Text("Number", page.gameObject, "");
        number.AddComponent<Canvas>();
        Engine.Set(page, "text", number.GetComponent<Text>());
        return page;
    }

    static void Animated(GameObject go, params object[] fields) {
        // The AnimatorSprite is added with the given fields, then a plain Animator beside it.
        Add<AnimatorSprite>(go, fields);
        go.AddComponent<Animator>();
    }

    /// <summary>
    /// Page 1: things to tap.
    /// </summary>
    static void TapPage(GameObject page) {
        // The Bell rings its own clip through SoundObject, with its Volume set to 0.5.
        GameObject bell = Thing("Bell", page, -6, 3);
        Add<AudioSource>(bell, "clip", Clip("Ring"));
        bell.AddComponent<InteractableObject_Base>();
        bell.AddComponent<SoundObject>();
        Add<Volume>(bell, "m_Volume", 0.5f);
        GameObject flower = Thing("Flower", page, -4, 3);
        // The petals are children of the Flower, so they belong to the flower object.
        Sprite("Petal1", flower, -4.3f, 3.5f);
        Sprite("Petal2", flower, -3.7f, 3.5f);
        Add<InteractableStatic>(flower, "DelayAfter", 1f);
        GameObject window = Thing("Window", page, -2, 3);
        GameObject sky = Sprite("Sky", window, -2, 3);
        // The Window shows the Sky image, which starts hidden.
        Add<InteractableBackground>(window, "DelayAfter", 1f, "image", sky);
        sky.SetActive(false);
        // The Star is built at the root and turned into a prefab; the Hat makes a copy that lives
        // 2 seconds, OneShot set.
        Add<InteractableInstantiateObject>(Thing("Hat", page, 0, 3), "InstantiateObject", Engine.Prefab(Sprite("Star", null, 0, 0)), "LifeTime", 2f, "OneShot", true);
        GameObject bubble = Sprite("Bubble", null, 0, 0);
        bubble.AddComponent<Rigidbody2D>();
        GameObject ball = Thing("Ball", page, 2, 3);
        ball.AddComponent<Animator>();
        // Each bubble copy appears offset by (1, 0.5) and lives 2 seconds, with force ranges 1–2
        // on x and 3–4 on y; OneShotInst is false and StopByClick is set.
        Add<InstAnimObject>(ball, "InstantiateObject", Engine.Prefab(bubble), "LifeTime", 2f, "InstPosX", 1f, "InstPosY", 0.5f, "WaitForSeconds", 1f, "OneShotInst", false,
            "ForceToXFrom", 1f, "ForceToXTo", 2f, "ForceToYFrom", 3f, "ForceToYTo", 4f, "StopByClick", true);
        Animated(Thing("Cat", page, 4, 3), "StopByClick", true);
        GameObject clock = Thing("Clock", page, 6, 3);
        // At 2 frames per second each of the three sprites shows for 0.5 s, a full cycle taking
        // 1.5 s.
        Add<AnimationSprites>(clock, "Sprites", new[] { Art("Tick1"), Art("Tick2"), Art("Tick3") }, "AnimationFPS", 2f);

        GameObject drum = Thing("Drum", page, -6, 0);
        GameObject near = Sprite("Near", page, -5, -2);
        GameObject far = Sprite("Far", page, 6, -4);
        Animated(near, "StopByClick", true, "OneShot", true);
        Animated(far);
        // From the Drum at (-6, 0), Near at (-5, -2) lies √5 ≈ 2.24 away, inside the radius of 3,
        // while Far at (6, -4) lies √160 ≈ 12.65 away, outside it.
        Add<PlayAnimatorByRadius>(drum, "objects", new[] { near.transform, far.transform }, "Radius", 3f);
        GameObject duck1 = Sprite("Duck1", page, -3, -2);
        GameObject duck2 = Sprite("Duck2", page, -1, -2);
        Animated(duck1);
        Add<AnimationSprites>(duck2, "Sprites", new[] { Art("Duck2a"), Art("Duck2b") }, "AnimationFPS", 2f);
        // PauseTime holds one value per duck, in the same order as ObjectsWithAnimation.
        Add<PlayAnimationByClick>(Thing("Parade", page, -2, 0), "ObjectsWithAnimation", new[] { duck1, duck2 }, "PauseTime", new[] { 1f, 1f });
        // The Gift is a plain parent with no collider; its GiftBox child is what a tap reaches.
        GameObject gift = Make("Gift", page, 2, 0);
        Thing("GiftBox", gift, 2, 0);
        Add<ChangeObject>(gift, "ObjectsForChange", new[] { Engine.Prefab(Thing("GiftOpen", null, 0, 0)), Engine.Prefab(Thing("GiftToy", null, 0, 0)) }, "Click", 1);
        GameObject balloons = Make("Balloons", page, 4, 0);
        GameObject pop = Sprite("BalloonPop", balloons, 4, 0);
        // Each balloon shows its hidden sprite after one click; the hint balloon's parent also
        // carries SharsHelp.
        Add<ChangeHelpObject>(Thing("Balloon", balloons, 4, 0), "Shar", pop, "Click", 1);
        pop.SetActive(false);
        GameObject hints = Make("Hints", page, 6, 0);
        GameObject shar = Sprite("H_shar", hints, 6, 0);
        Add<ChangeHelpObject>(Thing("H_sharFly", hints, 6, 0), "Shar", shar, "Click", 1);
        shar.SetActive(false);
        hints.AddComponent<SharsHelp>();
        // The Stone has a collider but no script, so a tap reaches it and nothing reacts.
        Thing("Stone", page, -4, -4);
    }

    /// <summary>
    /// Page 2: things to drag.
    /// </summary>
    static void DragPage(GameObject page) {
        // The walls at x -8 and -4 enclose FreeBall at -6.5 and are passed as its BoundsColliders.
        Collider2D[] walls = { Thing("WallL", page, -8, 3).GetComponent<Collider2D>(), Thing("WallR", page, -4, 3).GetComponent<Collider2D>() };
        Free(Thing("FreeBall", page, -6.5f, 3), "BoundsColliders", walls);
        // The Slider is set to Horizontal behaviour with DoubleClick 1.
        Free(Thing("Slider", page, -2, 3), "m_ObjectBehaviour", InteractableFreeObject.ObjectBehaviour.Horizontal, "DoubleClick", 1);
        GameObject crate = Thing("Crate", page, 1, 3);
        // MoveObject gets 1 in every direction; "ToRigth" is spelled as the component's field.
        Add<MoveObject>(crate, "ToDown", 1f, "ToUp", 1f, "ToLeft", 1f, "ToRigth", 1f);
        Animated(crate);
        GameObject door = Thing("Door", page, 4, 3);
        Add<MoveObjectByX>(door, "ToLeft", 1f, "ToRigth", 1f);
        Add<AnimationSprites>(door, "Sprites", new[] { Art("Door1"), Art("Door2") }, "AnimationFPS", 2f);
        GameObject lift = Thing("Lift", page, 7, 3);
        Add<MoveObjectByY>(lift, "ToDown", 1f, "ToUp", 1f);
        Animated(lift);
        // The boat and the peg lie a quarter turn round; they still go straight back to their places.
        Quaternion quarterTurn = new Quaternion { z = 0.7071068f, w = 0.7071068f };
        GameObject boat = Thing("Boat", page, -6, 0);
        boat.transform.rotation = quarterTurn;
        Add<MoveObject>(boat, "ToDown", 3f, "ToUp", 3f, "ToLeft", 3f, "ToRigth", 3f);
        // The boat returns after 2 seconds; the ghost after 0.5 seconds, fading at speed 2 both
        // ways.
        Add<BackObject>(boat, "timeback", 2f);
        GameObject ghost = Thing("Ghost", page, -3, 0);
        Add<MoveObject>(ghost, "ToDown", 3f, "ToUp", 3f, "ToLeft", 3f, "ToRigth", 3f);
        Add<BackObjectInvis>(ghost, "timeback", 0.5f, "SpeedOff", 2f, "SpeedOn", 2f);
        GameObject[] fits = { Thing("Key", page, 0, 0), Thing("Peg", page, 0, -2) };
        fits[1].transform.rotation = quarterTurn;
        string[] spots = { "Lock", "Hole" };
        for (int i = 0; i < fits.Length; i++) {
            Add<MoveObject>(fits[i], "ToDown", 4f, "ToUp", 4f, "ToLeft", 4f, "ToRigth", 4f);
            Animated(fits[i]);
            // -2 * i puts the Lock at (3, 0) and the Hole at (3, -2); each takes the fit of the
            // same index within radius 1, so the Key at (0, 0) must be dragged 3 units.
            Add<GetObjAndPlayAnim>(Sprite(spots[i], page, 3, -2 * i), "GetObject", fits[i], "Radius", 1f);
        }
        GameObject castle = Sprite("Castle", page, 6, -1);
        GameObject[] flags = { Sprite("Flag1", castle, 5.5f, -0.5f), Sprite("Flag2", castle, 6.5f, -0.5f) };
        Animated(flags[0]);
        Animated(flags[1]);
        // CountOfObject is 2, the number of flags.
        Add<BigObjectAnimation>(castle, "AllObj", flags, "CountOfObject", 2);
        // The Basket counts its two apples upward and the Bin its one can backward; both boxes sit
        // at y -4.
        Box("Basket", page, -6, BoxCount.CountType.StraightCount, Free(Thing("Apple1", page, -7, -2)), Free(Thing("Apple2", page, -5, -2)));
        Box("Bin", page, 6, BoxCount.CountType.BackCount, Free(Thing("Can", page, 6, -2.5f)));
        // The Basket's collider is widened to 2 × 1 after Box made it, found by name under the
        // page.
        page.transform.Find("Basket").GetComponent<BoxCollider2D>().size = new Vector2(2, 1);
        // Tilt carries GyroGravity, which the "tilt" command feeds through Input.gyro.
        Make("Tilt", page).AddComponent<GyroGravity>();
    }

    static GameObject Free(GameObject go, params object[] fields) {
        // Every free object gets a Rigidbody2D before its InteractableFreeObject.
        go.AddComponent<Rigidbody2D>();
        Add<InteractableFreeObject>(go, fields);
        return go;
    }

    static void Box(string name, GameObject page, float x, BoxCount.CountType type, params GameObject[] objects) {
        GameObject box = Thing(name, page, x, -4);
        // The box's collider is a trigger, and its Count text goes to BoxCount's "text".
        box.GetComponent<BoxCollider2D>().isTrigger = true;
        GameObject count = Text("Count", box, "");
        box.AddComponent<Animator>();
        Add<AudioSource>(box, "clip", Clip("Cheer"));
        Add<BoxCount>(box, "m_CountType", type, "Objects", objects, "text", count.GetComponent<Text>());
    }

    /// <summary>
    /// Page 3: a plain page with its voices, language signs, hints and layered scenery.
    /// </summary>
    static void PlainPage(GameObject page) {
        Text("Story", page, "Once upon a time");
        // Each language gets a voice line waiting 1 second and a sign, both marked with its code.
        foreach (string lang in new[] { "ENG", "RUS" }) {
            GameObject voice = Make("Voice" + lang, page);
            Add<AudioSource>(voice, "clip", Clip("Line" + lang));
            Add<Voice>(voice, "WaitForSeconds", 1f);
            Add<LocalizationLanguage>(voice, "Language", lang);
            // The ENG sign stands at x -2 and the RUS one at x 2; each frame is a child at its
            // sign's x.
            GameObject sign = Sprite("Sign" + lang, page, lang == "ENG" ? -2 : 2, 2);
            Add<LocalizationLanguage>(sign, "Language", lang);
            Sprite("Frame" + lang, sign, sign.transform.position.x, 2);
        }
        GameObject echo = Make("Echo", page);
        Add<AudioSource>(echo, "clip", Clip("Hello"));
        echo.AddComponent<SecondVoiceObject>();
        Button replay = Button("Replay", page);
        // The PlayVoice component is added and its play wired to Replay in the same line.
        replay.onClick.AddListener(replay.gameObject.AddComponent<PlayVoice>().play);
        GameObject arrow = Sprite("Arrow", page, -6, -3);
        arrow.AddComponent<Animator>();
        // The arrow uses WaitTimerInf and the finger WaitTimerOne, both waiting 3 seconds to
        // start.
        Add<WaitTimerInf>(arrow, "TimeForWaitToStart", 3f);
        GameObject finger = Sprite("Finger", page, 6, -3);
        finger.AddComponent<Animator>();
        Add<WaitTimerOne>(finger, "TimeForWaitToStart", 3f);
        GameObject scenery = Sprite("Scenery", page, 0, -2);
        // Scenery keeps order 0 and its children order 1 and 2; ChangeOrderInLayer is given 10.
        Sprite("Tree", scenery, -1, -2, 1);
        Sprite("House", scenery, 1, -2, 2);
        Add<ChangeOrderInLayer>(scenery, "ChangeIndex", 10);
    }
}
