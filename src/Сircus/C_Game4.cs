/*
 * Runs the Game4 juggling mode while C_Menu is on that location. f_Init plays the elephant's
 * entrance, and StopApp schedules f_Restart 5 s later. f_Restart resets the items and starts the
 * self-restarting f_PullItem coroutine, which pulls one item onto a random point on each pass.
 * f_End checks the balls; when all are shown, the arena applauds and jungle balls appear, and
 * f_AplodisStop then starts a new round. f_fall drops the pulled balls and restarts the round
 * after 5 s.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Сircus
{
	public class C_Game4 : MonoBehaviour
	{
		/// <summary>
		/// Set in Awake, so the last instance to wake is the one other scripts reach.
		/// </summary>
		public static C_Game4 instance{ get; private set;}

		private Ray m_ray;
		private RaycastHit m_raycast;

		public C_Pers mc_slon;
		public Camera m_MainCamera;

		public List<Transform> ml_poins = new List<Transform>();
		public List<C_ItemJungler> ml_items = new List<C_ItemJungler>();

		public GameObject mh_wrongAns;

		public List<GameObject> ml_balls = new List<GameObject>();

		public List<GameObject> ml_ballsJungl = new List<GameObject>();

		private bool m_isFirst;

		private bool m_isStart;
		private bool m_animStart;

		public List<Animator> ml_animArena = new List<Animator>();


		/// <summary>
		/// Chooses which ball replaces a random Ball pick in f_PullItem: 1 blue, 2 green, 3 red.
		/// f_Init and f_Restart reset it to 1, and any other value keeps the random pick.
		/// </summary>
		public int m_NextBall;

		public C_ItemJungler mc_blueBall;
		public C_ItemJungler mc_greenBall;
		public C_ItemJungler mc_redBall;

		void Awake(){
			instance = this;
		}

		void Update () {
			if (C_Menu.m_typeLocation == C_Enums.me_typeLocation.Game4)
			{
				if (Input.GetMouseButtonDown(0))
				{
					m_ray= m_MainCamera.ScreenPointToRay (Input.mousePosition);
					if (Physics.Raycast (m_ray, out m_raycast, 100f)) {
						if (m_raycast.collider.CompareTag ("buttons")) {
							// Back clicks are ignored while m_animStart is true, which lasts from
							// f_Init or f_fall until f_Restart clears it.
							if (!m_animStart) {
								// Stopping by name works because f_PullItem is always started by
								// name.
								StopCoroutine ("f_PullItem");
								for (int i = 0; i < ml_items.Count; i++) {
									ml_items [i].f_StopPull ();
								}

								C_Sound.instance.f_StopSound ();

								ManagerGoogle.Instance.ShowFullscreenBanner (false, false);

								C_Menu.instance.f_Click (C_Enums.me_ButtonType.Back);
							}
						}
					}
				}

				if (Input.GetMouseButtonDown(0))
				{
					m_ray= m_MainCamera.ScreenPointToRay (Input.mousePosition);
					if (Physics.Raycast(m_ray, out m_raycast, 100f))
					{
						if (m_raycast.collider.CompareTag ("item")) {
							m_raycast.collider.GetComponent<C_ItemJungler> ().f_Click ();
							// Shows the marker at the click point for 0.5 s, after which
							// f_StopSalut hides it again.
							mh_wrongAns.transform.position = m_MainCamera.ScreenToWorldPoint (Input.mousePosition);
							mh_wrongAns.SetActive (true);
							Invoke ("f_StopSalut",0.5f);
						}
					}
				}

			}
		}

		public void f_StopSalut(){
			mh_wrongAns.SetActive (false);
		}

		public void f_Init(){
			if (C_Menu.m_typeLocation == C_Enums.me_typeLocation.Game4)
			{
				m_isStart = true;
				m_isFirst = true;
				m_NextBall = 1;
				m_animStart = true;
				for (int i = 0; i < ml_items.Count; i++) {
					ml_items [i].f_Init ();
				}
                
				for (int i = 0; i < ml_ballsJungl.Count; i++) {
					ml_ballsJungl [i].SetActive (false);
				}
				mc_slon.m_anim.SetBool ("appearance", true);
				Invoke ("StopApp", 0.5f);
				C_Sound.instance.f_PlayAction2 (0);
				C_Sound.instance.f_PlayAction3 (4);
				C_Sound.instance.f_EntranceGame (6);
			}
		}



		public void f_End()
		{
			// Every ball in ml_balls must be active; an empty list counts as complete.
			bool _allBalls = true;
			for (int i = 0; i < ml_balls.Count; i++) {
				if (!ml_balls [i].activeSelf) {
					_allBalls = false;
				}
			}


			if (_allBalls) {
				StopCoroutine ("f_PullItem");
				mc_slon.m_anim.SetBool ("isEnd", true);
				f_Aplodis ();
				// Jungle balls appear 1 s after the applause begins.
				Invoke ("f_StartJungl", 1f);
			}
		}

		private void f_StartJungl(){
			C_Sound.instance.f_PlayAction2 (0);
			for (int i = 0; i < ml_items.Count; i++) {
				ml_items [i].f_End ();
			}
			for (int i = 0; i < ml_ballsJungl.Count; i++) {
				ml_ballsJungl [i].SetActive (true);
			}
		}

		public void f_Restart(){
			m_animStart = false;
			if (m_isFirst) {
				m_isFirst = false;
				C_Sound.instance.f_PlayAction (12);
			}
			for (int i = 0; i < ml_items.Count; i++) {
				ml_items [i].f_Init ();
			}
			for (int i = 0; i < ml_ballsJungl.Count; i++) {
				ml_ballsJungl [i].SetActive (false);
			}
			StopCoroutine ("f_PullItem");
			m_NextBall = 1;
			StartCoroutine ("f_PullItem");
		}

		void StopApp(){
			mc_slon.m_anim.SetBool ("appearance", false);
			mc_slon.m_anim.SetBool ("slon_idle",true);
			// Gives a 5 s pause before items start being pulled.
			Invoke ("f_Restart", 5f);
		}

		IEnumerator f_PullItem()
		{
			C_ItemJungler _item = null;
			bool _find = true;

            //не повторяем новый шар
			while (_find) {
				// Redraws until it finds an item that is not already pulled. A Ball draw is
				// swapped for the ball given by m_NextBall, so with m_NextBall 2 any Ball pick
				// becomes the green ball, and if that ball is already pulled the loop draws again.
				_find = false;
				_item = ml_items [UnityEngine.Random.Range (0, ml_items.Count)];
				if (_item.m_typeItem == C_Enums.me_itemJungler.Ball) {
					if (m_NextBall == 1) {
						_item = mc_blueBall;
					} else if (m_NextBall == 2) {
						_item = mc_greenBall;
					} else if (m_NextBall == 3) {
						_item = mc_redBall;
					}
				}
				if (_item.m_isPull) {
					_find = true;
				}
			}
			_item.f_Pull (ml_poins [UnityEngine.Random.Range (0, ml_poins.Count)]);
			yield return new WaitForSeconds (UnityEngine.Random.Range (2f, 3f));
			// Each pass starts a fresh copy of itself after 2 to 3 s, so a single StopCoroutine by
			// name ends the chain.
			StartCoroutine ("f_PullItem");
		}

		public void f_Aplodis(){
			for (int i = 0; i < ml_animArena.Count; i++) {
				ml_animArena [i].SetBool ("bravo", true);
			}
			C_Sound.instance.f_PlayAction3 (14);
			// Only f_Init sets this back to true; while it stays false, f_AplodisStop calls f_Init
			// to begin a new round.
			m_isStart = false;
			Invoke ("f_AplodisStop", 6f);
		}

		public void f_AplodisStop(){
			for (int i = 0; i < ml_animArena.Count; i++) {
				ml_animArena [i].SetBool ("bravo", false);
			}
			mc_slon.m_anim.SetBool ("isEnd", false);
			C_Sound.instance.f_PlayAction3 (15);
			if (!m_isStart) {
				f_Init ();
			}
		}

		public void f_fall(){
			m_animStart = true;
			StopCoroutine ("f_PullItem");
			for (int i = 0; i < ml_items.Count; i++) {
				if (ml_items [i].m_ballFall != null) {
					// Only items that are currently pulled and have a fall object show their
					// falling ball.
					if (ml_items [i].m_isPull) {
						ml_items [i].m_ballFall.SetActive (true);
					}
				}
			}
			for (int i = 0; i < ml_items.Count; i++) {
				ml_items [i].f_End ();
			}

			// The fallen balls are hidden after 1.5 s, and the round restarts after 5 s.
			Invoke ("f_HideBall", 1.5f);
			Invoke ("f_Restart", 5f);
		}

		private void f_HideBall(){
			for (int i = 0; i < ml_items.Count; i++) {
				if (ml_items [i].m_ballFall != null) {
					ml_items [i].m_ballFall.SetActive (false);
				}
			}
		}
	}
}
