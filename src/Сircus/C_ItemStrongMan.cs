/*
 * Drives a liftable object in the strongman game of C_Game3. f_Lifting sets the game's m_lifting
 * flag and then acts by m_itemType. An Item shows the lifted object and gets the "lifting_item"
 * bool and applause. A Pers gets the sounds and "lifting_pers", and any other type gets the sounds
 * and "lifting_pers2". In each case the object hides itself. After 2 s f_StopLift clears all three
 * bools, and 3 s later f_StopLift2 clears m_lifting, so the game stays busy for about 5 s.
 */
using UnityEngine;

namespace Сircus
{
    public class C_ItemStrongMan : MonoBehaviour
    {
        private Vector3 m_startPos;
        public C_Enums.me_itemType m_itemType;
        public Transform m_liftObj;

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
            // Only the Item branch of f_Lifting shows m_liftObj, so other types may leave it
            // unset.
            if (m_liftObj != null)
            {
                m_liftObj.gameObject.SetActive(false);
            }
        }

        public void f_PlayGood()
        {
            // The integer form of Random.Range excludes the upper bound, so this plays clip 10 or
            // 11.
            C_Sound.instance.f_PlayAction(Random.Range(10, 12));
        }


        public void f_Lifting()
        {
            C_Game3.instance.m_lifting = true;
            if (m_itemType == C_Enums.me_itemType.Item)
            {
                m_liftObj.gameObject.SetActive(true);
                C_Game3.instance.mc_dog.m_anim.SetBool("lifting_item", true);
                gameObject.SetActive(false);
                C_Game3.instance.f_Aplodis(); 
                Invoke("f_PlayGood",1.5f);             
            }
            else if (m_itemType == C_Enums.me_itemType.Pers)
            {
                C_Sound.instance.f_PlayAction2(1);
                C_Sound.instance.f_PlayAction(9);
                C_Game3.instance.mc_dog.m_anim.SetBool("lifting_pers", true);
                gameObject.SetActive(false);
            }
            else
            {
                C_Sound.instance.f_PlayAction2(1);
                C_Sound.instance.f_PlayAction(9);
                C_Game3.instance.mc_dog.m_anim.SetBool("lifting_pers2", true);
                gameObject.SetActive(false);
            }
            Invoke("f_StopLift", 2f);
        }

        private void f_StopLift()
        {
            // Clears all three bools rather than tracking which one was set; f_Lifting sets just
            // one.
            C_Game3.instance.mc_dog.m_anim.SetBool("lifting_item", false);
            C_Game3.instance.mc_dog.m_anim.SetBool("lifting_pers", false);
            C_Game3.instance.mc_dog.m_anim.SetBool("lifting_pers2", false);
            Invoke("f_StopLift2", 3f);
        }

        private void f_StopLift2()
        {
            C_Game3.instance.m_lifting = false;
        }


    }
}
