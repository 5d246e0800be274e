/*
 * Runs the dress-up minigame, but only while the menu reports the Game5 location. Clicks are
 * raycast from the first camera to find the back button and the character picks, and from the
 * second camera to find draggable items and the photo trigger. Picking a character switches from
 * the start scene to the dress scene and resets every C_Item to its start position. A picked item
 * follows the pointer until the mouse is released. Two flags gate input: m_animStart blocks the
 * back button during the 5 s intro started by f_Init, and m_cameraMove blocks the back button and
 * any new photo while f_MakeFoto runs.
 */
using FenveFen.AdsInterop;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Сircus
{
    public class C_Game5 : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so it holds the last instance that woke and is null before any Awake has
        /// run.
        /// </summary>
        public static C_Game5 instance { get; private set; }

        /// <summary>
        /// All four click checks in Update share this ray and hit, and each check overwrites both
        /// before reading them.
        /// </summary>
        private Ray m_ray;
        private RaycastHit m_raycast;

        public Camera m_MainCamera;
        public Camera m_MainCamera2;

        public GameObject mh_StartScene;
        public GameObject mh_DressScene;
        public List<GameObject> ml_pers = new List<GameObject>();
        public List<C_Item> ml_item = new List<C_Item>();

        /// <summary>
        /// Holds the item being dragged, or null. An "item" hit sets it, and every mouse release
        /// clears it.
        /// </summary>
        public Transform m_item;
        /// <summary>
        /// True from f_Init until f_sound runs 5 s later; while it is true the back button is
        /// ignored.
        /// </summary>
        private bool m_animStart;
        public GameObject mh_ramka;
        /// <summary>
        /// True for the whole photo sequence in f_MakeFoto, which lasts about 6.6 s (0.1 + 1.5 + 4
        /// + 1).
        /// </summary>
        private bool m_cameraMove;

        private void Awake()
        {
            instance = this;
        }

        private void Update()
        {

            if (C_Menu.m_typeLocation == C_Enums.me_typeLocation.Game5)
            {


                // The back button acts only when neither the intro nor the photo sequence is
                // running, and in both branches it stops the looping sound.
                if (Input.GetMouseButtonDown(0))
                {
                    m_ray = m_MainCamera.ScreenPointToRay(Input.mousePosition);

                    if (Physics.Raycast(m_ray, out m_raycast, 100))
                    {
                        if (m_raycast.collider.CompareTag("buttons") && m_animStart == false && m_cameraMove == false)
                        {
                            C_Sound.instance.f_PlayAction3(20);
                            C_Sound.instance.mh_audioAction3.loop = false;
                            C_Sound.instance.f_StopSound();

                            // On the start scene the button leaves the game through the menu. On
                            // the dress scene it shows a fullscreen ad and returns to the start
                            // scene half a second later through f_Init.
                            if (mh_StartScene.activeSelf == true)
                            {
                                C_Menu.instance.f_Click(C_Enums.me_ButtonType.Back);

                            }
                            else
                            {
                                ManagerGoogle.Instance.ShowFullscreenBanner(false, false);
                                Invoke("f_Init", 0.5f);
                            }
                        }
                    }
                }

                if (Input.GetKeyDown(KeyCode.Escape) && m_animStart == false && m_cameraMove == false)
                {
                }


                // Character picks use the first camera, and the hit object must carry a C_Pers
                // component whose outfit object gets switched on.
                if (Input.GetMouseButtonDown(0))
                {
                    m_ray = m_MainCamera.ScreenPointToRay(Input.mousePosition);

                    if (Physics.Raycast(m_ray, out m_raycast, 100))
                    {
                        if (m_raycast.collider.CompareTag("buttonPers"))
                        {
                            m_raycast.collider.GetComponent<C_Pers>().m_dressPers.SetActive(true);
                            C_Sound.instance.f_PlayAction2(18);
                            f_InitDress();
                        }
                    }
                }


                // Items are picked through the second camera. A hit only records the transform;
                // the move happens further down in the same frame.
                if (Input.GetMouseButtonDown(0))
                {
                    m_ray = m_MainCamera2.ScreenPointToRay(Input.mousePosition);

                    if (Physics.Raycast(m_ray, out m_raycast, 100))
                    {
                        if (m_raycast.collider.CompareTag("item"))
                        {
                            m_item = m_raycast.collider.transform;
                        }
                    }
                }




                if (Input.GetMouseButtonDown(0))
                {
                    m_ray = m_MainCamera2.ScreenPointToRay(Input.mousePosition);

                    if (Physics.Raycast(m_ray, out m_raycast, 100))
                    {
                        if (m_raycast.collider.CompareTag("foto") && m_cameraMove == false)
                        {
                            // Started by name, so the name must match the method; a click during
                            // the photo is ignored.
                            StartCoroutine("f_MakeFoto");
                        }
                    }
                }





                // A held item tracks the pointer in world X and Y. Z is forced to 0, so every
                // dragged item lies in one plane whatever depth the camera conversion returns.
                if (m_item != null)
                {
                    Vector3 pos = m_MainCamera2.ScreenToWorldPoint(Input.mousePosition);
                    m_item.position = new Vector3(pos.x, pos.y, 0);
                }

                // Releasing the mouse ends any drag, and the drop sound plays only if something
                // was actually held.
                if (Input.GetMouseButtonUp(0))
                {
                    if (m_item != null)
                    {
                        C_Sound.instance.f_PlayAction2(21);
                    }

                    m_item = null;

                }
            }
        }

        public void f_Init()
        {
            // Because of the location check, a delayed call does nothing if the player left Game5
            // during the 0.5 s delay.
            if (C_Menu.m_typeLocation == C_Enums.me_typeLocation.Game5)
            {
                print("___________________");
                ManagerGoogle.Instance.RefreshSmallBanner(AdPosition.Bottom_Left, AdSize.Standard_banner_320x50);

                // Blocks the back button until f_sound clears the flag 5 s later.
                m_animStart = true;
                mh_ramka.SetActive(false);
                // Hides every entry in ml_pers and the photo frame, so the start scene opens bare.
                for (int i = 0; i < ml_pers.Count; i++)
                {
                    ml_pers[i].SetActive(false);
                }
                mh_StartScene.SetActive(true);
                mh_DressScene.SetActive(false);
                C_Sound.instance.f_EntranceGame(7);
                // Sound 14 and the release of the intro lock both happen in f_sound after 5 s.
                // Action sound 19 loops until the back button stops it.
                Invoke("f_sound", 5f);
                C_Sound.instance.f_PlayAction3(19);
                C_Sound.instance.mh_audioAction3.loop = true;
            }
        }

        private void f_sound()
        {

            C_Sound.instance.f_PlayAction(14);
            m_animStart = false;
        }

        /// <summary>
        /// Moves the small banner to the top right, switches to the dress scene and sends every
        /// item back to its start position through C_Item.f_InitDress.
        /// </summary>
        private void f_InitDress()
        {
            print("___________________");
            ManagerGoogle.Instance.RefreshSmallBanner(AdPosition.Top_Right, AdSize.Standard_banner_320x50);
            mh_StartScene.SetActive(false);
            mh_DressScene.SetActive(true);

            for (int i = 0; i < ml_item.Count; i++)
            {
                ml_item[i].f_InitDress();
            }

        }


        private IEnumerator f_MakeFoto()
        {
            m_cameraMove = true;
            Animator _animCamera = m_MainCamera2.GetComponent<Animator>();
            _animCamera.SetBool("zoom_foto", true);
            // The bool goes back to false after 0.1 s, so the animator gets a short pulse rather
            // than a held state.
            yield return new WaitForSeconds(0.1f);
            _animCamera.SetBool("zoom_foto", false);
            yield return new WaitForSeconds(1.5f);
            // The shutter sound and the photo frame come 1.5 s after the zoom pulse, and the frame
            // stays up for 4 s.
            C_Sound.instance.f_PlayAction2(26);


            mh_ramka.SetActive(true);
            yield return new WaitForSeconds(4f);
            mh_ramka.SetActive(false);
            // After the photo, every item returns to its start position, which undoes the outfit.
            for (int i = 0; i < ml_item.Count; i++)
            {
                ml_item[i].f_InitDress();
            }
            yield return new WaitForSeconds(1f);
            // Input reopens one second after the reset, which ends the m_cameraMove lock.
            m_cameraMove = false;
        }
    }

}
