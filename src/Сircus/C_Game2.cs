/*
 * While the location is Game2, a left-button press casts a 3D ray from the main camera up to 100
 * units, and a buttons-tagged hit passes that button's own type to C_Menu.f_Click; f_Init plays
 * the entrance sounds only once the location is Game2.
 */
using UnityEngine;

namespace Сircus
{
    /// <summary>
    /// The arena: its buttons open the acts, and Back returns to the menu.
    /// </summary>
    public class C_Game2 : MonoBehaviour
    {
        public static C_Game2 instance { get; private set; }

        private Ray m_ray;
        private RaycastHit m_raycast;

        public Camera m_MainCamera;

        private void Awake()
        {
            instance = this;
        }

        private void Update()
        {
            if (C_Menu.m_typeLocation == C_Enums.me_typeLocation.Game2)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    m_ray = m_MainCamera.ScreenPointToRay(Input.mousePosition);

                    if (Physics.Raycast(m_ray, out m_raycast, 100))
                    {
                        if (m_raycast.collider.CompareTag("buttons"))
                        {
                            // In the built scene this turns Strongman, Juggling, Dressup and Clown
                            // into Game3 to Game6.
                            C_Menu.instance.f_Click(m_raycast.collider.GetComponent<C_Buttons>().f_Click());
                        }
                    }
                }
            }
        }

        public void f_Init()
        {
            if (C_Menu.m_typeLocation == C_Enums.me_typeLocation.Game2)
            {
                C_Sound.instance.f_PlayAction2(0);
                C_Sound.instance.f_EntranceGame(3);
            }
        }
    }
}
