/*
 * Runs a sticker album: pages sit one screen width apart under one shared parent that is swiped or
 * slid sideways, while active stickers queue at the bottom-right screen corner to be dragged onto
 * their slots. OnEnable must run CheckSettings before ArrangePages and InitializeAlbum, because
 * both lay things out from the screen corners it computes. InitializeAlbum merges saved
 * PlayerPrefs arrays with an optional new pack and builds a page-sorted queue. Update turns input
 * into drags, swipes and slides; a release within one unit snaps the sticker home, and
 * PlaceStickerCor with StickerPlaced saves state, advances the queue and updates the tutorial
 * flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Linq;
using UnityEngine.UI;

public class StickersMain : MonoBehaviour 
{
    /// <summary>
    /// Static; CheckSettings sets it to true on every OnEnable, and nothing in this class sets it
    /// back to false.
    /// </summary>
    public static bool telefon = false;
    
    /// <summary>
    /// The type decides which pool TestOpeningStickerPack draws a sticker from and which of the
    /// three texts OpenSpecialRewardsDialog shows.
    /// </summary>
    public enum StickerType { Common, Rare, Epic };

    [Serializable]
    public class Stickers_Item
    {
        /// <summary>
        /// Shown by ShowCurrentStickerName while the sticker waits to be dragged. InitializeAlbum
        /// overwrites it from StickersRes.StickersNames when that array is long enough, and
        /// PlaceShadows matches sprite names against it by substring.
        /// </summary>
        public string StickerName;
        /// <summary>
        /// The object the player drags. Mouse-down compares the raycast hit with this transform, so
        /// it needs an enabled 3D collider; the BoxCollider is switched off while the sticker is
        /// parked or placed. Its child(0).child(0) holds the SpriteRenderer that shows the image.
        /// </summary>
        public Transform StickerToPlace;
        /// <summary>
        /// The slot. It needs its own SpriteRenderer and Animator, a SpriteRenderer on child 1 used
        /// as the highlight, star anchor transforms under child 2 and, optionally, a child 3 that
        /// is revealed on placement. The slot is deactivated once the sticker is placed.
        /// </summary>
        public Transform PositionToPlace;
        /// <summary>
        /// Recomputed in InitializeAlbum by finding which page's child 1 contains PositionToPlace;
        /// if no page contains it, the inspector value stays.
        /// </summary>
        public int PageOnWhichToPlace;
        /// <summary>
        /// True once the sticker sits in its slot; loaded from and saved to "placedStickers".
        /// </summary>
        public bool placed;
        /// <summary>
        /// True while the sticker has been received but not yet placed; StickerPlaced clears it,
        /// and it is saved to "activeStickers".
        /// </summary>
        public bool active;
        public Transform AlbumPlace;
        public Sprite stickerImage;
        /// <summary>
        /// InitializeAlbum sets it to true only for stickers drawn in the pack opened on this
        /// enable and to false for all others.
        /// </summary>
        public bool newestSticker;
        public StickerType Type;
        /// <summary>
        /// Distance left (x) and up (y) from the bottom-right screen corner where the sticker waits
        /// to be dragged. Example: with the corner at (2.8, -5) and an offset of (1, 1), the
        /// sticker waits at (1.8, -4). InitializeAlbum replaces it from StickersRes.offsets.
        /// </summary>
        public Vector2 offsetForStickerStartPos = new Vector2(1.0f, 1.0f);
        public float startZRotation;
        /// <summary>
        /// When a special sticker is placed, PlaceStickerCor opens the rewards dialog instead of
        /// moving on, and specialStickerReward is passed to CoinsKontroler.PovecajBrojKoina.
        /// RemoveSpecial clears both fields on every sticker.
        /// </summary>
        public bool specialSticker;
        public int specialStickerReward;
    }

    /// <summary>
    /// Chosen in CheckSettings from the height/width ratio of the screen.
    /// </summary>
    public enum AspecRatio { _9_16, _9_15, _10_16, _10_15, _3_4 };

    public GameObject icoDiamonds;
    public GameObject icoOutfit;

    /// <summary>
    /// SetMultiplesSprites puts StickersList[i].stickerImage into the Image four levels below child
    /// i of this holder, for at most the first 90 children.
    /// </summary>
    public Transform multiplesHolder;

    /// <summary>
    /// The four screen corners in world space, written by CheckSettings on every OnEnable. Only x
    /// and y of the two derived corners are assigned. The width Gornje_Desno_Cose.x -
    /// Donje_Levo_Cose.x is the page spacing used by every page calculation in this class.
    /// </summary>
    public static Vector3 Donje_Levo_Cose = new Vector3(0.0f, 0.0f, 0.0f);
    public static Vector3 Gornje_Desno_Cose = new Vector3(0.0f, 0.0f, 0.0f);
    public static Vector3 Gornje_Levo_Cose = new Vector3(0.0f, 0.0f, 0.0f);
    public static Vector3 Donje_Desno_Cose = new Vector3(0.0f, 0.0f, 0.0f);

    /// <summary>
    /// When true, after a placement the album slides to the page of the next queued sticker and
    /// starts that slot's highlight; when false, releasing a sticker switches its slot animator's
    /// "param" off.
    /// </summary>
    public bool autoMovePage = true;
    /// <summary>
    /// Used both as the number of stickers drawn per pack and as the count of tutorial placements
    /// after which tutorial3Dialog opens.
    /// </summary>
    private int aktivirajKolikoStikera = 4; // odnosno aktivirace 4 itd

    /// <summary>
    /// Order matters: indexes into this list are stored in PlayerPrefs arrays, in
    /// IndexesOfStickersToPlace and in the caught, current and next sticker fields.
    /// </summary>
    public List<Stickers_Item> StickersList = new List<Stickers_Item>();
    /// <summary>
    /// Page-swipe state: the pointer's world position when the swipe started and the pages parent's
    /// localPosition at that moment; Update moves the parent by the pointer's horizontal travel
    /// from these.
    /// </summary>
    private Vector3 mouseStartPos = new Vector3(0.0f, 0.0f, 0.0f);
    private Vector3 mouseCurrPos = new Vector3(0.0f, 0.0f, 0.0f);
    private Vector3 startPosMovingObj = new Vector3(0.0f, 0.0f, 0.0f);
    private Vector3 endPosMovingObj = new Vector3(0.0f, 0.0f, 0.0f);
    /// <summary>
    /// True from a mouse-down on a page surface until mouse-up; while true, Update drags the pages
    /// parent with the pointer.
    /// </summary>
    private bool fingerMovingPages;
    private float diff_x;
    /// <summary>
    /// Swipe threshold in world units: on release, a drag of more than this changes page, a shorter
    /// one slides back to the current page.
    /// </summary>
    private float edge_x = 1.0f;
    /// <summary>
    /// Snap speed in world units per second; a sticker released within one unit of its slot reaches
    /// it in about 0.17 s or less.
    /// </summary>
    private float stickingSpeed = 6.0f;

    /// <summary>
    /// Set when a sticker is released within one unit of its slot; while true, Update moves it onto
    /// the slot and all mouse input is ignored.
    /// </summary>
    private bool finishStickerPlacing;
    /// <summary>
    /// Set when the sticker lands and cleared by PlaceStickerCor after its delays, or by
    /// ClosedSpecialRewardsDialog for special stickers; while true, mouse-down and mouse-up are
    /// ignored, so a new sticker cannot be grabbed in between.
    /// </summary>
    private bool animationStickPlaying;

    /// <summary>
    /// True between a mouse-down on an unplaced sticker and the following mouse-up; Update then
    /// makes the sticker follow the pointer.
    /// </summary>
    private bool stickerInHand;
    /// <summary>
    /// Where the grabbed sticker was when caught; a release far from the slot puts it back here.
    /// </summary>
    private Vector3 stickerStartPos = new Vector3(0.0f, 0.0f, 0.0f);
    /// <summary>
    /// Target of the queue slide in Update: the waiting position of the sticker that becomes the
    /// next one to drag.
    /// </summary>
    private Vector3 nextStickerStartPos = new Vector3(0.0f, 0.0f, 0.0f);
    /// <summary>
    /// Offset from the pointer to the sticker's centre at grab time, re-added every frame so the
    /// sticker moves with the pointer without its centre jumping under it.
    /// </summary>
    private Vector3 diffVecStickers = new Vector3(0.0f, 0.0f, 0.0f);
    /// <summary>
    /// Index in StickersList of the sticker last grabbed; it remains set after release and is what
    /// the snap, landing and PlaceStickerCor act on.
    /// </summary>
    private int caughtStickerIndex;
    private bool testttttt = false;
    public bool fixStickerNames;


    /// <summary>
    /// Timing for revealing slot child 3 after landing: the reveal starts kasnjenjeAnimacijeSenke
    /// seconds after the landing, then scale and alpha rise at senkaAnimSpeed per second until the
    /// child reaches full size.
    /// </summary>
    private float vremeZaAnimSenke;
    private float kasnjenjeAnimacijeSenke = 0.5f;
    private bool senkaAnim;
    private Transform senka;
    private float senkaAnimSpeed = 5.0f;

    /// <summary>
    /// Queue of stickers still to place: indexElementMovingToStartingPos is the one at (or sliding
    /// to) the waiting position, indexNextElement the one parked just past the right screen edge;
    /// -1 means none.
    /// </summary>
    private int indexNextElement = -1;
    private int indexElementMovingToStartingPos = -1;
    private float speedOfStickerToGetToStartPos = 5.0f;
    private bool moveToStartingPosition;
    private bool moveNextToPrestartPos;
    /// <summary>
    /// Waiting position computed for the sticker that just left it; used as the slide target when
    /// no sticker follows.
    /// </summary>
    private Vector3 pomVektor = new Vector3(0.0f, 0.0f, 0.0f);

    public GameObject pageCompletedDialog;
    public GameObject tutorial3Dialog;

    public GameObject SpecialRewardsDialog;
    public GameObject SpecialRewardsDialogCommonText;
    public GameObject SpecialRewardsDialogRareText;
    public GameObject SpecialRewardsDialogEpicText;
    public TextMesh rewardAmount;
    public Transform CoinsController;

    /// <summary>
    /// Star anchor transforms (children of slot child 2) of placed stickers; RefreshStarsList
    /// rebuilds it for the current page, and its count sets the star choice and the delay between
    /// stars.
    /// </summary>
    private List<Transform> starsPositions = new List<Transform>();
    public GameObject particlesEff1;

    /// <summary>
    /// One-frame trigger: Update clears it and starts ShowRandomStarCor, which sets it again after
    /// a random wait, forming a repeating loop.
    /// </summary>
    private bool showStar;
    private int starCounter;
    /// <summary>
    /// Set by RefreshStarsList to half the anchor count, rounded down.
    /// </summary>
    private int maxStarsBeforeReset;

    public GameObject star1;
    public GameObject star2;

    /// <summary>
    /// Page-slide speeds chosen each frame from the remaining distance: more than two page widths,
    /// more than one, or less.
    /// </summary>
    private float sppedFarFarAway = 120.0f;
    private float speedFarAway = 50.0f;
    private float speedAway = 20.0f;
    private float speed = 20.0f;


    /// <summary>
    /// Every page must share the parent of pages[0], because that parent is what swipes and slides
    /// move. For each page, child(0).child(0) is the swipe surface and background sprite, child 1
    /// holds the slots and child 2 is rescaled with the background.
    /// </summary>
    public List<Transform> pages = new List<Transform>();
    /// <summary>
    /// currentPageIndex changes only when a slide arrives or on an instant jump; targetPageIndex is
    /// the page a running slide is heading for.
    /// </summary>
    private int currentPageIndex = 0;
    private int targetPageIndex = 0;
    private Vector3 targetPosition = new Vector3(0.0f, 0.0f, 0.0f);
    private Vector3 currentPosition = new Vector3(0.0f, 0.0f, 0.0f);
    private bool moving = false;

    public TextMesh currentPageText;
    public TextMesh currentPageNameText;

    /// <summary>
    /// Supplies page titles through VratiMiTekst with fixed ids chosen in PageMovedTo.
    /// </summary>
    public xmlParserStickers xmlStickers;

    /// <summary>
    /// Indexed like pages; CheckAnimatorsAgain sets "aktivan" true only on the animator of the
    /// current page.
    /// </summary>
    public Animator[] pageAnimators;

    public GameObject diamondsIco;
    public GameObject outfitIco;

    public Transform StickersInterface;
    public Transform TutorialParent;

    /// <summary>
    /// Tutorial state. tutorialOn is set by InitializeAlbum; the three tut flags are updated by
    /// grabs, releases and page moves, and CheckHandEligibility reads them to show or hide the
    /// hands.
    /// </summary>
    private bool tutorialOn = false;
    private bool tutStickerInPosition = false;
    /// <summary>
    /// Indexes of active, unplaced stickers sorted by page; GetStickerToStartPosition scans it in
    /// this order to pick the next sticker.
    /// </summary>
    private List<int> IndexesOfStickersToPlace = new List<int>();
    public static AspecRatio myAspectRatio;
    private int tutCurrentPage = -1;
    private bool tutAppropriatePageOn = true;
    private bool tutAutoMovingPage = true;

    /// <summary>
    /// Screen height divided by width, set in CheckSettings.
    /// </summary>
    public float kolicnik = 1;
    /// <summary>
    /// CopyStickers writes the sticker sprites into its children by index.
    /// </summary>
    public GameObject holderStickerInBag;

    /// <summary>
    /// Unity calls OnEnable before Start, so the album is already set up when the multiples sprites
    /// are filled, and that fill happens only once per component while OnEnable repeats.
    /// </summary>
    private void Start()
    {
        SetMultiplesSprites();
    }

    /// <summary>
    /// Child i receives StickersList[i].stickerImage, so the list needs at least as many entries as
    /// children used; the loop stops at 90 children.
    /// </summary>
    private void SetMultiplesSprites()
    {
        for (int i = 0; i < multiplesHolder.childCount; i++)
        {
            if (i >= 90)
            {
                break;
            }
            multiplesHolder.GetChild(i).GetChild(0).GetChild(0).GetChild(0).
                    GetComponent<Image>().sprite = StickersList[i].stickerImage;
        }
    }

    /// <summary>
    /// Runs each time the album is shown. CheckSettings must run before ArrangePages and
    /// InitializeAlbum because both read the screen corners it computes. CheckAnimatorsAgain is
    /// invoked one second later to set the page animators once the album has settled on a page.
    /// </summary>
    private void OnEnable()
    {
        
        Invoke("CheckAnimatorsAgain", 1.0f);
        CheckSettings();
        ArrangePages();

        // A nonzero "OpenStickerBag" asks for a pack to be opened on this enable; it is reset to 0
        // before opening, so a later enable does not open a second pack.
        if (PlayerPrefs.GetInt("OpenStickerBag") == 0)
        {
            InitializeAlbum(false);
        }
        else
        {
            PlayerPrefs.SetInt("OpenStickerBag", 0);
            InitializeAlbum(true);
        }

        // Runs after InitializeAlbum and writes sprites only; it does not touch positions or
        // state.
        InitializeSprites();
        CheckRewardsForEpic();
    }

    /// <summary>
    /// Cancels the pending invoke so it does not fire while the album is disabled; OnEnable
    /// schedules a fresh one.
    /// </summary>
    private void OnDisable() 
    {
        CancelInvoke("CheckAnimatorsAgain");
    }

    private void CheckRewardsForEpic()
    {
    }

    /// <summary>
    /// Copies each sticker's image to the draggable sprite, the slot sprite and the slot's
    /// highlight on child 1, so all three show the same picture; the order of StickersList must
    /// match the slots' order.
    /// </summary>
    private void InitializeSprites()
    {
        for (int i = 0; i < StickersList.Count; i++)
        {
            StickersList[i].StickerToPlace.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = StickersList[i].stickerImage;
            StickersList[i].PositionToPlace.GetComponent<SpriteRenderer>().sprite = StickersList[i].stickerImage;

            StickersList[i].PositionToPlace.GetChild(1).GetComponent<SpriteRenderer>().sprite = StickersList[i].stickerImage;
        }
    }

    /// <summary>
    /// Places pages side by side one screen width apart and stretches each background to exactly
    /// one screen width and ten world units high, using measurements from page 0's background
    /// sprite for every page.
    /// </summary>
    private void ArrangePages()
    {
        float distance = Gornje_Desno_Cose.x - Donje_Levo_Cose.x;

        // Pixels-per-unit divided by pixel size is one over the sprite's size in world units.
        // Example: a 512-pixel-wide sprite at 100 pixels per unit is 5.12 units wide, giving
        // 0.1953; times a screen width of 5.625 gives a scale of 1.0986, and 5.12 × 1.0986 =
        // 5.625.
        float tilesPerUnit = (pages[0].transform.GetChild(0).GetChild(0).transform.GetComponent<SpriteRenderer>().sprite.pixelsPerUnit / pages[0].transform.GetChild(0).GetChild(0).transform.GetComponent<SpriteRenderer>().sprite.rect.width);
        float tilesPerUnity = (pages[0].transform.GetChild(0).GetChild(0).transform.GetComponent<SpriteRenderer>().sprite.pixelsPerUnit / pages[0].transform.GetChild(0).GetChild(0).transform.GetComponent<SpriteRenderer>().sprite.rect.height);

        for (int i = 0; i < pages.Count; i++)
        {
            // Page i sits i screen widths to the right, so moving the shared parent to x = -i ×
            // width puts page i on screen.
            pages[i].transform.position = new Vector3(distance * i, pages[i].transform.position.y, pages[i].transform.position.z);

            // The y scale makes the sprite ten world units tall: a 1024-pixel sprite at 100 pixels
            // per unit gets 10 × 100 / 1024 = 0.977, and 10.24 × 0.977 = 10.
            pages[i].transform.GetChild(0).GetChild(0).transform.localScale = new Vector3(distance * tilesPerUnit, 10.0f * tilesPerUnity, 1.0f);
            pages[i].transform.GetChild(2).transform.localScale = new Vector3(distance * tilesPerUnit, 10.0f * tilesPerUnity, 1.0f);
        }
    }

    /// <summary>
    /// Runs input first, then the animations: sticker snap, page swipe, page slide, sticker drag,
    /// star trigger, queue slide and child-3 reveal. A grab and its first follow happen in the same
    /// frame because the drag block runs after the mouse-down block.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.T))
        {
            testttttt = true;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Mouse-down is ignored while a sticker is snapping, while its landing animation and
            // delays run, and while the pages are sliding.
            if (!animationStickPlaying && !finishStickerPlacing && !moving)
            {
                RaycastHit hit;
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                // Uses 3D physics, so stickers and page surfaces need 3D colliders; stickers are
                // checked before pages.
                if (Physics.Raycast(ray, out hit))
                {
                    for (int i = 0; i < StickersList.Count; i++)
                    {
                        // A placed sticker is skipped, so after placement a hit on it falls
                        // through to the page check.
                        if (hit.transform == StickersList[i].StickerToPlace && !StickersList[i].placed)
                        {
                            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(6);

                            if (tutorialOn)
                            {
                                TutorialMouseDownOnStickers();
                            }

                            stickerInHand = true;
                            caughtStickerIndex = i;

                            stickerStartPos = StickersList[i].StickerToPlace.position;

                            // Example: sticker at (2, -4), pointer at (2.3, -3.8) in world space
                            // gives an offset of (-0.3, -0.2), which StickerInHandMethod adds back
                            // each frame.
                            var actualTruePosInWorld = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                            diffVecStickers = new Vector3(StickersList[i].StickerToPlace.position.x - actualTruePosInWorld.x,
                                StickersList[i].StickerToPlace.position.y - actualTruePosInWorld.y, 0.0f);

                            // The sticker's Animator is off while it is held and is switched back
                            // on with a random "param" when it lands.
                            StickersList[caughtStickerIndex].StickerToPlace.GetComponent<Animator>().enabled = false;
                            StickersList[i].StickerToPlace.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));

                            // Grabbing a sticker also slides the album to its page and restarts
                            // the highlight on its slot.
                            GoToAppropriatePage(StickersList[i].PageOnWhichToPlace);
                            EnableAnimationForPlaceholder(i);

                            // Returning here keeps a grab on a sticker from also starting a page
                            // swipe.
                            return;
                        }
                    }

                    // A page swipe starts only on a page's child(0).child(0) surface; the parent's
                    // start position is recorded so the drag is relative to where the pages were.
                    for (int i = 0; i < pages.Count; i++)
                    {
                        if (hit.transform == pages[i].transform.GetChild(0).GetChild(0))
                        {
                            if (tutorialOn)
                            {
                                TutorialMouseDownOnPages();
                            }

                            mouseStartPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                            mouseCurrPos = mouseStartPos;

                            startPosMovingObj = pages[0].transform.parent.localPosition;
                            endPosMovingObj = pages[0].transform.parent.localPosition;

                            fingerMovingPages = true;
                        }
                    }
                }
            }
        }

        // Unlike mouse-down, release is also handled while the pages are sliding.
        if (Input.GetMouseButtonUp(0))
        {
            if (!animationStickPlaying && !finishStickerPlacing)
            {
                if (fingerMovingPages)
                {
                    fingerMovingPages = false;

                    // A positive difference means the pages were dragged to the right, towards the
                    // previous page. Example with edge_x 1 on page 3: a drag of 1.4 goes to page
                    // 2, a drag of 0.6 slides back to page 3.
                    if (pages[0].transform.parent.localPosition.x - startPosMovingObj.x > 0.0f)
                    {
                        if (pages[0].transform.parent.localPosition.x - startPosMovingObj.x > edge_x)
                        {
                            if ((currentPageIndex - 1) < 0) // da se ne izide iz boundariesa
                            {
                                Debug.Log("**** 1");
                                GoToAppropriatePage(0);
                            }
                            else
                            {
                                Debug.Log("**** 2");
                                GoToAppropriatePage(currentPageIndex - 1);
                            }
                        }
                        else
                        {
                            Debug.Log("**** 3");
                            GoToAppropriatePage(currentPageIndex);
                        }
                    }

                    else if (pages[0].transform.parent.localPosition.x - startPosMovingObj.x < 0.0f)
                    {
                        if (pages[0].transform.parent.localPosition.x - startPosMovingObj.x < -edge_x)
                        {
                            if ((currentPageIndex + 1) > (pages.Count - 1)) // da se ne izide iz boundariesa
                            {
                                Debug.Log("**** 4");
                                GoToAppropriatePage(pages.Count - 1);
                            }
                            else
                            {
                                Debug.Log("**** 5");
                                GoToAppropriatePage(currentPageIndex + 1);
                            }
                        }
                        else
                        {
                            Debug.Log("**** 6");
                            GoToAppropriatePage(currentPageIndex);
                        }
                    }
                    else
                    {
                        if (tutorialOn)
                        {
                            PageMovedTo(currentPageIndex);
                        }
                    }
                }

                // Release of a held sticker: close enough to its slot it snaps in, otherwise it
                // jumps back to where it was grabbed.
                if (stickerInHand)
                {
                    stickerInHand = false;
                    if (!autoMovePage)
                    {
                        StickersList[caughtStickerIndex].PositionToPlace.GetComponent<Animator>().SetBool("param", false);
                    }

                    // Only x and y count towards the distance, so a depth difference between
                    // sticker and slot never blocks placement.
                    var diffVecToDestination = StickersList[caughtStickerIndex].PositionToPlace.position - StickersList[caughtStickerIndex].StickerToPlace.position;

                    diffVecToDestination.z = 0.0f;
                    var destMagnitude = Vector3.Magnitude(diffVecToDestination);

                    // Example: slot at (1, 2); releasing at (1.6, 2.5) is 0.78 away and snaps in,
                    // releasing at (1.9, 2.6) is 1.08 away and returns to its start.
                    if (destMagnitude < 1.0f)
                    {
                        finishStickerPlacing = true;
                        StickersList[caughtStickerIndex].StickerToPlace.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                    }
                    else
                    {
                        // PustiZvukInterface(3) is called only when the sticker was carried more
                        // than 0.3 units, so a grab and release in place makes no such call.
                        var diffVecWithDestination = stickerStartPos - StickersList[caughtStickerIndex].StickerToPlace.position;

                        diffVecWithDestination.z = 0.0f;
                        var diffMagnitude = Vector3.Magnitude(diffVecWithDestination);
                        if (diffMagnitude > 0.3f)
                        {
                            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
                        }

                        if (!autoMovePage)
                        {
                            StickersList[caughtStickerIndex].PositionToPlace.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
                        }

                        StickersList[caughtStickerIndex].StickerToPlace.position = stickerStartPos;

                        // The tutorial treats the sticker as back in its waiting position, so the
                        // hand hint can show again.
                        if (tutorialOn)
                        {
                            TutorialStickerReleasedFarFromDest();
                        }

                        StickersList[caughtStickerIndex].StickerToPlace.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                    }
                }
            }
        }

        // Moves the sticker towards its slot at stickingSpeed each frame until it is within 0.1
        // units, then pins it exactly on the slot.
        if (finishStickerPlacing)
        {
            StickersList[caughtStickerIndex].StickerToPlace.position = Vector3.MoveTowards(StickersList[caughtStickerIndex].StickerToPlace.position,
                StickersList[caughtStickerIndex].PositionToPlace.position, stickingSpeed * Time.deltaTime);

            if (Vector3.Magnitude(StickersList[caughtStickerIndex].StickerToPlace.position - StickersList[caughtStickerIndex].PositionToPlace.position) < 0.1f)
            {
                StickersList[caughtStickerIndex].PositionToPlace.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;

                StickersList[caughtStickerIndex].StickerToPlace.position = StickersList[caughtStickerIndex].PositionToPlace.position;
                StickersList[caughtStickerIndex].StickerToPlace.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));

                // Random.Range with ints excludes the upper bound, so "param" is 1, 2 or 3.
                StickersList[caughtStickerIndex].StickerToPlace.GetComponent<Animator>().enabled = true;
                StickersList[caughtStickerIndex].StickerToPlace.GetComponent<Animator>().SetInteger("param", UnityEngine.Random.Range(1, 4));

                animationStickPlaying = true;
                finishStickerPlacing = false;

                // Only slots with a child 3 get the reveal: it starts at scale 0.3 and alpha 0.3
                // and grows after kasnjenjeAnimacijeSenke seconds.
                if (StickersList[caughtStickerIndex].PositionToPlace.childCount > 3)
                {
                    vremeZaAnimSenke = Time.time + kasnjenjeAnimacijeSenke;
                    senka = StickersList[caughtStickerIndex].PositionToPlace.GetChild(3).transform;
                    senka.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                    senka.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.3f);
                    senka.transform.gameObject.SetActive(true);

                    senkaAnim = true;
                }

                HideCurrentStickerName();

                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
                // PlaceStickerCor waits 0.8 s before finishing the placement, while
                // GetStickerToStartPosition runs at once, so the next sticker slides to the
                // waiting position during that wait.
                StartCoroutine("PlaceStickerCor", true);
                GetStickerToStartPosition();
            }
        }

        // diff_x is start minus current, so moving the pointer left gives a positive diff_x and
        // moves the pages left. The parent's x is clamped to the range from -(pages.Count - 1) ×
        // width to 0; with 10 pages and a width of 5.625 that is -50.625 to 0.
        if (fingerMovingPages)
        {
            mouseCurrPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            diff_x = mouseStartPos.x - mouseCurrPos.x;

            if (startPosMovingObj.x - diff_x >= 0) // Sprecavanje otisceg leve ivice
            {
                pages[0].transform.parent.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            }
            else if ((startPosMovingObj.x - diff_x) < (1 - pages.Count) * (Gornje_Desno_Cose.x - Donje_Levo_Cose.x)) // Sprecavanje otisceg desne ivice
            {
                pages[0].transform.parent.localPosition = new Vector3((1 - pages.Count) * (Gornje_Desno_Cose.x - Donje_Levo_Cose.x), 0.0f, 0.0f);
            }
            else
            {
                pages[0].transform.parent.localPosition = startPosMovingObj - new Vector3(diff_x, 0.0f, 0.0f);
            }
        }

        // Slides the pages parent towards targetPosition. The speed is chosen after each step from
        // the distance left and applies to the next frame: above two page widths 120, above one
        // 50, otherwise 20 units per second.
        if (moving)
        {
            pages[0].transform.parent.localPosition = Vector3.MoveTowards(pages[0].transform.parent.localPosition, targetPosition, speed * Time.deltaTime);


            if (Mathf.Abs(pages[0].transform.parent.localPosition.x - targetPosition.x) > 2 * (Gornje_Desno_Cose.x - Donje_Levo_Cose.x)) // brze sputovati ako treba 2x prejsti razmak izmedju leve i desne ivice
            {
                speed = sppedFarFarAway;
            }
            else if (Mathf.Abs(pages[0].transform.parent.localPosition.x - targetPosition.x) > (Gornje_Desno_Cose.x - Donje_Levo_Cose.x))
            {
                speed = speedFarAway;
            }
            else
            {
                speed = speedAway;
            }

            // On arrival the parent is pinned to the target, the current page is updated, and the
            // page title and star list are refreshed.
            if (Mathf.Abs(pages[0].transform.parent.localPosition.x - targetPosition.x) < 0.1f)
            {
                pages[0].transform.parent.localPosition = targetPosition;
                currentPageIndex = targetPageIndex;
                PageMovedTo(currentPageIndex);
                RefreshStarsList();
                moving = false;
            }
        }

        if (stickerInHand)
        {
            StickerInHandMethod();
        }

        // Clearing the flag first makes the star coroutine start once per trigger; the coroutine
        // sets the flag again after its wait.
        if (showStar)
        {
            showStar = false;
            ShowRandomStar();
        }

        // The current queued sticker slides to its waiting position at
        // speedOfStickerToGetToStartPos; at the same time the next sticker, if different, slides
        // horizontally to the right screen edge, keeping its y and z.
        if (moveToStartingPosition)
        {
            StickersList[indexElementMovingToStartingPos].StickerToPlace.position = Vector3.MoveTowards(StickersList[indexElementMovingToStartingPos].StickerToPlace.position,
                nextStickerStartPos, speedOfStickerToGetToStartPos * Time.deltaTime);

            if (indexNextElement != -1)
            {
                if (indexNextElement != indexElementMovingToStartingPos)
                {
                    StickersList[indexNextElement].StickerToPlace.position = Vector3.MoveTowards(StickersList[indexNextElement].StickerToPlace.position,
                    new Vector3(Donje_Desno_Cose.x, StickersList[indexNextElement].StickerToPlace.position.y, StickersList[indexNextElement].StickerToPlace.position.z), speedOfStickerToGetToStartPos * Time.deltaTime);
                }
            }

            // On arrival the sticker gets its collider back (it was off while parked), its
            // rotation is reset and its name is shown; the next sticker stops wherever it has
            // reached, because the block no longer runs.
            if ((StickersList[indexElementMovingToStartingPos].StickerToPlace.position - nextStickerStartPos).magnitude < 0.1f)
            {
                StickersList[indexElementMovingToStartingPos].StickerToPlace.position = nextStickerStartPos;

                StickersList[indexElementMovingToStartingPos].StickerToPlace.GetComponent<BoxCollider>().enabled = true;

                StickersList[indexElementMovingToStartingPos].StickerToPlace.transform.rotation =
                    Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));


                ShowCurrentStickerName(indexElementMovingToStartingPos);

                moveToStartingPosition = false;
            }
        }

        // Starts once the delay set at landing has passed. Scale moves towards 1 at five units per
        // second: from 0.3 on all axes the distance is about 1.21, so the growth takes about 0.24
        // s; alpha rises at the same rate until the end, when both are pinned to 1.
        if (senkaAnim && vremeZaAnimSenke < Time.time)
        {

            if ((senka.transform.localScale - Vector3.one).magnitude > 0.1f)
            {
                senka.transform.localScale = Vector3.MoveTowards(senka.transform.localScale, Vector3.one, senkaAnimSpeed * Time.deltaTime);
                senka.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, senka.transform.GetComponent<SpriteRenderer>().color.a + senkaAnimSpeed * Time.deltaTime);
            }
            else
            {
                senka.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                senka.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                senkaAnim = false;
                senka = null;
            }
        }
    }

    /// <summary>
    /// Called from StickerPlaced after each placement. While SwitchScene.tutorialActive is set, it
    /// also counts placements in "StickersTutorial3Shown".
    /// </summary>
    private void CheckPageCompletition(int pageIndex)
    {
        if (SwitchScene.tutorialActive)
        {
            // Counter trace: the first call stores 1, later calls store 2, 3, 4; tutorial3Dialog
            // opens only when the stored value equals aktivirajKolikoStikera (4), so further
            // placements do not reopen it.
            if (!PlayerPrefs.HasKey("StickersTutorial3Shown"))
            {
                PlayerPrefs.SetInt("StickersTutorial3Shown", 1);
            }
            else
            {
                var prefValue = PlayerPrefs.GetInt("StickersTutorial3Shown", 1);
                prefValue++;
                PlayerPrefs.SetInt("StickersTutorial3Shown", prefValue);

                if (prefValue == aktivirajKolikoStikera)
                {
                    tutorial3Dialog.SetActive(true);
                    // InitializeAlbum checks for this key and does not start the tutorial again
                    // once it exists.
                    PlayerPrefs.SetString("bioTutorijal", "sss");
                }
            }
        }

        // A page counts as complete when no sticker assigned to it is unplaced; a page with no
        // stickers at all also counts as complete.
        bool isPageCompleted = true;

        for (int i = 0; i < StickersList.Count; i++)
        {
            if (StickersList[i].PageOnWhichToPlace == pageIndex &&
                !StickersList[i].placed)
            {
                isPageCompleted = false;
            }
        }

        if (isPageCompleted)
        {
            Debug.Log("Page Completed: " + pageIndex);
            // The page number is handed to PageCompletedDialog through its static field before its
            // GameObject is activated.
            PlayerPrefs.SetString("PageCompleted" + pageIndex, "aaa");
            PageCompletedDialog.pageCompleted = pageIndex;
            pageCompletedDialog.SetActive(true);
        }
    }

    /// <summary>
    /// Public entry that restarts the highlight on the sticker currently waiting to be dragged, if
    /// there is one.
    /// </summary>
    public void InitialEnableAnimationForPlaceholder()
    {
        if (indexElementMovingToStartingPos != -1)
        {
            EnableAnimationForPlaceholder(indexElementMovingToStartingPos);
        }
    }

    // da se ponovo ucitaju animacije
    private void EnableAnimationForPlaceholder(int index)
    {
        StopCoroutine("EnableAnimationForPlaceholderCor");
        StartCoroutine("EnableAnimationForPlaceholderCor", index);
    }

    /// <summary>
    /// Clears every slot's highlight, shows child 1 of the chosen slot, polls every 0.1 s until the
    /// slot's Animator is initialized, then sets its "param" to true.
    /// </summary>
    IEnumerator EnableAnimationForPlaceholderCor(int index)
    {
        for (int i = 0; i < StickersList.Count; i++)
        {
            DisableAnimationForPlaceholder(i);
        }

        StickersList[index].PositionToPlace.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;

        while (!StickersList[index].PositionToPlace.GetComponent<Animator>().isInitialized)
        {
            yield return new WaitForSeconds(0.1f);
        }

        while (!StickersList[index].PositionToPlace.GetComponent<Animator>().GetBool("param"))
        {
            StickersList[index].PositionToPlace.GetComponent<Animator>().SetBool("param", true);
        }
    }

    /// <summary>
    /// Hides child 1, sets "param" false and makes the slot sprite fully transparent; used on every
    /// slot before one is highlighted and on a slot after its sticker lands.
    /// </summary>
    private void DisableAnimationForPlaceholder(int index)
    {
        StickersList[index].PositionToPlace.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
        StickersList[index].PositionToPlace.GetComponent<Animator>().SetBool("param", false);
        StickersList[index].PositionToPlace.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    }

    /// <summary>
    /// Advances the queue after a placement. The waiting position of the sticker that just left is
    /// kept in pomVektor, the next sticker becomes the current one and gets its own waiting
    /// position as slide target, and a new next sticker is picked.
    /// </summary>
    private void GetStickerToStartPosition()
    {
        if (indexElementMovingToStartingPos != -1)
        {
            pomVektor = new Vector3(Donje_Desno_Cose.x - StickersList[indexElementMovingToStartingPos].offsetForStickerStartPos.x,
                      Donje_Desno_Cose.y + StickersList[indexElementMovingToStartingPos].offsetForStickerStartPos.y, StickersList[indexElementMovingToStartingPos].StickerToPlace.transform.position.z);
        }

        // Trace: with the queue [5, 8, 12] after setup, placing 5 makes 8 current and targets 8's
        // waiting position; the scan below skips 5 (placed) and 8 (current) and picks 12, which is
        // still parked right of the screen edge.
        indexElementMovingToStartingPos = indexNextElement;

        if (indexElementMovingToStartingPos != -1)
        {
            nextStickerStartPos = new Vector3(Donje_Desno_Cose.x - StickersList[indexElementMovingToStartingPos].offsetForStickerStartPos.x,
                      Donje_Desno_Cose.y + StickersList[indexElementMovingToStartingPos].offsetForStickerStartPos.y, StickersList[indexElementMovingToStartingPos].StickerToPlace.transform.position.z);
        }
        else
        {
            nextStickerStartPos = pomVektor;
        }

        bool isElementSet = false;

        // The new next sticker is the first entry, in page order, that is unplaced, still parked
        // more than 0.1 units right of the screen edge and not the current one; if none qualifies
        // it becomes -1.
        for (int i = 0; i < IndexesOfStickersToPlace.Count; i++)
        {
            if (!StickersList[IndexesOfStickersToPlace[i]].placed)
            {
                if (StickersList[IndexesOfStickersToPlace[i]].StickerToPlace.position.x > (Donje_Desno_Cose.x + 0.1f))
                {
                    if (IndexesOfStickersToPlace[i] == indexElementMovingToStartingPos)
                    {
                        continue;
                    }

                    if (IndexesOfStickersToPlace[i] != indexElementMovingToStartingPos)
                    {
                        indexNextElement = IndexesOfStickersToPlace[i];

                        isElementSet = true;
                        break;
                    }
                }
            }
        }

        if (!isElementSet)
        {
            indexNextElement = -1;
        }

        // With no current sticker the slide stays off, so pomVektor is never used as a target in
        // that case.
        if (indexElementMovingToStartingPos != -1)
        {
            moveToStartingPosition = true;
        }
        else
        {
            moveToStartingPosition = false;
        }
    }

    /// <summary>
    /// Public entry that finishes placing caughtStickerIndex without the initial 0.8 s wait.
    /// </summary>
    public void PlaceSticker()
    {
        StartCoroutine("PlaceStickerCor", false);
    }

    /// <summary>
    /// Finishes a placement in steps: particles and saved state first, then after 0.15 s either the
    /// special rewards dialog or, after another 0.15 s, the move to the next sticker's page and
    /// release of the input lock.
    /// </summary>
    private IEnumerator PlaceStickerCor(bool initialWait)
    {
        // Copied before the wait; a new grab that would change caughtStickerIndex is refused while
        // animationStickPlaying is true.
        var indexOfStickerToPlace = caughtStickerIndex;

        if (initialWait)
        {
            yield return new WaitForSeconds(0.8f);
        }

        // The particles are parented to the current page so they move with it, and
        // StickersAlbumPages on the pages' parent receives them.
        var go = Instantiate(particlesEff1, StickersList[indexOfStickerToPlace].PositionToPlace.transform.position, Quaternion.identity, pages[currentPageIndex].transform);
        Vector2 centarSp = StickersList[indexOfStickerToPlace].StickerToPlace.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite.rect.center;

        pages[0].transform.parent.GetComponent<StickersAlbumPages>().SetParticles(go.transform);

        if (autoMovePage)
        {
            DisableAnimationForPlaceholder(indexOfStickerToPlace);
        }

        // Marks the sticker placed and writes the saved arrays before the delays, so the state is
        // stored even if the dialog is left open.
        StickerPlaced(indexOfStickerToPlace);

        yield return new WaitForSeconds(0.15f);

        if (StickersList[indexOfStickerToPlace].specialSticker)
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(10);

            // animationStickPlaying stays true here, so input is locked until
            // ClosedSpecialRewardsDialog runs.
            OpenSpecialRewardsDialog(indexOfStickerToPlace);
        }
        else
        {
            yield return new WaitForSeconds(0.15f);
            AutoMovePageAfterStickerPlace();
            animationStickPlaying = false;
        }

        if (tutorialOn)
        {
            TutorialStickerReady();
        }
    }

    /// <summary>
    /// Shows the dialog text that matches the sticker's type and grants the reward straight away,
    /// before the dialog is closed. Example: a reward of 50 shows "+ 50" and passes 50 to
    /// PovecajBrojKoina.
    /// </summary>
    private void OpenSpecialRewardsDialog(int index)
    {
        SpecialRewardsDialog.SetActive(true);

        if (StickersList[index].Type == StickerType.Common)
        {
            SpecialRewardsDialogCommonText.SetActive(true);
            SpecialRewardsDialogRareText.SetActive(false);
            SpecialRewardsDialogEpicText.SetActive(false);
        }
        else if (StickersList[index].Type == StickerType.Rare)
        {
            SpecialRewardsDialogCommonText.SetActive(false);
            SpecialRewardsDialogRareText.SetActive(true);
            SpecialRewardsDialogEpicText.SetActive(false);
        }
        else if (StickersList[index].Type == StickerType.Epic)
        {
            SpecialRewardsDialogCommonText.SetActive(false);
            SpecialRewardsDialogRareText.SetActive(false);
            SpecialRewardsDialogEpicText.SetActive(true);
        }

        rewardAmount.text = "+ " + StickersList[index].specialStickerReward;
        CoinsController.GetComponent<CoinsKontroler>().PovecajBrojKoina(StickersList[index].specialStickerReward);
    }

    /// <summary>
    /// Public entry for closing the rewards dialog: it does the page move and input unlock that
    /// PlaceStickerCor skips for special stickers.
    /// </summary>
    public void ClosedSpecialRewardsDialog()
    {
        AutoMovePageAfterStickerPlace();
        animationStickPlaying = false;
    }
  

    /// <summary>
    /// Makes the placement permanent: the sticker takes the slot's position, its sprite takes the
    /// slot's local scale and rotation, and the sticker is reparented to the slot's grandparent so
    /// it moves with the page. Its collider is switched off, so it cannot be grabbed again.
    /// </summary>
    private void StickerPlaced(int index)
    {
        StickersList[index].StickerToPlace.position = StickersList[index].PositionToPlace.transform.position;
        StickersList[index].StickerToPlace.transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
        StickersList[index].StickerToPlace.transform.GetChild(0).GetChild(0).localScale =
            new Vector3(StickersList[index].PositionToPlace.transform.localScale.x, StickersList[index].PositionToPlace.transform.localScale.y, 1.0f);
        StickersList[index].StickerToPlace.transform.GetChild(0).GetChild(0).localRotation =
            StickersList[index].PositionToPlace.transform.localRotation;


        // Child 3 is moved to the slot's parent keeping its world pose, so it stays visible after
        // the slot itself is deactivated below.
        if (StickersList[index].PositionToPlace.childCount > 3)
        {
            StickersList[index].PositionToPlace.GetChild(3).localScale = new Vector3(1.0f, 1.0f, 1.0f);
            StickersList[index].PositionToPlace.GetChild(3).gameObject.SetActive(true);
            StickersList[index].PositionToPlace.GetChild(3).SetParent(StickersList[index].PositionToPlace.parent, true);
        }

        StickersList[index].PositionToPlace.gameObject.SetActive(false);

        StickersList[index].placed = true;
        StickersList[index].active = false;
        StickersList[index].StickerToPlace.transform.parent = StickersList[index].PositionToPlace.transform.parent.parent;
        StickersList[index].StickerToPlace.transform.GetComponent<BoxCollider>().enabled = false;

        // Snapshots the active and placed flags in list order for saving; the loop also finds
        // whether any sticker is still waiting and whether every sticker is placed.
        bool[] pomNizAktivni = new bool[StickersList.Count];
        bool[] pomNizPostavljeni = new bool[StickersList.Count];

        bool isAlbumFull = true;
        bool imaActive = false;
        for (int i = 0; i < StickersList.Count; i++)
        {
            pomNizAktivni[i] = StickersList[i].active;
            pomNizPostavljeni[i] = StickersList[i].placed;

            if (StickersList[i].active)
            {
                imaActive = true;
            }

            if (!pomNizPostavljeni[i])
            {
                isAlbumFull = false;
            }
        }

        // MainPageInterface.nemaStikere becomes true once no sticker is left waiting to be placed.
        if (imaActive)
        {
            Debug.Log("StickerPlaced: imaActive true");
            MainPageInterface.nemaStikere = false;
        }
        else
        {
            Debug.Log("StickerPlaced: imaActive false");
            MainPageInterface.nemaStikere = true;
        }

        // ProveriDugmice is sent only when an object named "MainPageInterface" exists in the
        // scene.
        if (GameObject.Find("MainPageInterface") != null)
        {
            GameObject.Find("MainPageInterface").SendMessage("ProveriDugmice");
        }

        if (isAlbumFull)
        {
            FullAlbumNotification();
        }

        CheckPageCompletition(StickersList[caughtStickerIndex].PageOnWhichToPlace);

        PlayerPrefsX.SetBoolArray("activeStickers", pomNizAktivni);
        PlayerPrefsX.SetBoolArray("placedStickers", pomNizPostavljeni);

        StickersInterface.GetComponent<StickersInterfaceMain>().PostavljenStikerNaMesto();

        // Adds the new sticker's star anchors and updates the new-sticker count shown by
        // StickersInterfaceMain.
        AddToStarsEffectsList(index);
        ShowNewStickersNumber();
    }

    /// <summary>
    /// By the time this runs, GetStickerToStartPosition has already advanced the queue, so the
    /// album moves to the page of the next sticker to drag; with an empty queue nothing happens.
    /// </summary>
    private void AutoMovePageAfterStickerPlace()
    {
        if (autoMovePage)
        {
            if (indexElementMovingToStartingPos != -1)
            {
                if (tutorialOn)
                {
                    TutorialAutoMovingPage();
                }

                GoToAppropriatePage(StickersList[indexElementMovingToStartingPos].PageOnWhichToPlace);
                EnableAnimationForPlaceholder(indexElementMovingToStartingPos);
            }
        }
    }

    /// <summary>
    /// Keeps the sticker's z and follows the pointer in x and y, plus the offset recorded at grab
    /// time.
    /// </summary>
    private void StickerInHandMethod()
    {
        StickersList[caughtStickerIndex].StickerToPlace.position = new Vector3(Camera.main.ScreenToWorldPoint(
                    Input.mousePosition).x + diffVecStickers.x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y + diffVecStickers.y, StickersList[caughtStickerIndex].StickerToPlace.position.z);
        
        
        StickersList[caughtStickerIndex].StickerToPlace.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
    }

    /// <summary>
    /// Appends every child of slot child 2 with no duplicate check, so calling it twice for the
    /// same sticker adds its anchors twice.
    /// </summary>
    private void AddToStarsEffectsList(int elementIndex)
    {
        for (int i = 0; i < StickersList[elementIndex].PositionToPlace.GetChild(2).childCount; i++)
        {
            starsPositions.Add(StickersList[elementIndex].PositionToPlace.GetChild(2).GetChild(i).transform);
        }
    }

    /// <summary>
    /// Called when the page changes: keeps only anchors of placed stickers on the current page and
    /// restarts the star loop. Example: 7 anchors give maxStarsBeforeReset = 3.
    /// </summary>
    private void RefreshStarsList()
    {
        starsPositions.Clear();

        for (int i = 0; i < StickersList.Count; i++)
        {
            if (StickersList[i].placed)
            {
                if (StickersList[i].PageOnWhichToPlace == currentPageIndex)
                {
                    AddToStarsEffectsList(i);
                }
            }
        }

        starCounter = 0;
        maxStarsBeforeReset = starsPositions.Count / 2;

        showStar = true;
    }

    private void ResetStarsEffectsList()
    {
        starsPositions.Clear();
    }

    /// <summary>
    /// Restarting by name keeps a single star loop even when both RefreshStarsList and
    /// InitializeAlbum trigger it.
    /// </summary>
    private void ShowRandomStar()
    {
        StopCoroutine("ShowRandomStarCor");
        StartCoroutine("ShowRandomStarCor");
    }

    /// <summary>
    /// Picks an outcome, then waits a random time that gets shorter as the page has more anchors,
    /// and triggers itself again through showStar.
    /// </summary>
    private IEnumerator ShowRandomStarCor()
    {
        int pom = 0;

        // With more than 10 anchors the five outcomes give star1 and star2 two chances in five
        // each and nothing one in five; otherwise each of the three outcomes has one chance in
        // three.
        if (starsPositions.Count > 10)
        {
            pom = UnityEngine.Random.Range(0, 5);
        }
        else
        {
            pom = UnityEngine.Random.Range(0, 3);
        }

        switch (pom)
        {
            case 0:
                InstantiateStar(star1);
                break;
            case 1:
                InstantiateStar(star2);
                break;
            case 2: break;
            case 3: InstantiateStar(star2); break;
            case 4: InstantiateStar(star1); break;
        }

        float lowerBound = 0.05f;
        float upperBound = 0.8f;

        // Example: 12 anchors fall in the below-15 band, so the next star comes after 0.6 to 1.4
        // s; the below-21 band only catches a count of exactly 20.
        if (starsPositions.Count < 5)
        {
            lowerBound = 1.0f;
            upperBound = 1.8f;
        }
        else if (starsPositions.Count < 10)
        {
            lowerBound = 0.8f;
            upperBound = 1.6f;
        }
        else if (starsPositions.Count < 15)
        {
            lowerBound = 0.6f;
            upperBound = 1.4f;
        }
        else if (starsPositions.Count < 20)
        {
            lowerBound = 0.4f;
            upperBound = 1.2f;
        }
        else if (starsPositions.Count < 21)
        {
            lowerBound = 0.25f;
            upperBound = 1.0f;
        }
        else if (starsPositions.Count < 25)
        {
            lowerBound = 0.1f;
            upperBound = 0.8f;
        }
        else
        {
            lowerBound = 0.05f;
            upperBound = 0.6f;
        }

        yield return new WaitForSeconds(UnityEngine.Random.Range(lowerBound, upperBound));

        showStar = true;
    }

    private void InstantiateStar(GameObject go)
    {
        if (pages[currentPageIndex].gameObject.activeInHierarchy)
        {
        }
    }

    /// <summary>
    /// Sends the pages parent to x = -index × width. Example with a width of 5.625: index 3 targets
    /// -16.875. If the parent is already exactly there, it is pinned and PageMovedTo runs at once;
    /// otherwise PageMovedTo runs when the slide arrives. The index is not range-checked here.
    /// </summary>
    private void GoToAppropriatePage(int index)
    {
        currentPosition = pages[0].transform.parent.localPosition;

        float distance = Gornje_Desno_Cose.x - Donje_Levo_Cose.x;

        if (currentPosition.x != (index * -distance))
        {
            targetPosition.x = -index * distance;
            targetPageIndex = index;

            moving = true;
        }
        else
        {
            // In this branch targetPageIndex is set to the current page rather than index, so the
            // instant case does not change currentPageIndex.
            targetPosition.x = currentPosition.x;
            targetPageIndex = currentPageIndex;

            pages[0].transform.parent.localPosition = targetPosition;

            moving = false;

            Debug.Log("JEL OVDENAK ");
            PageMovedTo(index);
        }

        Debug.Log("Index stranice je: " + index);
    }

    /// <summary>
    /// Public button entry; on the first page it does nothing.
    /// </summary>
    public void MoveToLeftPage()
    {
        var index = currentPageIndex;

        if (currentPageIndex > 0)
        {
            index--;
            GoToAppropriatePage(index);
        }

        Debug.Log("Index stranice je: " + index);
    }

    /// <summary>
    /// Public button entry; it moves only while currentPageIndex is below 9, so index 9 is the last
    /// page it reaches.
    /// </summary>
    public void MoveToRightPage()
    {
        var index = currentPageIndex;

        if (currentPageIndex < 9)
        {
            index++;
            GoToAppropriatePage(index);
        }

        Debug.Log("Index stranice je: " + index);
    }

    public void SetNamesAndTypesOfStickers()
    {
       
    }

    /// <summary>
    /// Jumps to the page without a slide. y and z come from the last recorded currentPosition; both
    /// page indices are set, the star list is rebuilt and the page title is updated.
    /// </summary>
    public void GoToAppropriatePageInstant(int index)
    {
        Debug.Log("GoToAppropriatePageInstant");

        float distance = Gornje_Desno_Cose.x - Donje_Levo_Cose.x;

        targetPosition = currentPosition;
        targetPosition.x = -index * distance;

        pages[0].transform.parent.localPosition = targetPosition;

        currentPosition = targetPosition;
        currentPageIndex = index;
        targetPageIndex = index;

        RefreshStarsList();

        PageMovedTo(currentPageIndex);
    }

    /// <summary>
    /// Runs one second after enable; pageAnimators must be in the same order as pages.
    /// </summary>
    private void CheckAnimatorsAgain()
    {
        for (int i = 0; i < pageAnimators.Length; i++)
        {
            if (i == currentPageIndex)
            {
                pageAnimators[i].SetBool("aktivan", true);
            }
            else
            {
                pageAnimators[i].SetBool("aktivan", false);
            }
        }
    }

    /// <summary>
    /// Pages 0, 1, 3, 4 and 5 show outfitIco; every other index shows diamondsIco.
    /// </summary>
    private void SetRewardIco(int page)
    {
        if (page == 0 || page == 1 || page == 3 || page == 4 || page == 5)
        {
            diamondsIco.SetActive(false);
            outfitIco.SetActive(true);
        }
        else
        {
            diamondsIco.SetActive(true);
            outfitIco.SetActive(false);
        }
    }

    /// <summary>
    /// Updates what depends on the current page: PageInfoDialog's static page number, the reward
    /// icon, the one-based counter text and the page title. Example: index 0 shows "1/10".
    /// </summary>
    private void PageMovedTo(int index)
    {
        Debug.Log("PageMovedTo " + index);
        PageInfoDialog.pageInfoNumber = index;
        SetRewardIco(index);

        currentPageText.text = (index + 1).ToString() + "/10";

        // Each page index maps to a fixed text id, not in ascending order; an index outside 0 to 9
        // leaves the previous title in place.
        switch (index)
        {
            case 0:
                currentPageNameText.text = xmlStickers.VratiMiTekst(30);
                break;
            case 1:
                currentPageNameText.text = xmlStickers.VratiMiTekst(31);
                break;
            case 2:
                currentPageNameText.text = xmlStickers.VratiMiTekst(35);
                break;
            case 3:
                currentPageNameText.text = xmlStickers.VratiMiTekst(32);
                break;
            case 4:
                currentPageNameText.text = xmlStickers.VratiMiTekst(33);
                break;
            case 5:
                currentPageNameText.text = xmlStickers.VratiMiTekst(34);
                break;
            case 6:
                currentPageNameText.text = xmlStickers.VratiMiTekst(36);
                break;
            case 7:
                currentPageNameText.text = xmlStickers.VratiMiTekst(38);
                break;
            case 8:
                currentPageNameText.text = xmlStickers.VratiMiTekst(39);
                break;
            case 9:
                currentPageNameText.text = xmlStickers.VratiMiTekst(37);
                break;
        }

        if (tutorialOn)
        {
            TutorialPageMovedTo(index);
        }
    }

    /// <summary>
    /// Builds the album state from PlayerPrefs: loads the saved arrays, optionally opens a pack and
    /// merges it, lays out placed and waiting stickers, builds the page-sorted queue and saves the
    /// active and duplicate arrays. Called from OnEnable with openBagOfStickers taken from
    /// "OpenStickerBag".
    /// </summary>
    public void InitializeAlbum(bool openBagOfStickers)
    {
        #region PromenljivezaInicijalizovanje
        int[] duplicateAmounts = PlayerPrefsX.GetIntArray("duplicateStickers", 0, StickersList.Count);
        bool[] activeStickers = PlayerPrefsX.GetBoolArray("activeStickers", false, StickersList.Count);
        #endregion

        #region Prilagodjavanje i novih stikera u odnosu na prethodnu verziju
        // A saved array shorter than StickersList is copied into a full-length array whose extra
        // entries are 0. Example: 80 saved entries with 90 stickers keeps the first 80 and zeroes
        // the last 10.
        if (duplicateAmounts.Length < StickersList.Count)
        {
            int originalLength = duplicateAmounts.Length;
            int[] pomNiz = new int[duplicateAmounts.Length];

            for (int i = 0; i < pomNiz.Length; i++)
            {
                pomNiz[i] = duplicateAmounts[i];
            }

            duplicateAmounts = new int[StickersList.Count];

            for (int i = 0; i < duplicateAmounts.Length; i++)
            {
                if (i < pomNiz.Length)
                {
                    duplicateAmounts[i] = pomNiz[i];
                }
                else
                {
                    duplicateAmounts[i] = 0;
                }
            }
        }

        // The same lengthening for the active flags, with the extra entries false.
        if (activeStickers.Length < StickersList.Count)
        {
            int originalLength = activeStickers.Length;
            bool[] pomNiz = new bool[activeStickers.Length];

            for (int i = 0; i < pomNiz.Length; i++)
            {
                pomNiz[i] = activeStickers[i];
            }

            activeStickers = new bool[StickersList.Count];

            for (int i = 0; i < activeStickers.Length; i++)
            {
                if (i < pomNiz.Length)
                {
                    activeStickers[i] = pomNiz[i];
                }
                else
                {
                    activeStickers[i] = false;
                }
            }
        }
        #endregion

        LogujIntegerNiz("Raniji duplikati : ", duplicateAmounts);
        LogujDobijeneSlicice("Ranije nezalepljene slicice : ", activeStickers);

        // "bagOfStickersCount" counts packs opened so far; it grows by one only when a pack is
        // opened here.
        int bagCounter = PlayerPrefs.GetInt("bagOfStickersCount", 0);

        if (openBagOfStickers)
        {
            bagCounter++;
        }

        // The tutorial runs only for the first pack, before "bioTutorijal" exists. It is decided
        // before TestOpeningStickerPack runs because that method reads tutorialOn to keep special
        // rare and epic stickers out of the draw.
        if (bagCounter == 1 && !PlayerPrefs.HasKey("bioTutorijal"))
        {
            EnableTutorial(true);
        }
        else
        {
            EnableTutorial(false);
        }

        PlayerPrefs.SetInt("bagOfStickersCount", bagCounter);

        Debug.Log("kesica : " + bagCounter);



        // With no pack opened this array stays all false, so every sticker's newestSticker is
        // cleared.
        bool[] pomNiz2 = new bool[StickersList.Count];

        if (openBagOfStickers)
        {
            pomNiz2 = TestOpeningStickerPack();
        }

        for (int i = 0; i < pomNiz2.Length; i++)
        {
            if (pomNiz2[i]) // dobio je kesicicu postavi neko vreme da je stiker najnoviji
            {
                StickersList[i].newestSticker = true;
            }
            else
            {
                StickersList[i].newestSticker = false;
            }
        }

        LogujDobijeneSlicice("U kesici su sledece slicice : ", pomNiz2);

        // Merging the pack: a drawn sticker that is already waiting to be placed adds one to its
        // duplicate count, any other drawn sticker becomes active. Example: sticker 7 already
        // active and drawn again goes from 0 to 1 duplicates.
        for (int i = 0; i < pomNiz2.Length; i++)
        {
            if (activeStickers[i] && pomNiz2[i])
            {
                Debug.Log("Nije zalepio slicicu a dobio je ponovo : " + i);
                duplicateAmounts[i]++;
            }
            else if (pomNiz2[i])
            {
                activeStickers[i] = true;
            }
        }

        bool[] placedStickers = PlayerPrefsX.GetBoolArray("placedStickers", false, StickersList.Count);

        #region Prilagodjavanje i novih stikera u odnosu na prethodnu verziju
        // The saved placed flags are lengthened the same way, with the extra entries false.
        if (placedStickers.Length < StickersList.Count)
        {
            int originalLength = placedStickers.Length;
            bool[] pomNiz = new bool[placedStickers.Length];

            for (int i = 0; i < pomNiz.Length; i++)
            {
                pomNiz[i] = placedStickers[i];
            }

            placedStickers = new bool[StickersList.Count];

            bool allIsPlaced = true;
            for (int i = 0; i < placedStickers.Length; i++)
            {
                if (i < pomNiz.Length)
                {
                    placedStickers[i] = pomNiz[i];
                }
                else
                {
                    placedStickers[i] = false;
                }

                if (!placedStickers[i])
                {
                    Debug.Log("not placed sticker : " + i);
                    allIsPlaced = false;
                }
            }

            if (allIsPlaced)
            {
                FullAlbumNotification();
            }
        }
        #endregion

        LogujDobijeneSlicice("zalepljene slicice : ", placedStickers);

        // The star anchors are rebuilt below from the placed stickers.
        ResetStarsEffectsList();

        for (int i = 0; i < StickersList.Count; i++)
        {
            // StickersRes values replace the inspector values only for indexes its arrays cover.
            if (i < StickersRes.offsets.Length)
            {
                StickersList[i].offsetForStickerStartPos = StickersRes.offsets[i];
            }

            if (i < StickersRes.startingRotation.Length)
            {
                StickersList[i].startZRotation = 0.0f;
            }

            if (i < StickersRes.StickersNames.Length)
            {
                StickersList[i].StickerName = StickersRes.StickersNames[i];
            }

            #region Postavljanje active stikera
            if (activeStickers[i])
            {
                StickersList[i].active = true;
            }
            else
            {
                StickersList[i].active = false;
            }
            #endregion

            // A drawn sticker that was already placed counts as a duplicate here, and its active
            // flag is cleared again below. Example: placed sticker 3 drawn again becomes active in
            // the merge, gains one duplicate here, and is saved as inactive.
            if (activeStickers[i] && placedStickers[i])
            {
                duplicateAmounts[i]++;
            }

            // Lays a placed sticker into its slot the same way StickerPlaced does, without writing
            // PlayerPrefs, and adds its star anchors.
            if (placedStickers[i])
            {
                StickersList[i].placed = true;

                StickersList[i].StickerToPlace.position = StickersList[i].PositionToPlace.transform.position;
                StickersList[i].StickerToPlace.transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                StickersList[i].StickerToPlace.transform.GetChild(0).GetChild(0).localScale =
                                        new Vector3(StickersList[i].PositionToPlace.transform.localScale.x, StickersList[i].PositionToPlace.transform.localScale.y, 1.0f);
                StickersList[i].StickerToPlace.transform.GetChild(0).GetChild(0).localRotation =
                                        StickersList[i].PositionToPlace.transform.localRotation;

                StickersList[i].StickerToPlace.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));

                // Slot child 3 is moved out of the slot so it stays visible after the slot is
                // deactivated.
                if (StickersList[i].PositionToPlace.childCount > 3)
                {
                    StickersList[i].PositionToPlace.GetChild(3).gameObject.SetActive(true);
                    StickersList[i].PositionToPlace.GetChild(3).SetParent(StickersList[i].PositionToPlace.parent, true);
                }

                StickersList[i].PositionToPlace.gameObject.SetActive(false);
                StickersList[i].StickerToPlace.gameObject.SetActive(true);
                StickersList[i].active = false;
                StickersList[i].StickerToPlace.transform.parent = StickersList[i].PositionToPlace.transform.parent.parent;
                StickersList[i].StickerToPlace.transform.GetComponent<BoxCollider>().enabled = false;

                AddToStarsEffectsList(i);
                showStar = true;
            }
            else
            {
                // An unplaced sticker gets its slot's scale and rotation on its sprite; its
                // position is set later if it is queued.
                StickersList[i].StickerToPlace.transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                StickersList[i].StickerToPlace.transform.GetChild(0).GetChild(0).localScale =
                                        new Vector3(StickersList[i].PositionToPlace.transform.localScale.x, StickersList[i].PositionToPlace.transform.localScale.y, 1.0f);
                StickersList[i].StickerToPlace.transform.GetChild(0).GetChild(0).localRotation =
                    StickersList[i].PositionToPlace.transform.localRotation;

                StickersList[i].StickerToPlace.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));

                StickersList[i].placed = false;
            }
        }

        IndexesOfStickersToPlace.Clear();

        #region Nalazenje kojoj stranici pripada koji stiker
        // Finds each sticker's page by searching every page's child 1 for its slot; if a slot
        // appeared under two pages, the last page would win.
        for (int i = 0; i < StickersList.Count; i++)
        {
            for (int j = 0; j < pages.Count; j++)
            {
                for (int k = 0; k < pages[j].transform.GetChild(1).childCount; k++)
                {
                    if (StickersList[i].PositionToPlace == pages[j].transform.GetChild(1).GetChild(k))
                    {
                        StickersList[i].PageOnWhichToPlace = j;
                    }
                }
            }

            // Only waiting stickers are switched on here; stickers that are neither placed nor
            // active keep their current active state.
            if (!StickersList[i].placed && StickersList[i].active)
            {
                StickersList[i].StickerToPlace.gameObject.SetActive(true);
            }

            // Rebuilds the saved active flags from StickersList, so placed stickers are saved as
            // inactive.
            if (StickersList[i].active)
            {
                activeStickers[i] = true;

                #region Dodavanje slicice u listu slicica koje ce biti za lepljenje
                IndexesOfStickersToPlace.Add(i);
                #endregion
            }
            else
            {
                activeStickers[i] = false;
            }
        }
        #endregion
        #region Sortiranje lsite indexa po slicicama
        // Sorted by page so the player is handed stickers page by page.
        IndexesOfStickersToPlace = ArrangeByPageListOfIndexesStickersToPlace(IndexesOfStickersToPlace);
        #endregion

        #region Postavljanje imena stikera 
        var numberOfActive = IndexesOfStickersToPlace.Count;

        HideCurrentStickerName();
        #endregion

        if (numberOfActive > 0)
        {
            MainPageInterface.nemaStikere = false;
            Debug.Log("GoToAppropriatePageInstant: nema stikere false");

            #region Stavljanje imena stikera
            Debug.Log("AAAAA: numberOfActive > 0");

            #region Podesavanje pozicija slicica
            // First queued sticker: at its waiting position with its collider on. Second: one unit
            // past the right screen edge with its collider off. The rest: two units plus their x
            // offset past the edge. Example with the corner at (2.8, -5) and offset (1, 1): (1.8,
            // -4), (3.8, -4) and (5.8, -4).
            for (int i = 0; i < numberOfActive; i++)
            {
                int index = IndexesOfStickersToPlace[i];
                Vector3 postionForStartingSticker = new Vector3(Donje_Desno_Cose.x - StickersList[index].offsetForStickerStartPos.x,
                      Donje_Desno_Cose.y + StickersList[index].offsetForStickerStartPos.y, StickersList[index].StickerToPlace.transform.position.z);
                Vector3 postionForNextSticker = new Vector3(Donje_Desno_Cose.x + 1.0f,
                      Donje_Desno_Cose.y + StickersList[index].offsetForStickerStartPos.y, StickersList[index].StickerToPlace.transform.position.z);
                Vector3 postionForOtherStickers = new Vector3(Donje_Desno_Cose.x + 2.0f + StickersList[index].offsetForStickerStartPos.x,
                      Donje_Desno_Cose.y + StickersList[index].offsetForStickerStartPos.y, StickersList[index].StickerToPlace.transform.position.z);

                if (i == 0) // u prvom krugu
                {
                    StickersList[index].StickerToPlace.transform.position = postionForStartingSticker;
                    StickersList[index].StickerToPlace.transform.GetComponent<BoxCollider>().enabled = true;

                    ShowCurrentStickerName(index);
                }
                else if (i == 1) //drugi element ovde staviti skroz napolje kako se ne bi dohvatao
                {
                    indexNextElement = index;

                    StickersList[index].StickerToPlace.transform.position = postionForNextSticker;
                    StickersList[index].StickerToPlace.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                    StickersList[index].StickerToPlace.transform.GetComponent<BoxCollider>().enabled = false;
                }
                else //ovi ostali ovde da ih stavim
                {
                    StickersList[index].StickerToPlace.transform.position = postionForOtherStickers;
                    StickersList[index].StickerToPlace.transform.GetComponent<BoxCollider>().enabled = false;
                }

                //ovde cu pokusati da jednu prvu stranicu namestim da se prikazuje
                if (autoMovePage)
                {
                    // Only with autoMovePage is the first queued sticker recorded as current and
                    // the album jumped to its page.
                    if (i == 0)
                    {
                        indexElementMovingToStartingPos = index;
                        GoToAppropriatePageInstant(StickersList[index].PageOnWhichToPlace);

                        EnableAnimationForPlaceholder(index);

                        if (tutorialOn)
                        {
                            TutorialStickerReady();
                        }
                    }
                }
            }
            #endregion
            #endregion
        }
        else
        {
            Debug.Log("GoToAppropriatePageInstant: nema stikere true");
            MainPageInterface.nemaStikere = true;
            Debug.Log("GoToAppropriatePageInstant: " + Konstante.kojiEkranOtvoritiGameStone);
            GoToAppropriatePageInstant(Konstante.kojiEkranOtvoritiGameStone);
        }

        if (GameObject.Find("MainPageInterface") != null)
        {
            GameObject.Find("MainPageInterface").SendMessage("ProveriDugmice");
        }

        Konstante.kojiEkranOtvoritiGameStone = 0;
        // Only the active and duplicate arrays are saved here; the placed flags are written by
        // StickerPlaced.
        PlayerPrefsX.SetBoolArray("activeStickers", activeStickers);
        PlayerPrefsX.SetIntArray("duplicateStickers", duplicateAmounts);

        ShowDuplicatesNumber();
        ShowNewStickersNumber();

        LogujIntegerNiz("duplikati posle otvaranja kesice : ", duplicateAmounts);
        LogujDobijeneSlicice("nezalepljene slicice : ", activeStickers);
    }

    #region Sortiranje indexa
    /// <summary>
    /// Bubble sort on page numbers that swaps the sticker indexes in step. Swaps happen only on a
    /// strictly greater page, so stickers on the same page keep their relative order. Example:
    /// indexes [3, 12, 5] on pages [0, 1, 0] become [3, 5, 12]. The list passed in is reordered in
    /// place and returned.
    /// </summary>
    private System.Collections.Generic.List<int> ArrangeByPageListOfIndexesStickersToPlace(System.Collections.Generic.List<int> listOfIndexes)
    {
        List<int> pagesIndexes = new List<int>();

        for (int i = 0; i < listOfIndexes.Count; i++)
        {
            pagesIndexes.Add(StickersList[listOfIndexes[i]].PageOnWhichToPlace);
        }

        int pomocniInteger = 0;
        int pomocniInteger2 = 0;
        for(int j = 0; j < listOfIndexes.Count; j++)
        {
            for (int i = 0; i < listOfIndexes.Count - 1; i++)
            {
                if (pagesIndexes[i] > pagesIndexes[i + 1])
                {
                    pomocniInteger = pagesIndexes[i + 1];
                    pagesIndexes[i + 1] = pagesIndexes[i];
                    pagesIndexes[i] = pomocniInteger;

                    pomocniInteger2 = listOfIndexes[i + 1];
                    listOfIndexes[i + 1] = listOfIndexes[i];
                    listOfIndexes[i] = pomocniInteger2;
                }
            }
        }

        LogujIntegerNiz("stranice : ", pagesIndexes.ToArray());
        LogujIntegerNiz("lista indekasa : ", listOfIndexes.ToArray());

        return listOfIndexes;
    }
    #endregion



    /// <summary>
    /// Draws aktivirajKolikoStikera different stickers without replacement and returns one flag per
    /// sticker in StickersList order.
    /// </summary>
    private bool[] TestOpeningStickerPack()
    {
        bool[] pomNiz = new bool[StickersList.Count];

        #region Napravi liste za rarityje
        List<int> listOfCommon = new List<int>();
        List<int> listOfRare = new List<int>();
        List<int> listOfEpic = new List<int>();

        for (int i = 0; i < StickersList.Count; i++)
        {
            if (StickersList[i].Type == StickerType.Common)
            {
                listOfCommon.Add(i);
            }
            else if (StickersList[i].Type == StickerType.Rare)
            {
                // During the tutorial, special rare and epic stickers are left out of the pools;
                // special common stickers still take part.
                if (!tutorialOn)
                {
                    listOfRare.Add(i);
                }
                else if (!StickersList[i].specialSticker)
                {
                    listOfRare.Add(i);
                }
                else
                {
                    Debug.Log("------- A VOLEO SAM DA STAVIM NA PRAVO MESTO RARE -------");
                }
            }
            else if (StickersList[i].Type == StickerType.Epic)
            {
                if (!tutorialOn)
                {
                    listOfEpic.Add(i);
                }
                else if (!StickersList[i].specialSticker)
                {
                    listOfEpic.Add(i);
                }
                else
                {
                    Debug.Log("------- A VOLEO SAM DA STAVIM NA PRAVO MESTO EPIC -------");
                }
            }
        }
        #endregion

        #region Logika za slepljivanje odredjenih stikera u odnosu na proseke
        int numberOfRare = listOfRare.Count;
        int numberOfEpic = listOfEpic.Count;

        var selectedRare = 0;
        var selectedEpic = 0;

        // True when the stored count "brojKesicaIzShopa" is above 0; it changes the rolls below.
        bool secondBagOrMore = true;

        int tempBrojKesica = PlayerPrefs.GetInt("brojKesicaIzShopa", 0);

        if (tempBrojKesica > 0)
        {
            secondBagOrMore = true;
        }
        else
        {
            secondBagOrMore = false;
        }



        // Each roll in 0 to 89 picks a tier: below 60 common, 60 to 79 rare, 80 to 89 epic. A rare
        // or epic roll falls back to a common once that tier has been drawn as many times as its
        // pool had stickers. With brojKesicaIzShopa above 0, the first two picks roll common, the
        // third rare and the fourth epic.
        for (int i = 0; i < aktivirajKolikoStikera; i++)
        {
            // Random.Range with ints excludes the upper bound, so 90 is never rolled.
            int randomPercent = UnityEngine.Random.Range(0, 90);

            if (secondBagOrMore)
            {
                if (i < 2)
                {
                    randomPercent = UnityEngine.Random.Range(0, 60);
                }
                else if (i == 2)
                {
                    randomPercent = UnityEngine.Random.Range(60, 80);
                }
                else
                {
                    randomPercent = UnityEngine.Random.Range(80, 90);
                }
            }

            if (randomPercent < 60)
            {
                int index = UnityEngine.Random.Range(0, listOfCommon.Count);
                int chosedIndex = listOfCommon[index];
                // Removing the chosen entry means the same sticker cannot appear twice in one
                // pack.
                listOfCommon.RemoveAt(index);
                pomNiz[chosedIndex] = true;
            }
            else if (randomPercent < 80 && selectedRare < numberOfRare)
            {
                selectedRare++;
                int index = UnityEngine.Random.Range(0, listOfRare.Count);
                int chosedIndex = listOfRare[index];
                listOfRare.RemoveAt(index);
                pomNiz[chosedIndex] = true;
            }
            else if (randomPercent < 80 && selectedRare >= numberOfRare)
            {
                selectedRare++;
                int index = UnityEngine.Random.Range(0, listOfCommon.Count);
                int chosedIndex = listOfCommon[index];
                listOfCommon.RemoveAt(index);
                pomNiz[chosedIndex] = true;
            }
            else if (randomPercent < 90 && selectedEpic < numberOfEpic)
            {
                selectedEpic++;
                int index = UnityEngine.Random.Range(0, listOfEpic.Count);
                int chosedIndex = listOfEpic[index];
                listOfEpic.RemoveAt(index);
                pomNiz[chosedIndex] = true;
            }
            else
            {
                selectedEpic++;
                int index = UnityEngine.Random.Range(0, listOfCommon.Count);
                int chosedIndex = listOfCommon[index];
                listOfCommon.RemoveAt(index);
                pomNiz[chosedIndex] = true;
            }
        }
        #endregion

        return pomNiz;
    }

    private void ShowDuplicatesNumber()
    {
        StickersInterface.GetComponent<StickersInterfaceMain>().ReadAndShowDuplicatesNumber();
    }

    private void ShowNewStickersNumber()
    {
        StickersInterface.GetComponent<StickersInterfaceMain>().ReadAndShowNewStickersNumber();
    }

    private void ShowCurrentStickerName(int index)
    {
        StickersInterface.GetComponent<StickersInterfaceMain>().ShowStickerToPlaceName(StickersList[index].StickerName);
    }

    /// <summary>
    /// Clears the name by passing an empty string.
    /// </summary>
    private void HideCurrentStickerName()
    {
        StickersInterface.GetComponent<StickersInterfaceMain>().HideStickerToPlaceName(string.Empty);
    }

    /// <summary>
    /// Only writes a log line; no UI is shown from here.
    /// </summary>
    private void FullAlbumNotification()
    {
        Debug.Log("C\nO\nN\nG\nR\nA\nT\nU\nL\nA\nT\nI\nO\nN\nS");
    }

    #region Tutorijal
    /// <summary>
    /// Turning the tutorial off hides both hands; turning it on shows nothing until
    /// CheckHandEligibility runs.
    /// </summary>
    private void EnableTutorial(bool enable)
    {
        tutorialOn = enable;

        if (!tutorialOn)
        {
            EnableMovingHandForTutorial(false);
            EnableStandingHandForTutorial(false);
        }
    }

    // vise mi odgovara ovaj nacin posmatranja tutorijala
    private void TutorialMouseDownOnStickers()
    {
        tutStickerInPosition = false;
        EnableMovingHandForTutorial(false);
    }
    /// <summary>
    /// Touching a page marks it as not the right page until a page move tells otherwise.
    /// </summary>
    private void TutorialMouseDownOnPages()
    {
        tutAppropriatePageOn = false;
        EnableMovingHandForTutorial(false);
    }
    /// <summary>
    /// During an automatic slide the standing hand is left alone by CheckHandEligibility.
    /// </summary>
    private void TutorialAutoMovingPage()
    {
        tutAppropriatePageOn = false;
        tutAutoMovingPage = true;
        EnableMovingHandForTutorial(false);
    }
    private void TutorialStickerReleasedFarFromDest()
    {
        tutStickerInPosition = true;
        CheckHandEligibility();
    }
    private void TutorialStickerReady()
    {
        tutStickerInPosition = true;
        CheckHandEligibility();
    }
    /// <summary>
    /// Only sets tutAppropriatePageOn to true, when the page reached is the page of the sticker
    /// waiting to be dragged; page touches and automatic moves clear it.
    /// </summary>
    private void TutorialPageMovedTo(int index)
    {
        tutAutoMovingPage = false;
        tutCurrentPage = index;

        if (indexElementMovingToStartingPos != -1 &&
            StickersList[indexElementMovingToStartingPos].PageOnWhichToPlace == tutCurrentPage)
        {
            tutAppropriatePageOn = true;
        }

        CheckHandEligibility();
    }

    /// <summary>
    /// Sticker ready on its own page: the moving hand shows the path from sticker to slot. Sticker
    /// ready elsewhere and no automatic slide: the standing hand shows. Otherwise the standing hand
    /// is hidden.
    /// </summary>
    private void CheckHandEligibility()
    {
        if (tutStickerInPosition && tutAppropriatePageOn) // ruka nek se pomera
        {
            if (indexElementMovingToStartingPos != -1)
            {
                SetUpTutorialParams(indexElementMovingToStartingPos);
                EnableMovingHandForTutorial(true);
            }
        }
        else if (tutStickerInPosition && !tutAppropriatePageOn && !tutAutoMovingPage) // ruka nek stoji
        {
            if (indexElementMovingToStartingPos != -1)
            {
                EnableStandingHandForTutorial(true);
            }
        }
        else if (tutStickerInPosition && !tutAppropriatePageOn) // ruka nek nestoji
        {
            if (indexElementMovingToStartingPos != -1)
            {
                EnableStandingHandForTutorial(false);
            }
        }
        else
        {
            EnableStandingHandForTutorial(false);
        }
    }

    /// <summary>
    /// TutorialParent is activated in both branches; StickersTutorial turns the hand itself on or
    /// off.
    /// </summary>
    private void EnableMovingHandForTutorial(bool enable)
    {
        if (enable)
        {
            TutorialParent.gameObject.SetActive(true);
            TutorialParent.GetComponent<StickersTutorial>().ActivateHand();
        }
        else
        {
            TutorialParent.gameObject.SetActive(true);
            TutorialParent.GetComponent<StickersTutorial>().DeactivateHand();
        }
    }

    private void EnableStandingHandForTutorial(bool enable)
    {
        Debug.Log("Standing hand");

        if (enable)
        {
            TutorialParent.gameObject.SetActive(true);
            TutorialParent.GetComponent<StickersTutorial>().ActivateStandingHand();
        }
        else
        {
            TutorialParent.gameObject.SetActive(true);
            TutorialParent.GetComponent<StickersTutorial>().DeactivateStandingHand();
        }
    }

    /// <summary>
    /// Gives the hand the sticker's current world position and its slot's position as its path.
    /// </summary>
    private void SetUpTutorialParams(int stickerIndex)
    {
        TutorialParent.GetComponent<StickersTutorial>().SetStartAndEndPosition(StickersList[stickerIndex].StickerToPlace.transform.position, StickersList[stickerIndex].PositionToPlace.transform.position);
    }
    #endregion

    /// <summary>
    /// Sets the frame-rate target, sorts the screen into an aspect bucket and computes the
    /// world-space corners that page spacing and sticker positions use.
    /// </summary>
    private void CheckSettings()
    {
        Application.targetFrameRate = 300;

        telefon = true;

        int sirina = Screen.width;
        int visina = Screen.height;

        kolicnik = (float)visina / (float)sirina;

        // Example ratios: 1920 × 1080 portrait is 1.78 and 2340 × 1080 is 2.17, both _9_16; 1280 ×
        // 800 is 1.6, _10_16; 2048 × 1536 is 1.33, _3_4.
        if (kolicnik > 1.71f)
        {
            myAspectRatio = AspecRatio._9_16;
        }
        else if (kolicnik > 1.61f)
        {
            myAspectRatio = AspecRatio._9_15;
        }
        else if (kolicnik > 1.51f)
        {
            myAspectRatio = AspecRatio._10_16;
        }
        else if (kolicnik > 1.41f)
        {
            myAspectRatio = AspecRatio._10_15;
        }
        else
        {
            myAspectRatio = AspecRatio._3_4;
        }

        Vector3 vektor1 = new Vector3(0, 0, 0);
        Vector3 vektor2 = new Vector3(Screen.width, Screen.height, 0);

        // The other two corners are built from these two, so all four describe the visible
        // rectangle for the main camera.
        Donje_Levo_Cose = Camera.main.ScreenToWorldPoint(vektor1);
        Gornje_Desno_Cose = Camera.main.ScreenToWorldPoint(vektor2);
        Gornje_Levo_Cose.x = Donje_Levo_Cose.x;
        Gornje_Levo_Cose.y = Gornje_Desno_Cose.y;
        Donje_Desno_Cose.x = Gornje_Desno_Cose.x;
        Donje_Desno_Cose.y = Donje_Levo_Cose.y;
    }

    /// <summary>
    /// Example: [0, 2, 1] logs as "|0|2|1" after the prefix.
    /// </summary>
    private void LogujIntegerNiz(string preNiza, int[] niz)
    {
        string text = string.Empty;
        for (int i = 0; i < niz.Length; i++)
        {
            text = text + "|" + niz[i];
        }
        Debug.Log(preNiza + text);
    }

    /// <summary>
    /// Logs the indexes of true entries. Example: [false, true, true] logs as "|1|2".
    /// </summary>
    private void LogujDobijeneSlicice(string preNiza, bool[] niz)
    {
        string text = string.Empty;
        for (int i = 0; i < niz.Length; i++)
        {
            if (niz[i])
            {
                text = text + "|" + i;
            }
        }
        Debug.Log(preNiza + text);
    }





    /// <summary>
    /// Logs one line per sticker with its index, type and name.
    /// </summary>
    public void LogujImenaITipoveStickera()
    {
        string text = string.Empty;
        for (int i = 0; i < StickersList.Count; i++)
        {
            if (StickersList[i].Type == StickerType.Common)
            {
                text += "common sticker : " + i + " named : " + StickersList[i].StickerName + "\n";
            }
            else if (StickersList[i].Type == StickerType.Rare)
            {
                text += "rare sticker : " + i + " named : " + StickersList[i].StickerName + "\n";
            }
            if (StickersList[i].Type == StickerType.Epic)
            {
                text += "epic sticker : " + i + " named : " + StickersList[i].StickerName + "\n";
            }
        }
        Debug.Log("stikeri : \n" + text);
    }

    /// <summary>
    /// Copies each sticker's image to its draggable sprite, its slot and the slot's child 1, just
    /// as InitializeSprites does at runtime.
    /// </summary>
    public void FixStickers()
    {
        string text = string.Empty;
        for (int i = 0; i < StickersList.Count; i++)
        {
            // setovanje slika za animatore i u lepljenju samom
            StickersList[i].StickerToPlace.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = StickersList[i].stickerImage;
            StickersList[i].PositionToPlace.GetComponent<SpriteRenderer>().sprite = StickersList[i].stickerImage;
            StickersList[i].PositionToPlace.GetChild(1).GetComponent<SpriteRenderer>().sprite = StickersList[i].stickerImage;
        }
        Debug.Log("stikeri : \n" + text);
    }

    /// <summary>
    /// Nine stickers per page by list order, using integer division: indexes 0 to 8 get page 0, 9
    /// to 17 page 1, and 90 stickers fill pages 0 to 9. InitializeAlbum recomputes pages from the
    /// hierarchy at runtime.
    /// </summary>
    public void FixStickersPages()
    {
        for (int i = 0; i < StickersList.Count; i++)
        {
            StickersList[i].PageOnWhichToPlace = i / 9;
        }
    }

    /// <summary>
    /// Child i of holderStickerInBag gets sticker i's image, so the holder needs at least as many
    /// children as StickersList.
    /// </summary>
    public void CopyStickers()
    {
        for (int i = 0; i < StickersList.Count; i++)
        {
            holderStickerInBag.transform.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().sprite = StickersList[i].stickerImage;
        }
    }

    // skini da se otpustaju special nagrade
    public void RemoveSpecial()
    {
        for (int i = 0; i < StickersList.Count; i++)
        {
            StickersList[i].specialSticker = false;
            StickersList[i].specialStickerReward = 0;
        }
    }

    /// <summary>
    /// Loads the sprites of three Resources folders into one array in folder order. For each
    /// sticker, every sprite whose name contains both the sticker's name and "shadow" becomes an
    /// inactive child of the slot at local (0, -0.925, 0) drawn behind it.
    /// </summary>
    public void PlaceShadows()
    {
        var sprites1 = Resources.LoadAll<Sprite>("new/collection 1");
        var sprites2 = Resources.LoadAll<Sprite>("new/collection 2");
        var sprites3 = Resources.LoadAll<Sprite>("new/collection 3");
        var sprites = new Sprite[sprites1.Length + sprites2.Length + sprites3.Length];

        for (int i = 0; i < sprites1.Length; i++)
        {
            sprites[i] = sprites1[i];
        }

        for (int i = 0; i < sprites2.Length; i++)
        {
            sprites[i + sprites1.Length] = sprites2[i];
        }

        for (int i = 0; i < sprites3.Length; i++)
        {
            sprites[i + sprites1.Length + sprites2.Length] = sprites3[i];
        }

        for (int i = 0; i < StickersList.Count; i++)
        {
           for (int j = 0; j < sprites.Length; j++)
            {
                // Matching is by substring, so a sticker whose name is contained in another
                // sticker's name also matches that sticker's sprites, and running this twice adds
                // a second set of children.
                if (sprites[j].name.Contains(StickersList[i].StickerName) && sprites[j].name.Contains("shadow"))
                {
                    var tempSh = new GameObject();
                    // New children come after existing ones: if the slot had three children, the
                    // first one added becomes child 3, the child that StickerPlaced and Update
                    // reveal.
                    tempSh.transform.SetParent(StickersList[i].PositionToPlace, false);
                    tempSh.name = sprites[j].name;
                    tempSh.AddComponent<SpriteRenderer>().sprite = sprites[j];
                    tempSh.transform.localPosition = new Vector3(0.0f, -0.925f, 0.0f);
                    tempSh.GetComponent<SpriteRenderer>().sortingOrder = -1;
                    tempSh.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Fills StickersList in page order from sprite names: for pages 0 to 9, every non-shadow
    /// sprite on that page goes to the next list entry, in load order, taking the page, image, full
    /// name and type.
    /// </summary>
    public void SetStickersFromResources()
    {
        var sprites1 = Resources.LoadAll<Sprite>("new/collection 1");
        var sprites2 = Resources.LoadAll<Sprite>("new/collection 2");
        var sprites3 = Resources.LoadAll<Sprite>("new/collection 3");
        var sprites = new Sprite[sprites1.Length + sprites2.Length + sprites3.Length];

        Debug.Log("sprites1.Lenght : " + sprites1.Length);
        Debug.Log("sprites2.Lenght : " + sprites2.Length);
        Debug.Log("sprites3.Lenght : " + sprites3.Length);
        Debug.Log("sprites.Lenght : " + sprites.Length);

        for (int i = 0; i < sprites1.Length; i++)
        {
            sprites[i] = sprites1[i];
        }

        for (int i = 0; i < sprites2.Length; i++)
        {
            sprites[i + sprites1.Length] = sprites2[i];
        }

        for (int i = 0; i < sprites3.Length; i++)
        {
            sprites[i + sprites1.Length + sprites2.Length] = sprites3[i];
        }


        var indeks = 0;

        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < sprites.Length; j++)
            {


                if (!sprites[j].name.Contains("shadow"))
                {
                    var indexStrane = 0;

                    // The page comes from the name prefix: one digit followed by "." gives that
                    // digit, two characters followed by "." give 10, and one is then subtracted.
                    // Example: "3.x" goes to page 2, "10.x" to page 9; a name matching neither
                    // gets -1, logs an error and is never assigned.
                    if (sprites[j].name.Substring(1, 1).Equals("."))
                    {
                        indexStrane = int.Parse(sprites[j].name.Substring(0, 1));
                    }
                    else if (sprites[j].name.Substring(2, 1).Equals("."))
                    {
                        indexStrane = 10;
                    }

                    indexStrane -= 1;

                    if (indexStrane < 0)
                        Debug.LogError("G R E S K A");

                    if (indexStrane == i)
                    {
                        string imeSlike = sprites[j].name;

                        // The type comes from a substring of the name: "deluxe" gives Epic,
                        // "supreme" gives Rare and "traditional" gives Common; any other name
                        // keeps its existing type and logs an error.
                        if (imeSlike.Contains("deluxe"))
                            StickersList[indeks].Type = StickerType.Epic;
                        else if (imeSlike.Contains("supreme"))
                            StickersList[indeks].Type = StickerType.Rare;
                        else if (imeSlike.Contains("traditional"))
                            StickersList[indeks].Type = StickerType.Common;
                        else
                            Debug.LogError("greska za tip stikera");

                        Debug.Log("Setuje stiker : " + indeks);

                        StickersList[indeks].PageOnWhichToPlace = i;
                        StickersList[indeks].stickerImage = sprites[j];
                        StickersList[indeks].StickerName = imeSlike;

                        indeks++;
                    }
                }
            }
        }
    }
}
