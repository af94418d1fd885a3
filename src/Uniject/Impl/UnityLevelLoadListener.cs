/*
 * Persistent component that calls one registered callback after every scene load; registerListener
 * replaces any earlier callback, and nothing runs while none is set.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Uniject.Impl {

    public class UnityLevelLoadListener : MonoBehaviour, ILevelLoadListener {

        private Action listener;

        public void registerListener(Action action) {
            listener = action;
        }

        void Start() {
            // Staying alive across loads keeps the sceneLoaded subscription active.
            DontDestroyOnLoad(gameObject);
			SceneManager.sceneLoaded += SceneLoaded;
        }
		
		private void SceneLoaded(Scene scene, LoadSceneMode m) {
			if (listener != null) {
                listener();
            }
		}
    }

}
