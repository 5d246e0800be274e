/*
 * Implements a dress-up piece. Awake records its starting parent, world and local position, scale
 * and sorting order, and that spot on the character is its target. f_Init parks the piece at a box
 * point with sorting order 0. f_SetOnPers, called after a drop, snaps the piece back into the
 * recorded slot if it lies close enough. Otherwise it plays the character's "wrong" state and
 * glides the piece back to the box. Both outcomes clear the animator bools after 1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Сircus
{
    public class C_Item : MonoBehaviour
    {
        /// <summary>
        /// The world position taken in Awake. It is the drop target and also the point that
        /// f_InitDress and f_OnStart return to.
        /// </summary>
        private Vector3 m_startPos;
        private Vector3 m_startLocalPos;
        private Vector3 m_startScale;
        private int m_startSortL;
        /// <summary>
        /// The last box point passed to f_Init; BackItem glides the piece here.
        /// </summary>
        private Vector3 m_boxPos;
        private Transform m_startParent;
        public bool m_isSet;
        public C_Pers mc_pers;


        private void Awake()
        {
            m_startPos = transform.position;
            m_startLocalPos = transform.localPosition;
            m_startParent = transform.parent;
            m_startScale = transform.localScale;
            m_startSortL = transform.GetComponent<SpriteRenderer>().sortingOrder;
        }

        private void Update()
        {

        }


        public void f_OnStart()
        {
            // Restores only the parent and world position; scale and sorting order keep their
            // current values.
            transform.parent = m_startParent;
            transform.position = m_startPos;
            m_isSet = false;
        }

        public void f_Init(Transform _point)
        {
            m_boxPos = _point.position;
            transform.position = _point.position;
            m_isSet = false;
            transform.parent = _point;
            transform.localScale = m_startScale;
            transform.GetComponent<SpriteRenderer>().sortingOrder = 0;
        }

        public void f_InitDress()
        {
            // Only moves the item. Parent, scale, sorting order and m_isSet are left as they are.
            transform.position = m_startPos;
        }

        public bool f_SetOnPers()
        {
            bool tmp = false;
            // The drop tolerance is 0.6 world units from the start position: a drop 0.5 away snaps
            // into place, while one 0.7 away is sent back.
            if (Vector3.Distance(transform.position, m_startPos) < 0.6f)
            {
                transform.parent = m_startParent;
                // The local position is set after reparenting, so the item lands exactly in its
                // slot even if the parent has moved since Awake.
                transform.localPosition = m_startLocalPos;
                transform.localScale = m_startScale;
                transform.GetComponent<SpriteRenderer>().sortingOrder = m_startSortL;
                m_isSet = true;
                mc_pers.m_anim.SetBool("joy", true);
                tmp = true;
                C_Sound.instance.f_PlayAction2(16);
            }
            else
            {
                mc_pers.m_anim.SetBool("wrong", true);
                StartCoroutine("BackItem");
                tmp = false;
                C_Sound.instance.f_PlayAction2(17);
            }
            // One timer serves both branches, because StopAnim clears "joy" and "wrong" together.
            Invoke("StopAnim", 1f);

            return tmp;
        }

        private void StopAnim()
        {
            if (mc_pers.m_anim != null)
            {
                mc_pers.m_anim.SetBool("joy", false);
                mc_pers.m_anim.SetBool("wrong", false);
            }
        }


        private IEnumerator BackItem()
        {
            // Moves at 4 units per second until within 0.05 of the box, then snaps. From 2 units
            // away this takes about half a second.
            while (Vector3.Distance(transform.position, m_boxPos) > 0.05)
            {
                transform.position = Vector3.MoveTowards(transform.position, m_boxPos, Time.deltaTime * 4f);
                yield return null;
            }
            transform.position = m_boxPos;
            transform.localScale = m_startScale;
            transform.GetComponent<SpriteRenderer>().sortingOrder = 0;
        }




    }
}
