/*
 * Drives one prop in the clown game of C_Game6. f_Lifting marks the game busy, shows the lifted
 * object and sets the animator bool on mc_pedro whose name is the enum value's name. It then plays
 * action clip m_Audio and hides the prop. After the clip's length, f_StopLift clears the bool and
 * hides the lifted object. 0.3 s after that, f_Act shows the prop again and frees the game.
 */
using UnityEngine;

namespace Сircus
{
    public class C_ItemClown : MonoBehaviour
    {
        private Vector3 m_startPos;
        public Transform m_liftObj;
        public C_Enums.me_itemClown m_item;
        public int m_Audio;

        private void Awake()
        {
            m_startPos = transform.position;
        }

        private void Start()
        {

        }

        private void Update()
        {

        }



        public void f_Init()
        {
            gameObject.SetActive(true);
            m_liftObj.gameObject.SetActive(false);
        }



        public void f_Lifting()
        {
            C_Game6.instance.m_animPlay = true;
            m_liftObj.gameObject.SetActive(true);
            // The animator needs a bool parameter named exactly like each me_itemClown value in
            // use.
            C_Game6.instance.mc_pedro.m_anim.SetBool(m_item.ToString(), true);
            C_Sound.instance.f_PlayAction2(m_Audio);
            C_Sound.instance.mh_audioAction2.loop = false;
            gameObject.SetActive(false);
            // The delay equals the clip length, so the lift lasts as long as its sound. m_Audio
            // must be a valid index into ml_audioAction2.
            Invoke("f_StopLift", C_Sound.instance.ml_audioAction2[m_Audio].length);
        }

        public void f_StopLift()
        {
            C_Sound.instance.mh_audioAction2.loop = false;
            C_Game6.instance.mc_pedro.m_anim.SetBool(m_item.ToString(), false);
            m_liftObj.gameObject.SetActive(false);
            Invoke("f_Act", 0.3f);
        }

        private void f_Act()
        {
            gameObject.SetActive(true);
            C_Game6.instance.m_animPlay = false;
        }


    }
}
