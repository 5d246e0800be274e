/*
 * Implements a language button: f_Click hands the chosen Language value to C_Sound.f_ChangeLang.
 */
using static Languages;
using System.Collections.Generic;
using UnityEngine;

namespace Сircus
{
    public class C_Lang : MonoBehaviour
    {
        public Language m_lang;
        public List<AudioClip> ml_action = new List<AudioClip>();

        private void Start()
        {

        }


        private void Update()
        {

        }
        public void f_Click()
        {
            C_Sound.instance.f_ChangeLang(m_lang);
        }

    }
}
