/*
 * Runs the strongman act while the location is Game3, where each left-button press casts a 3D ray
 * from the main camera up to 100 units. A buttons-tagged hit stops the sound, asks for a
 * full-screen ad and sends Back, while an item-tagged hit asks that prop's C_ItemStrongMan to
 * lift. f_Init resets every prop, shows the dog's appearance animation for 0.5 s and starts the
 * scene's sounds, and f_Aplodis runs the audience's bravo for 6 s.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Сircus
{
    /// <summary>
    /// Strongman scene: tapping a prop makes the dog lift it. Taps on props are ignored while
    /// m_lifting is set.
    /// </summary>
    public class C_Game3 : MonoBehaviour
    {
        public static C_Game3 instance { get; private set; }

        private Ray m_ray;
        private RaycastHit m_raycast;

        public C_Pers mc_dog;
        public Camera m_MainCamera;
        /// <summary>
        /// While true, prop taps are skipped, but a buttons hit still leaves the scene.
        /// </summary>
        public bool m_lifting;

        public List<C_ItemStrongMan> ml_items = new List<C_ItemStrongMan>();
        public List<Animator> ml_animArena = new List<Animator>();

        private void Awake()
        {
            instance = this;
        }

        private void Update()
        {
            if (C_Menu.m_typeLocation == C_Enums.me_typeLocation.Game3)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    m_ray = m_MainCamera.ScreenPointToRay(Input.mousePosition);

                    if (Physics.Raycast(m_ray, out m_raycast, 100))
                    {
                        if (m_raycast.collider.CompareTag("buttons"))
                        {
                            C_Sound.instance.f_StopSound();

                            ManagerGoogle.Instance.ShowFullscreenBanner(false, false);
                            C_Menu.instance.f_Click(C_Enums.me_ButtonType.Back);
                        }
                        else if (m_raycast.collider.CompareTag("item") && m_lifting == false)
                        {
                            m_raycast.collider.GetComponent<C_ItemStrongMan>().f_Lifting();
                        }
                    }
                }
            }
        }

        public void f_Init()
        {
            if (C_Menu.m_typeLocation == C_Enums.me_typeLocation.Game3)
            {
                for (int i = 0; i < ml_items.Count; i++)
                {
                    ml_items[i].f_Init();
                }

                mc_dog.m_anim.SetBool("appearance", true);
                // StopApp clears the bool half a second later, so it stays on for 25 frames at 50
                // frames a second.
                Invoke("StopApp", 0.5f);
                C_Sound.instance.f_PlayAction2(0);
                C_Sound.instance.f_PlayAction3(4);
                C_Sound.instance.f_EntranceGame(5);
            }
        }

        private void StopApp()
        {
            mc_dog.m_anim.SetBool("appearance", false);
        }

        public void f_Aplodis()
        {
            for (int i = 0; i < ml_animArena.Count; i++)
            {
                ml_animArena[i].SetBool("bravo", true);
            }
            C_Sound.instance.f_PlayAction3(14);
            // After 6 s, f_AplodisStop turns every bravo off and plays clip 15, closing what clip
            // 14 started here.
            Invoke("f_AplodisStop", 6f);
        }

        public void f_AplodisStop()
        {
            for (int i = 0; i < ml_animArena.Count; i++)
            {
                ml_animArena[i].SetBool("bravo", false);
            }
            C_Sound.instance.f_PlayAction3(15);
        }
    }
}
