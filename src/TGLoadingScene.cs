using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Script of LoadingScene: when showFeaturedGame, shows the downloaded featured image
/// (TGMoreGames's Featured-LOADING.jpg) for featuredSeconds, then loads nextSceneName.
/// </summary>
public class TGLoadingScene : MonoBehaviour
{
	public static string nextSceneName = "MenuScene";
	public static bool showFeaturedGame = false;

	public Image featuredImage;
	public float featuredSeconds = 2f;

	void Start()
	{
		StartCoroutine(LoadNextScene());
	}

	IEnumerator LoadNextScene()
	{
		string fileName = Application.persistentDataPath + "/Featured-LOADING.jpg";

		if (showFeaturedGame && featuredImage != null && File.Exists(fileName))
		{
			byte[] bytes = File.ReadAllBytes(fileName);
			if (bytes.Length > 0)
			{
				Texture2D texture = new Texture2D(2, 2, TextureFormat.RGB24, true);
				texture.LoadImage(bytes);
				featuredImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
				featuredImage.gameObject.SetActive(true);

				// Real time, so a paused game (timeScale 0) still moves on.
				yield return new WaitForSecondsRealtime(featuredSeconds);
			}
		}

		SceneManager.LoadScene(nextSceneName);
	}
}
