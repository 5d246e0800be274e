/*
 * Runs the menu and a chain of game screens by toggling panel GameObjects and recording the
 * current screen in the static m_typeLocation. Update raycasts mouse releases on the menu or
 * language layer and routes button hits to f_Click. f_Click swaps panels, initialises the chosen
 * game's controller, adjusts the small banner, logs the screen to analytics and plays sounds. Play
 * leads to Game1 and Game2 leads on to Games 3 to 6. Back returns after half a second through
 * f_zadergka, either to Game2 or, from Game2, to the menu.
 */
using UnityEngine;
using System.Collections;
using FenveFen.AdsInterop;

namespace Сircus
{
    public class C_Menu : MonoBehaviour
    {
        /// <summary>
        /// Static, so it holds the last screen chosen by any C_Menu; Update reads it to decide
        /// which layer and tag a click may hit.
        /// </summary>
        public static C_Enums.me_typeLocation m_typeLocation;

        public GameObject mh_Game;
        public GameObject mh_Game1;
        public GameObject mh_Game2;
        public GameObject mh_Game3;
        public GameObject mh_Game4;
        public GameObject mh_Game5;
        public GameObject mh_Game6;
        public GameObject mh_menu;
        public GameObject mh_lang;
        public GameObject PromoUIBox;


        private Ray m_ray;
        private RaycastHit m_rayCast;
        /// <summary>
        /// Bitmasks for layer 5 (Unity's UI layer, value 32) and layer 8 (value 256).
        /// </summary>
        private int layerMaskUI = 1 << 5;
        private int layerMaskLanguages = 1 << 8;

        public Camera m_MainCamera;

        public bool m_ShowBanner;
    
        public QuitMenu quitMenu;

        /// <summary>
        /// Set in Awake with no duplicate check, so the last C_Menu to wake is the one stored.
        /// </summary>
        public static C_Menu instance { get; private set; }

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// f_Init uses C_Sound.instance, so a C_Sound must already have run its Awake.
        /// </summary>
        void Start()
        {
            GoogleAnalytics.Instance.LogScreen("main");
            f_Init();
        }

        void Update()
        {
            // Only mouse-button releases are handled, and only in the Menu and Lang locations;
            // clicks while a game screen is current are ignored here.
            if (Input.GetMouseButtonUp(0))
            {
                Ray ray;
                RaycastHit2D hit;
                switch (m_typeLocation)
                {
                    case C_Enums.me_typeLocation.Menu:
                        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                        // A 2D raycast from the pointer's world point, limited to the UI layer;
                        // the hit counts only when tagged buttons, and its C_Buttons component
                        // supplies the value given to f_Click.
                        hit = Physics2D.Raycast(ray.origin, -Vector2.up, 100f, layerMaskUI);
                        if (hit.collider != null && hit.collider.tag == "buttons")
                        {
                            f_Click(hit.collider.GetComponent<C_Buttons>().f_Click());
                        }
                        break;
                    case C_Enums.me_typeLocation.Lang:
                        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                        hit = Physics2D.Raycast(ray.origin, Vector2.up, 100f, layerMaskLanguages);
                        if (hit.collider != null && hit.collider.tag == "lang")
                        {
                            hit.collider.GetComponent<C_Lang>().f_Click();
                            // Choosing a language closes the language panel, brings back the promo
                            // box and returns to Menu, undoing what the Lang button did.
                            mh_lang.SetActive(false);
                            PromoUIBox.SetActive(true);
                            m_typeLocation = C_Enums.me_typeLocation.Menu;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Puts the scene into its menu state: only the menu panel visible, the language taken from
        /// the device language, and clip 27 of the shared clip list started on the third channel as
        /// looping music.
        /// </summary>
        void f_Init()
        {
            mh_menu.SetActive(true);
            mh_Game.SetActive(false);
            mh_Game1.SetActive(false);
            mh_Game2.SetActive(false);
            mh_Game3.SetActive(false);
            mh_Game4.SetActive(false);
            mh_Game5.SetActive(false);
            mh_Game6.SetActive(false);
            mh_lang.SetActive(false);
            C_Sound.instance.f_ChangeLang(C_Sound.f_GetLang());
            m_typeLocation = C_Enums.me_typeLocation.Menu;

            C_Sound.instance.f_PlayAction3(27);
            C_Sound.instance.mh_audioAction3.loop = true;
        }
        
        /// <summary>
        /// Falls back to a C_Sound on this same object when the static instance is not set.
        /// </summary>
        public void ToggleSound()
        {
            if (C_Sound.instance != null)
            {
                C_Sound.instance.f_ChangeSound();
            }
            else
            {
                GetComponent<C_Sound>().f_ChangeSound();
            }
        }

        IEnumerator delayToggleSound()
        {
            yield return new WaitForSeconds(1);
            C_Sound.instance.f_ChangeSound();
        }

        /// <summary>
        /// Casts without a range check; an integer matching no button type passes through every
        /// branch, so only the click sound plays.
        /// </summary>
        public void f_Click(int idButtonType)
        {
            f_Click((C_Enums.me_ButtonType)idButtonType);
        }


        /// <summary>
        /// Every call first plays click clip 24 from the effects list, then at most one branch
        /// runs.
        /// </summary>
        public void f_Click(C_Enums.me_ButtonType _buttonType)
        {
            C_Sound.instance.f_PlayAction2(24);
            if (_buttonType == C_Enums.me_ButtonType.Play)
            {
                // Starting play hides the small banner and stops the looping menu music before
                // showing the game container and Game1.
                ManagerGoogle.Instance.HideSmallBanner(true);
                C_Sound.instance.mh_audioAction3.loop = false;
                C_Sound.instance.mh_audioAction3.Stop();
                mh_menu.SetActive(false);
                mh_Game.SetActive(true);
                mh_Game1.SetActive(true);
                m_typeLocation = C_Enums.me_typeLocation.Game1;
                C_Game1.instance.f_Init();
                GoogleAnalytics.Instance.LogScreen("Scene1");
            }
            else if (_buttonType == C_Enums.me_ButtonType.Game2)
            {
                print("___________________");
                // Game2 is reached from Game1: the small banner is shown and refreshed at the
                // bottom left.
                ManagerGoogle.Instance.ShowSmallBanner(false);
                ManagerGoogle.Instance.RefreshSmallBanner(AdPosition.Bottom_Left, AdSize.Standard_banner_320x50);
                mh_Game1.SetActive(false);
                mh_Game2.SetActive(true);
                m_typeLocation = C_Enums.me_typeLocation.Game2;
                C_Game2.instance.f_Init();
                GoogleAnalytics.Instance.LogScreen("Scene2");
            }
            else if (_buttonType == C_Enums.me_ButtonType.Game3)
            {
                print("___________________");
                // Games 3 to 6 are entered from Game2, whose panel they hide; only Game3 and Game6
                // move the banner to the top right, and Games 4 and 5 leave it as it was.
                ManagerGoogle.Instance.RefreshSmallBanner(AdPosition.Top_Right, AdSize.Standard_banner_320x50);
                mh_Game2.SetActive(false);
                mh_Game3.SetActive(true);
                m_typeLocation = C_Enums.me_typeLocation.Game3;
                C_Game3.instance.f_Init();
                GoogleAnalytics.Instance.LogScreen("Scene3");
            }
            else if (_buttonType == C_Enums.me_ButtonType.Game4)
            {
                mh_Game2.SetActive(false);
                mh_Game4.SetActive(true);
                m_typeLocation = C_Enums.me_typeLocation.Game4;
                C_Game4.instance.f_Init();
                GoogleAnalytics.Instance.LogScreen("Scene4");
            }
            else if (_buttonType == C_Enums.me_ButtonType.Game5)
            {
                mh_Game2.SetActive(false);
                mh_Game5.SetActive(true);
                m_typeLocation = C_Enums.me_typeLocation.Game5;
                C_Game5.instance.f_Init();
                GoogleAnalytics.Instance.LogScreen("Scene5");
            }
            else if (_buttonType == C_Enums.me_ButtonType.Game6)
            {
                ManagerGoogle.Instance.RefreshSmallBanner(AdPosition.Top_Right, AdSize.Standard_banner_320x50);
                mh_Game2.SetActive(false);
                mh_Game6.SetActive(true);
                m_typeLocation = C_Enums.me_typeLocation.Game6;
                C_Game6.instance.f_Init();
                GoogleAnalytics.Instance.LogScreen("Scene6");
            }
            else if (_buttonType == C_Enums.me_ButtonType.SoundOn)
            {
                C_Sound.instance.f_ChangeSound();
            }
            else if (_buttonType == C_Enums.me_ButtonType.Like)
            {
                Application.OpenURL("market://details?id=com.examplestudio.Circus");
            }
            else if (_buttonType == C_Enums.me_ButtonType.MoreGame)
            {
                Application.OpenURL("market://search?q=pub:%22Example+Studio%22");
            }
            else if (_buttonType == C_Enums.me_ButtonType.Buy)
            {
                Application.OpenURL("market://details?id=com.examplestudio.CircusPRO");
            }
            else if (_buttonType == C_Enums.me_ButtonType.Back)
            {
                // Invoked by method name after 0.5 seconds, so f_zadergka must keep this exact
                // name.
                Invoke("f_zadergka", 0.5f);
            }
            else if (_buttonType == C_Enums.me_ButtonType.Lang)
            {
                // Opens the language panel and hides the promo box and banner; Update then handles
                // clicks on the language layer.
                mh_lang.SetActive(true);
                PromoUIBox.SetActive(false);
                m_typeLocation = C_Enums.me_typeLocation.Lang;
                ManagerGoogle.Instance.HideSmallBanner(true);
            }
            else if (_buttonType == C_Enums.me_ButtonType.Exit)
            {
                quitMenu.ShowMenu();
            }
            else if (_buttonType == C_Enums.me_ButtonType.OBTAVEL)
            {
                Application.OpenURL("http://developer.example");
            }
        }

        /// <summary>
        /// Back handler: from Game2 it returns to the menu, and from any other location it rebuilds
        /// the Game2 screen, e.g. Back in Game4 shows Game2, and Back again there reaches the menu.
        /// </summary>
        void f_zadergka()
        {
            print("___________________");
            // Runs before the location check, so on the way to the menu the banner is refreshed
            // and then hidden.
            ManagerGoogle.Instance.RefreshSmallBanner(AdPosition.Bottom_Left, AdSize.Standard_banner_320x50);
            if (m_typeLocation == C_Enums.me_typeLocation.Game2)
            {
                ManagerGoogle.Instance.HideSmallBanner(true);
                mh_menu.SetActive(true);
                mh_Game.SetActive(false);
                mh_Game1.SetActive(false);
                mh_Game2.SetActive(false);
                mh_Game3.SetActive(false);
                mh_Game4.SetActive(false);
                mh_Game5.SetActive(false);
                mh_Game6.SetActive(false);
                mh_lang.SetActive(false);
                m_typeLocation = C_Enums.me_typeLocation.Menu;

                // Restarts the looping menu music that Play stopped.
                C_Sound.instance.f_PlayAction3(27);
                C_Sound.instance.mh_audioAction3.loop = true;
                ManagerGoogle.Instance.HideSmallBanner(true);
            }
            else
            {
                // Every other location, including Game1 and Menu, lands on Game2 and re-runs its
                // f_Init.
                mh_menu.SetActive(false);
                mh_Game.SetActive(true);
                mh_Game2.SetActive(true);
                mh_Game1.SetActive(false);
                mh_Game3.SetActive(false);
                mh_Game4.SetActive(false);
                mh_Game5.SetActive(false);
                mh_Game6.SetActive(false);
                mh_lang.SetActive(false);
                m_typeLocation = C_Enums.me_typeLocation.Game2;
                C_Game2.instance.f_Init();
            }
        }

        IEnumerator f_ShowBanner()
        {
            yield return new WaitForSeconds(60);
            m_ShowBanner = true;
        }
    }
}
