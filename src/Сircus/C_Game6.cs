/*
 * Runs the clown minigame, but only while the menu reports the Game6 location. f_Init resets every
 * C_ItemClown, plays the entrance sounds, turns the "appearance" bool on mc_pedro on for 0.5 s and
 * opens input after 5 s through f_Start. Once input is open, a "buttons" hit shows a fullscreen ad
 * and leaves through the menu. An "item" hit starts that item's lift, and the item's own timers
 * keep m_animPlay true until the lift ends.
 */
using FenveFen.AdsInterop;
using System.Collections.Generic;
using UnityEngine;

namespace Сircus
{
    public class C_Game6 : MonoBehaviour
    {
        public static C_Game6 instance { get; private set; }

        private Ray m_ray;
        private RaycastHit m_raycast;
        public C_Pers mc_pedro;
        public List<C_ItemClown> ml_itemClown = new List<C_ItemClown>();

        public Camera m_MainCamera;
        /// <summary>
        /// Public so C_ItemClown can set it. While it is true, new item clicks are ignored, but the
        /// back button still works.
        /// </summary>
        public bool m_animPlay;
        /// <summary>
        /// False from f_Init until f_Start runs 5 s later, and all input in Update waits for it.
        /// </summary>
        private bool m_isStart;
        /// <summary>
        /// The last item clicked. It is kept after the lift so the back button can hide that item's
        /// lifted object.
        /// </summary>
        private C_ItemClown m_itemClown;

        private void Awake()
        {
            instance = this;
        }

        private void Update()
        {

            if (C_Menu.m_typeLocation == C_Enums.me_typeLocation.Game6)
            {
                if (m_isStart == true)
                {

                    if (Input.GetMouseButtonDown(0))
                    {
                        m_ray = m_MainCamera.ScreenPointToRay(Input.mousePosition);

                        if (Physics.Raycast(m_ray, out m_raycast, 100))
                        {
                            if (m_raycast.collider.CompareTag("buttons"))
                            {
                                // Hides the lifted object of the last clicked item in case the
                                // player leaves in the middle of a lift.
                                if (m_itemClown != null)
                                {
                                    m_itemClown.m_liftObj.gameObject.SetActive(false);
                                }
                                C_Sound.instance.f_StopSound();

                                ManagerGoogle.Instance.ShowFullscreenBanner(false, false);
                                C_Menu.instance.f_Click(C_Enums.me_ButtonType.Back);
                            }
                        }
                    }



                    if (Input.GetKeyDown(KeyCode.Escape))
                    {
                    }


                    if (Input.GetMouseButtonDown(0) && m_animPlay == false)
                    {
                        m_ray = m_MainCamera.ScreenPointToRay(Input.mousePosition);

                        if (Physics.Raycast(m_ray, out m_raycast, 100))
                        {
                            if (m_raycast.collider.CompareTag("item"))
                            {
                                // The hit object must carry a C_ItemClown component, and its
                                // f_Lifting sets m_animPlay itself.
                                m_itemClown = m_raycast.collider.GetComponent<C_ItemClown>();
                                m_itemClown.f_Lifting();
                            }
                        }
                    }
                }
            }
        }

        public void f_Init()
        {
            if (C_Menu.m_typeLocation == C_Enums.me_typeLocation.Game6)
            {
                m_isStart = false;
                for (int i = 0; i < ml_itemClown.Count; i++)
                {
                    ml_itemClown[i].f_Init();
                }

                // The bool is set here and cleared after 0.5 s by StopApp.
                mc_pedro.m_anim.SetBool("appearance", true);
                Invoke("StopApp", 0.5f);
                // The 5 s delay keeps clicks out while the entrance plays.
                Invoke("f_Start", 5f);
                C_Sound.instance.f_PlayAction2(0);
                C_Sound.instance.f_PlayAction3(4);
                C_Sound.instance.f_EntranceGame(8);
            }
        }

        private void StopApp()
        {
            mc_pedro.m_anim.SetBool("appearance", false);
        }

        private void f_Start()
        {
            m_isStart = true;
        }

    }
}
