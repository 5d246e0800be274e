/*
 * Drives a thrown object in the juggling game of C_Game4. f_Pull places it at a point, shows it
 * and restarts the Pull coroutine, which flies it toward a spot 4 units above the elephant
 * mc_slon. If the object arrives and is a Ball, it counts as caught: the game's f_End runs and
 * m_NextBall moves from 1 to 2 to 3 and back to 1. Any other type counts as a miss, which resets
 * m_NextBall to 1 and calls f_fall. f_Click intercepts the object in flight by stopping the
 * coroutine and hiding it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Сircus
{
    public class C_ItemJungler : MonoBehaviour
    {
        public C_Enums.me_itemJungler m_typeItem;
        public bool m_isPull;
        public GameObject m_ball;
        public GameObject m_ballFall;

        private void Start()
        {

        }

        private void Update()
        {

        }


        /// <summary>
        /// Stopping by name matches the string start in f_Pull.
        /// </summary>
        public void f_StopPull()
        {
            StopCoroutine("Pull");
        }

        public void f_Pull(Transform _point)
        {
            transform.position = _point.transform.position;
            gameObject.SetActive(true);
            // Stops any earlier flight first, so only one Pull runs per item.
            StopCoroutine("Pull");
            StartCoroutine("Pull", _point);
        }

        /// <summary>
        /// Tapping the item in flight cancels it before it reaches the elephant, so neither the
        /// catch branch nor the miss branch runs.
        /// </summary>
        public void f_Click()
        {
            m_isPull = false;
            StopCoroutine("Pull");
            gameObject.SetActive(false);
            C_Sound.instance.f_PlayAction2(11);
        }

        public void f_Init()
        {
            if (m_ball != null)
            {
                m_ball.SetActive(false);
            }
            gameObject.SetActive(false);
            m_isPull = false;
        }

        public void f_End()
        {
            if (m_ball != null)
            {
                m_ball.SetActive(false);
            }
            gameObject.SetActive(false);
            m_isPull = false;
        }

        private IEnumerator Pull(Transform _point)
        {
            // The target is read once when the flight starts. If the elephant moves later, the
            // item still flies to the old point.
            Vector3 _end = C_Game4.instance.mc_slon.transform.position;
            _end = new Vector3(_end.x, _end.y + 4, _end.z);
            m_isPull = true;
            // Moves at 3.7 units per second and stops within 0.5 of the target, so a start 8 units
            // away arrives after about 2 s.
            while (Vector3.Distance(_end, transform.position) > 0.5f)
            {
                transform.position = Vector3.MoveTowards(transform.position, _end, Time.deltaTime * 3.7f);
                yield return null;
            }
            gameObject.SetActive(false);
            if (m_typeItem == C_Enums.me_itemJungler.Ball)
            {
                m_ball.SetActive(true);
                C_Game4.instance.mc_slon.m_anim.SetBool("catch", true);
                Invoke("f_stopAnim", 0.5f);

                C_Sound.instance.f_PlayAction2(12);
                C_Game4.instance.f_End();
                // Any value outside 1 to 3 is left unchanged.
                if (C_Game4.instance.m_NextBall == 1)
                {
                    C_Game4.instance.m_NextBall = 2;
                }
                else if (C_Game4.instance.m_NextBall == 2)
                {
                    C_Game4.instance.m_NextBall = 3;
                }
                else if (C_Game4.instance.m_NextBall == 3)
                {
                    C_Game4.instance.m_NextBall = 1;
                }
            }
            else
            {
                // This branch clears m_isPull; the catch branch leaves it true.
                m_isPull = false;
                C_Game4.instance.m_NextBall = 1;
                C_Game4.instance.f_fall();
                C_Game4.instance.mc_slon.m_anim.SetBool("lose", true);
                Invoke("f_stopAnim", 0.5f);
                C_Sound.instance.f_PlayAction2(13);
                C_Sound.instance.f_PlayAction(13);
            }
        }

        private void f_stopAnim()
        {
            C_Game4.instance.mc_slon.m_anim.SetBool("catch", false);
            C_Game4.instance.mc_slon.m_anim.SetBool("lose", false);
        }



    }
}
