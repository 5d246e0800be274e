/*
 * Caches its Animator and records its own world position at Awake as m_endPos, replacing any
 * inspector values; Update does nothing.
 */
using UnityEngine;

namespace Сircus
{
    public class C_Pers : MonoBehaviour
    {
        public Transform m_startPos;
        public Vector3 m_endPos;
        public Animator m_anim;
        public GameObject m_dressPers;

        void Awake()
        {
            m_anim = GetComponent<Animator>();
            m_endPos = transform.position;
        }

        void Update()
        {

        }
    }
}
