/*
 * On start, reads the TestScene bundle from an AssetBundles folder beside the project's data path,
 * touches its assetBundle so the contained scene becomes loadable, then loads level "JLA_1_1".
 */
using UnityEngine;
using System.Collections;

public class TestSceneLoad : MonoBehaviour {
    private WWW download;

    private string url = "TestScene.unity3d";

    private string url2 = "Resources.unity3d";

    private string urls = "http://203.0.113.10/xmlLoad/";

    private AssetBundle assetBundle2;

    public Object[] instanced;

    private bool loadResouce;
    private bool loadScene;

	IEnumerator LoadScene()
	{
        download = new WWW("file://" + Application.dataPath + "/../AssetBundles/TestScene.unity3d");
        // Waits for the file read to complete before the bundle is accessed.
        yield return download;

        // AssetBundle include scene data
        var assetBundle = download.assetBundle;

        Application.LoadLevel("JLA_1_1");
        Debug.Log("loadScene");
	}

    void Start()
    {
        StartCoroutine(LoadScene());
    }

    void Update()
    {
    }

};
