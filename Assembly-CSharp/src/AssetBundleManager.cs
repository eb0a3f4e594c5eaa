public static class AssetBundleManager
{
    /// <summary>
    /// Holds one record per name, because AddBundleInfo updates the version of an existing name
    /// instead of adding a second record.
    /// </summary>
    private static System.Collections.Generic.List<BundleInfo> m_BundleInfoList = new System.Collections.Generic.List<BundleInfo>();

    public class BundleInfo
    {
        public string name;
        public int version;
        public bool cached;
    }

    /// <summary>
    /// Set false at the start of each download call, and true only when the key was already held or
    /// the download finished with no error.
    /// </summary>
    private static bool m_bLoadSuccessBundle = false;
    public static bool IsLoadSuccess()
    {
        return m_bLoadSuccessBundle;
    }
    public static void CleanForReload()
    {
        m_bLoadSuccessBundle = false;
        for (int i = 0; i < m_BundleInfoList.Count; ++i)
        {
            m_BundleInfoList[i] = null;
        }
        m_BundleInfoList.Clear();

        // Each bundle is unloaded with true, so objects already loaded from it are destroyed as
        // well, before the dictionary is emptied.
        foreach (System.Collections.Generic.KeyValuePair<string, AssetBundleRef> kvp in dictAssetBundleRefs)
        {
            AssetBundleRef abRef = kvp.Value;
            abRef.assetBundle.Unload(true);
        }
        dictAssetBundleRefs.Clear();
    }

    public static void AddBundleInfo(string name, int version)
    {
        // Names must match exactly. For example, adding "ui" with version 2 and then "ui" with
        // version 5 leaves one record with version 5.
        var importInfo = m_BundleInfoList.Find(x => x.name == name);
        if (importInfo == null)
        {
            importInfo = new BundleInfo();
            importInfo.name = name;
            importInfo.version = version;
            m_BundleInfoList.Add(importInfo);
        }
        else
        {
            importInfo.version = version;
        }
    }

    public static System.Collections.Generic.List<BundleInfo> GetBundleInfoList()
    {
        return m_BundleInfoList;
    }
    
    public static int GetBundleNum()
    {
        return m_BundleInfoList.Count;
    }
    public static BundleInfo GetBundleInfo(string name)
    {
        var importInfo = m_BundleInfoList.Find(x => x.name == name);
        if (importInfo == null)
        {
            // An absent name gives null rather than an exception, so callers must check the
            // result.
            SDebug.Log("Not Found BundleInfo : " + name);
            return null;
        }

        return importInfo;
    }

    static bool m_LoadStart = false;
    static UnityEngine.WWW m_www = null;
    public static bool IsLoadStart()
    {
        return m_LoadStart;
    }
    public static float GetProgress()
    {
        // m_LoadStart is true only after m_www has been set in downloadAssetBundle and until that
        // download's result has been handled.
        if (m_LoadStart)
        {
            return m_www.progress;
        }
        else
        {
            SDebug.Log("Error");
            return 0.0f;
        }
    }

    private class AssetBundleRef
    {
        public UnityEngine.AssetBundle assetBundle;
        public int version;
        public string url;

        public AssetBundleRef(string strUrlIn, int intVersionIn)
        {
            url = strUrlIn;
            version = intVersionIn;
        }
    };
    static System.Collections.Generic.Dictionary<string, AssetBundleRef> dictAssetBundleRefs = new System.Collections.Generic.Dictionary<string, AssetBundleRef>();

    public static UnityEngine.AssetBundle getAssetBundle(string url, int version)
    {
        // The key is url, '#' and version, e.g. "bundles/ui" with version 3 gives "bundles/ui#3",
        // so a url ending in digits can't meet another url and version.
        string keyName = url + "#" + version.ToString();
        AssetBundleRef abRef;
        if (dictAssetBundleRefs.TryGetValue(keyName, out abRef))
        {
            return abRef.assetBundle;
        }
        else
        {
            return null;
        }
    }

    public static System.Collections.IEnumerator downloadAssetBundle(string url, int version)
    {
        m_bLoadSuccessBundle = false;
        // Caching.ready must be true before LoadFromCacheOrDownload can use the cache, so the
        // coroutine yields one frame at a time until it is.
        while (!UnityEngine.Caching.ready)
        {
            yield return null;
        }

        string keyName = url + "#" + version.ToString();

        if (dictAssetBundleRefs.ContainsKey(keyName))
        {
            m_bLoadSuccessBundle = true;
            yield return null;
        }
        else
        {
            // m_www is shared by every download, so a WWW left over from an earlier call is
            // disposed before a new one is created.
            if (m_www != null)
            {
                m_www.Dispose();
                m_www = null;
            }
            m_LoadStart = true;
            // The version is the cache version: a cached copy with the same url and version is
            // reused instead of being downloaded again.
            using (m_www = UnityEngine.WWW.LoadFromCacheOrDownload(url, version))
            {
                // Yielding the WWW suspends the coroutine until the request completes.
                yield return m_www;
                if (m_www.error != null)
                {
                    SDebug.Log("Error : " + m_www.error);
                    m_bLoadSuccessBundle = false;
                }
                else
                {
                    m_bLoadSuccessBundle = true;
                    AssetBundleRef abRef = new AssetBundleRef(url, version);
                    abRef.assetBundle = m_www.assetBundle;
                    dictAssetBundleRefs.Add(keyName, abRef);
                }
                m_LoadStart = false;
            }
        }
    }

    public static void Unload(string url, int version, bool allObjects)
    {
        string keyName = url + "#" + version.ToString();
        AssetBundleRef abRef;
        if (dictAssetBundleRefs.TryGetValue(keyName, out abRef))
        {
            // allObjects goes straight to AssetBundle.Unload: true also destroys objects loaded
            // from the bundle, and false keeps them.
            abRef.assetBundle.Unload(allObjects);
            abRef.assetBundle = null;
            dictAssetBundleRefs.Remove(keyName);
        }
    }
}
