/*
 * Plays game audio on three AudioSources: mh_audioAction for voice clips of the current language,
 * played singly or as a queued sequence by the PlayPull coroutine; mh_audioAction2 for effects;
 * and mh_audioAction3 for music. The effects and music channels both draw on ml_audioAction2.
 * m_soundOn blocks the start of any clip, while toggling it pauses or resumes only the music.
 * f_ChangeLang picks the C_Lang that supplies the voice clips.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Сircus
{
    public class C_Sound : MonoBehaviour
    {
        private List<AudioClip> ml_audioPull = new List<AudioClip>();

        public List<C_Lang> ml_lang = new List<C_Lang>();
        public AudioSource mh_audioAction;
        public AudioSource mh_audioAction2;
        public AudioSource mh_audioAction3;
        public List<AudioClip> ml_audioAction2 = new List<AudioClip>();

        public bool m_soundOn;
        
        private C_Lang m_currentLang;

        public Image languageButtonImage;

        public static C_Sound instance { get; private set; }

        void Awake()
        {
            // Sound starts on at every load, replacing any inspector value.
            instance = this;
            m_soundOn = true;
        }

        void Start()
        {
            // Applies the language Languages currently reports, which also sets the language
            // button sprite.
            f_ChangeLang(Languages.GetLanguage());
        }

        void Update()
        {
        }

        /// <summary>
        /// Only the music channel is paused or resumed; a voice or effect clip already playing
        /// carries on.
        /// </summary>
        public void f_ChangeSound()
        {
            m_soundOn = !m_soundOn;
            if (m_soundOn)
            {
                mh_audioAction3.Play();
            }
            else
            {
                mh_audioAction3.Pause();
            }
        }

        public  void f_StopSound()
        {
            // Stopping by name works because PlayPull is always started by its name string.
            StopCoroutine("PlayPull");
            ml_audioPull.Clear();
            mh_audioAction.Stop();
            mh_audioAction2.Stop();
            mh_audioAction3.Stop();
        }

        public void f_PlayAction(int _i)
        {
            if (m_soundOn)
            {
                StopCoroutine("PlayPull");
                ml_audioPull.Clear();
                // Cancels any queued sequence first; needs f_ChangeLang to have found a matching
                // C_Lang, or m_currentLang is null.
                mh_audioAction.clip = m_currentLang.ml_action[_i];
                mh_audioAction.Play();
            }
        }

        public void f_PlayAction2(int _i)
        {
            if (m_soundOn)
            {
                mh_audioAction2.clip = ml_audioAction2[_i];
                mh_audioAction2.Play();
            }
        }

        public void f_PlayAction3(int _i)
        {
            if (m_soundOn)
            {
                mh_audioAction3.clip = ml_audioAction2[_i];
                mh_audioAction3.Play();
            }
        }

        public void f_EntranceGame(int _i)
        {
            if (m_soundOn)
            {
                StopCoroutine("PlayPull");
                ml_audioPull.Clear();
                // Queues voice clip 4 and then the requested clip, e.g. f_EntranceGame(7) plays
                // ml_action[4] followed by ml_action[7].
                ml_audioPull.Add(m_currentLang.ml_action[4]);
                ml_audioPull.Add(m_currentLang.ml_action[_i]);
                StartCoroutine("PlayPull");
            }
        }

        /// <summary>
        /// Plays each queued clip and waits for its length before the next; m_soundOn is checked
        /// only once at the start, and the queue is cleared when done.
        /// </summary>
        IEnumerator PlayPull()
        {
            if (m_soundOn)
            {
                int i = 0;
                bool NonStop = true;
                while (NonStop)
                {
                    mh_audioAction.clip = ml_audioPull[i];
                    mh_audioAction.Play();
                    yield return new WaitForSeconds(mh_audioAction.clip.length);
                    i++;
                    if (i == ml_audioPull.Count)
                    {
                        NonStop = false;
                    }
                }
            }
            ml_audioPull.Clear();
        }

        /// <summary>
        /// Takes the first ml_lang entry whose m_lang matches. With no match the current language
        /// becomes null and the button sprite is unchanged, yet Languages still stores the new
        /// value and null is returned.
        /// </summary>
        public C_Lang f_ChangeLang(Languages.Language _lang)
        {
            C_Lang _tempC_Lang = null;
            for (int i = 0; i < ml_lang.Count; i++)
            {
                if (_lang == ml_lang[i].m_lang)
                {
                    languageButtonImage.sprite = ml_lang[i].GetComponent<SpriteRenderer>().sprite;
                    _tempC_Lang = ml_lang[i];
                    break;
                }
            }
            m_currentLang = _tempC_Lang;
            Languages.SetLanguage(_lang);
            return _tempC_Lang;
        }

        /// <summary>
        /// Maps the device language to a supported one: Ukrainian maps to Russian and any unlisted
        /// language to English.
        /// </summary>
        public static Languages.Language f_GetLang()
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Russian: return Languages.Language.Russian;
                case SystemLanguage.Ukrainian: return Languages.Language.Russian;
                case SystemLanguage.English: return Languages.Language.English;
                case SystemLanguage.French: return Languages.Language.French;
                case SystemLanguage.Portuguese: return Languages.Language.Portuguese;
                case SystemLanguage.Spanish: return Languages.Language.Spanish;
                default: return Languages.Language.English;
            }
        }

        private Languages.Language loadCurrLang()
        {
            int _i = GameSettings.GetCurrentLang();
            if (_i > -1)
            {
                return ml_lang[_i].m_lang;
            }
            return f_GetLang();
        }
    }
}
