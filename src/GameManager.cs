/*
 * Loads a scene by its build index through Application.LoadLevel.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public void OnStartGame(int sceneToLoad) {
		Application.LoadLevel(sceneToLoad);
	}
}
