/*
 * Fetches a per-platform set of promo images and a list of link URLs from a remote server and
 * shows them on UI Images. Images are cached as JPG files in the persistent data path, and the URL
 * list is cached in PlayerPrefs. Awake starts a version check on every platform except WebGL; when
 * the remote version is 0 or differs from the stored one, it stores the new version and downloads
 * the config and every image again. Start shows only what is already cached, so files downloaded
 * in this run appear on a later start. ShowMoreGames and CloseMoreGames create and destroy the
 * panel, hiding and restoring the banner ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;

public class TGMoreGames : MonoBehaviour
{
    private GameObject moreGamesCanvas;
    private string platformURL;

    private string mainURL = "http://moregames-content.example/";
    private string versionURL = "version.txt";
    private string configURL = "config.txt";

    /// <summary>
    /// Index i is the cached file name for images[i] and the remote file name; all 14 are
    /// downloaded.
    /// </summary>
    private string[] imagesURL = { "Featured-BIG.jpg",
        "Featured-MEDIUM-LEFT.jpg", "Featured-MEDIUM-RIGHT.jpg",
        "Featured-SMALL-LEFT.jpg", "Featured-SMALL-CENTER.jpg", "Featured-SMALL-RIGHT.jpg",
        "Featured-ICON-1.jpg", "Featured-ICON-2.jpg", "Featured-ICON-3.jpg", "Featured-ICON-4.jpg", "Featured-ICON-5.jpg",
        "Featured-PELBETEC-LOGO.jpg", "Featured-LOADING.jpg", "Featured-BANNER.jpg"
    };

    private string[] buttonsURL = { "http://www.moregames.example", "http://www.moregames.example", "http://www.moregames.example",
        "http://www.moregames.example", "http://www.moregames.example", "http://www.moregames.example",
        "http://www.moregames.example", "http://www.moregames.example", "http://www.moregames.example", "http://www.moregames.example", "http://www.moregames.example",
        "http://www.moregames.example"
    };

    public Image[] images;

    private string dataPath;

    void Awake()
    {
        dataPath = Application.persistentDataPath;

        // The lowercased enum name plus "/" picks the server folder, for example HTML5_WebGL gives
        // "html5_webgl/".
        platformURL = TGBuildConfig.BUILD_PLATFORM.ToString().ToLower() + "/";

        if (TGBuildConfig.BUILD_PLATFORM != TGPlatformTarget.HTML5_WebGL)
            StartCoroutine(CheckNewImagesVersion());

        
    }

    void Start()
    {
        if (images == null) return;
        if (images.Length == 0) return;

        // The cached config holds one URL per line for each image slot; an empty value keeps the
        // default URLs.
        string tempConfig = PlayerPrefs.GetString("TGMOREGAMES_CONFIG");
        if (tempConfig != null && tempConfig.Length > 0)
        {
            string[] configData = tempConfig.Split('\n');
            buttonsURL = configData;
        }

        for (int i = 0; i < images.Length; i++)
        {
            // A slot stays hidden unless its URL is non-empty and a non-empty cached file exists.
            images[i].gameObject.SetActive(false);
            if (buttonsURL[i] != null && buttonsURL[i].Length > 0)
            {
                string filePath = dataPath + "/" + imagesURL[i];
                if (File.Exists(filePath))
                {
                    byte[] bytes = File.ReadAllBytes(filePath);
                    if (bytes != null && bytes.Length > 0)
                    {
                        // LoadImage replaces the placeholder size with the JPG's own size; the
                        // sprite pivot is top-centre.
                        Texture2D texture = new Texture2D(images[i].sprite.texture.width, images[i].sprite.texture.height, TextureFormat.RGB24, true);
                        texture.LoadImage(bytes);

                        images[i].sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 1));
                        images[i].gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    IEnumerator CheckNewImagesVersion()
    {
        WWW www = new WWW(mainURL + platformURL + versionURL);
        yield return www;
        int version = 0;
        // A failed or non-numeric reply leaves version at 0, which forces a full download on every
        // run.
        int.TryParse(www.text.Trim(), out version);
        if ((version == 0) || (version != PlayerPrefs.GetInt("TGMOREGAMES_VERSION")))
        {
            PlayerPrefs.SetInt("TGMOREGAMES_VERSION", version);
            PlayerPrefs.Save();

            StartCoroutine(DownloadConfigFile());

            for (int i = 0; i < imagesURL.Length; i++)
            {
                StartCoroutine(DownloadImage(mainURL + platformURL + imagesURL[i], imagesURL[i], i));
            }
        }
    }

    IEnumerator DownloadConfigFile()
    {
        WWW www = new WWW(mainURL + platformURL + configURL);
        yield return www;
        string configFile = www.text.Trim();
        // Only a config with exactly 12 lines is stored; otherwise the previous config stays.
        if (configFile.Split('\n').Length == 12)
        {
            PlayerPrefs.SetString("TGMOREGAMES_CONFIG", configFile);
        }
    }

    IEnumerator DownloadImage(string imgURL, string name, int index)
    {
        WWW www = new WWW(imgURL);
        yield return www;
        // Any error other than 404 resets the stored version so the next run downloads again; a
        // 404 leaves the old file in place.
        if ((www.error != null) && (!www.error.Contains("404")))
        {
            PlayerPrefs.SetInt("TGMOREGAMES_VERSION", 0);
            PlayerPrefs.Save();
        }
        else if (www.error == null)
        {
            // Saved as JPG at quality 80 under the file name Start reads; the loading image also
            // makes the ads module reload.
            File.WriteAllBytes(dataPath + "/" + name, www.texture.EncodeToJPG(80));
            if (name.ToLower().Contains("loading"))
            {
                TGTools.Ads.LoadAdFromSavedJPG();
            }
        }
    }

    public void CloseMoreGames()
    {
        TGTools.Ads.ShowBanner();
        if (moreGamesCanvas == null)
        {
            // If the panel was not opened through ShowMoreGames, the root of this hierarchy is
            // destroyed.
            moreGamesCanvas = this.gameObject.transform.root.gameObject;
        }
        DestroyImmediate(moreGamesCanvas);
    }

    public void ShowMoreGames()
    {

        moreGamesCanvas = Instantiate(Resources.Load("TGMoreGames", typeof(GameObject))) as GameObject;
        TGTools.Ads.HideBanner();

    }

    public void OpenURL(int index)
    {
        if (index >= 0 && index < buttonsURL.Length)
        {
            // Trim removes stray whitespace such as a carriage return left after splitting the
            // config on '\n'.
            Application.OpenURL(buttonsURL[index].Trim());
        }
    }
}
