/*
 * Copies a platform zip archive from streaming assets into persistent storage, unpacks it, then
 * shows a button that alternates between two scenes loaded from asset bundles. Start begins the
 * copy, and Update polls the unpacker until it finishes, then deletes the temporary zip and sets
 * hasDepress, which OnGUI needs before it draws the button. Each press runs LoadResources, which
 * waits on shared state set by other coroutines: first finalObjectPendings, then canAsyncBind,
 * then texturePendings. canLoad hides the button until that whole sequence has ended.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MemoryTest : MonoBehaviour
{

    private string mainPath = string.Empty;
    public SceneLoadUtil sceneLoad;

    public Camera cameraXX;
    private bool hasDepress = false;

    private WWW zipWww = null;
    string fromPath = null;
    string toPath = null;

    string zipName = null ;
    UnpackZip pack = null;

    // Use this for initialization
    void Start()
    {
        // These objects must survive LoadLevelAsync replacing the scene; if this component were
        // destroyed, its running coroutines would end with it.
        Object.DontDestroyOnLoad(this);
        Object.DontDestroyOnLoad(sceneLoad);
        Object.DontDestroyOnLoad(cameraXX);
        

        string subPath = PlatformPathMng.SubPathByPlatform("Scene/");
        // Base WWW path under persistent data, read by both the scene and the texture coroutines.
        mainPath = PlatformPathMng.GetWWWPath(subPath, AssetPathType.PersistentDataPath);
        StartCoroutine(StartLoadTotalAsset());
        
    }

    // Update is called once per frame
    void Update()
    {
        // Once unpacking has finished, Update has nothing more to do.
        if (hasDepress == true)
        {

            return;
        }
        if (null == pack)
        {
            return;
        }
        
        Debug.logger.Log(pack.Progress);
        // When progress reaches 1, the temporary zip and the WWW are released, and hasDepress
        // enables the button in OnGUI.
        if (pack.Progress >= 1)
        {
            System.IO.File.Delete(zipName);
            zipWww.Dispose();
            zipWww = null;
            pack = null;
            hasDepress = true;
        }
    }

    IEnumerator StartLoadTotalAsset()
    {
        string zipFromPath = PlatformPathMng.GetWWWPath(PlatformPathMng.GetPlatformString, AssetPathType.StreamingAssetsPath);
        string zipToPath = PlatformPathMng.GetFilePath(PlatformPathMng.GetPlatformString, AssetPathType.PersistentDataPath);

        fromPath = zipFromPath + "/";
        toPath = zipToPath + "/";
        string zipLastName = ".zip";

        // The archive path is the streaming-assets platform path plus ".zip".
        zipWww = new WWW(zipFromPath + zipLastName);
        yield return zipWww;


        if (null != zipWww.bytes)
        {
            // Time.time is part of the temporary file name.
            zipName = zipToPath + Time.time.ToString() + ".zip";
            System.IO.File.WriteAllBytes(zipName, zipWww.bytes);
            pack = UnpackZip.GetInstance(gameObject);
            pack.StartUnpack1(zipName, toPath);
        }
    }

    int curscene = 1;
    bool canLoad = true;

    void OnGUI()
    {

        if (canLoad == true)
        {
            if (true == hasDepress)
            {

              
                if (GUI.Button(new Rect(100, 100, 300, 200), "传 送"))
                {

                    // curscene flips on each press, so the first press loads s_f_01_01, the next
                    // loads s_c_001, and so on.
                    if (curscene == 1)
                    {
                        LoadScene2();
                        curscene = 2;
                    }
                    else
                    {
                        LoadScene1();
                        curscene = 1;
                    }
                }
            }
        }
    }

    void LoadScene1()
    {
        canLoad = false;
        StartCoroutine(LoadResources("s_c_001"));
      
    }

    void LoadScene2()
    {
        canLoad = false;
        StartCoroutine(LoadResources("s_f_01_01"));
    }

    /// <summary>
    /// Holds a scene bundle's WWW from its download until LoadingScene has used it, then the entry
    /// is removed.
    /// </summary>
    protected Dictionary<string, WWW> prefabAssetBundleRefDic = new Dictionary<string, WWW>();
    bool canAsyncBind = false;

    public IEnumerator LoadResources(string _sceneName)
    {
        // Cleared so the wait below cannot pass on the value left by the previous load.
        canAsyncBind = false;

        DownloadFinalObject(_sceneName);

        // StartCoroutine runs downloadFinalObject up to its first yield, so the counter is already
        // raised here unless that coroutine returned early.
        while (finalObjectPendings > 0)
        {
            yield return new WaitForFixedUpdate();
        }

        // canAsyncBind is set after LoadingScene has finished the level load and released its
        // bundle, or when the scene file is missing or its bundle fails to load.
        while (!canAsyncBind)
        {
            yield return new WaitForFixedUpdate();
        }

        // Each call raises texturePendings before its coroutine first yields, so the wait below
        // sees all 28 requests.
        DownloadTexture("10004a_t04");
        DownloadTexture("10201_baoshi");
        DownloadTexture("10201_dalaran");
        DownloadTexture("10201_desertex01");
        DownloadTexture("10201_dibang01");
        DownloadTexture("10201_dibang02");
        DownloadTexture("10201_dibang03");
        DownloadTexture("10201_dibang04");
        DownloadTexture("10201_dibang05");
        DownloadTexture("10201_ditan");
        DownloadTexture("10201_qizhi");
        DownloadTexture("10201_xiaowujie");
        DownloadTexture("10201_zahuo");
        DownloadTexture("10201_zhiwu");
        DownloadTexture("10201_zoudao");
        DownloadTexture("10202_ground");
        DownloadTexture("10204_01");
        DownloadTexture("building_01");
        DownloadTexture("building_02");
        DownloadTexture("building_03");
        DownloadTexture("building_04");
        DownloadTexture("building_05");
        DownloadTexture("building_06");
        DownloadTexture("building_07");
        DownloadTexture("building_08");
        DownloadTexture("building_09");
        DownloadTexture("building_10");
        DownloadTexture("building_11");

        while (texturePendings > 0)
        {
            yield return new WaitForFixedUpdate();
        }
        // Stops any coroutine still running on this component, then shows the button again.
        StopAllCoroutines();
        canLoad = true;
    }

    protected int texturePendings = 0;

    protected IEnumerator TexturerCoroutine(string _textureName)
    {
        Debug.logger.Log("_textureName = "+_textureName);
        // Counts one request in flight, for the wait in LoadResources.
        texturePendings++;

        string Path = mainPath + _textureName + ".texture";

        WWW www = new WWW(Path);

        while (!www.isDone)
            yield return null;

        // Lowered before the result is checked, so a failed load still releases the wait.
        texturePendings--;

        Texture tex = null;
        // Only the first Texture in the bundle is kept.
        Object[] list = www.assetBundle != null ? www.assetBundle.LoadAllAssets() : null;
        if (list != null)
        {
            foreach (Object o in list)
            {
                tex = o as Texture;
                if (tex != null)
                {
                    break;
                }
            }
        }

        list = null;

        if (tex != null)
        {
            // allowDestroyingAssets is true, so the loaded texture asset itself is destroyed.
            Object.DestroyImmediate(tex, true);
        }
        else
        {
            Debug.LogError(name + " texture is null !!");
        }

        if (www.assetBundle != null)
        {
            // Unload(true) also unloads every object loaded from the bundle.
            www.assetBundle.Unload(true);
        }
        www.Dispose();
        www = null;
        tex = null;

        yield break;
    }

    protected void DownloadTexture(string _textureName)
    {
        StartCoroutine(TexturerCoroutine(_textureName));
    }

    protected void DownloadFinalObject(string _sceneName)
    {
        StartCoroutine(downloadFinalObject(_sceneName));
    }

    protected IEnumerator downloadFinalObject(string _sceneName)
    {
        // A bundle that is still held goes straight to the level load without downloading again.
        if (prefabAssetBundleRefDic.ContainsKey(_sceneName))
        {
            //已经加载过了
            InitFinalObject(_sceneName);
            yield break;
        }

        string scenePath = mainPath + _sceneName + ".object";

        // With no file, finalObjectPendings is never raised, and canAsyncBind is set so that
        // LoadResources does not wait forever.
        if (!PlatformPathMng.isFileExist(scenePath))
        {
            canAsyncBind = true;
            yield break;
        }

        finalObjectPendings++;

        WWW www = new WWW(scenePath);

        while (!www.isDone)
        {
            yield return null;
        }

        finalObjectPendings--;

        if (www.assetBundle != null)
        {
            // The bundle has to stay loaded while LoadLevelAsync reads the scene from it.
            prefabAssetBundleRefDic[_sceneName] = www;
            InitFinalObject(_sceneName);
        }
        else
        {
            Debug.LogError("预制 " + _sceneName + " 资源为空!");
            www.Dispose();
            // A failed bundle also sets canAsyncBind, so that the texture step still runs.
            canAsyncBind = true;
        }

        www = null;
    }

    protected void InitFinalObject(string _name)
    {
        StartCoroutine(LoadingScene(_name));
    }

    private int finalObjectPendings = 0;

    protected IEnumerator LoadingScene(string _name)
    {
        Debug.logger.Log("_name = "+_name);
        // The level is found by name, which needs its bundle already loaded.
        AsyncOperation asyncOperation = Application.LoadLevelAsync(_name);
        while (null == asyncOperation || false == asyncOperation.isDone)
        {
            yield return null;
        }

        

        if (prefabAssetBundleRefDic.ContainsKey(_name))
        {
            // Unload(false) frees the bundle but keeps the scene objects that are already loaded.
            prefabAssetBundleRefDic[_name].assetBundle.Unload(false);
            prefabAssetBundleRefDic[_name].Dispose();
            prefabAssetBundleRefDic[_name] = null;
            prefabAssetBundleRefDic.Remove(_name);
        }
        // Releases LoadResources' second wait.
        canAsyncBind = true;

        UnityEngine.SceneManagement.Scene scene = UnityEngine.SceneManagement.SceneManager.GetSceneByName(_name);
        // Makes the newly loaded scene the active one.
        UnityEngine.SceneManagement.SceneManager.SetActiveScene(scene);
    }
}
