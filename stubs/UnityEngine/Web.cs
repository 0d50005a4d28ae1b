// Stand-in for Unity's WWW and AssetBundle. file:// reads the file, http:// makes a real request
// in the background; an asset bundle is a zip of assets in the forms Resources/ holds (a prefab by
// the name the host registered for it).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<byte[]> task;
        public string url { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("file://"))
            {
                string path = url.Substring("file://".Length);
                task = File.Exists(path) ? Task.FromResult(File.ReadAllBytes(path))
                    : Task.FromException<byte[]>(new FileNotFoundException("Couldn't open file " + path));
            }
            else task = Fetch(url);
        }
        static async Task<byte[]> Fetch(string url)
        {
            using (HttpResponseMessage r = await client.GetAsync(url))
            {
                if (!r.IsSuccessStatusCode) throw new HttpRequestException((int)r.StatusCode + " " + r.ReasonPhrase);
                return await r.Content.ReadAsByteArrayAsync();
            }
        }
        /// <summary>A download finishes within the frame that waits on it (the server is on this machine),
        /// so a run does not depend on how fast frames go by.</summary>
        public bool isDone { get { ((IAsyncResult)task).AsyncWaitHandle.WaitOne(15000); return task.IsCompleted; } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error
        {
            get { return task.IsFaulted ? task.Exception.GetBaseException().Message : null; }
        }
        public byte[] bytes { get { return isDone && !task.IsFaulted ? task.Result : null; } }
        public int size { get { return bytes != null ? bytes.Length : 0; } }
        public string text { get { return bytes != null ? System.Text.Encoding.UTF8.GetString(bytes) : ""; } }
        public Texture2D texture
        {
            get { return bytes != null ? Texture2D.FromPng(Path.GetFileNameWithoutExtension(url), bytes) : new Texture2D(8, 8); }
        }
        AssetBundle bundle;
        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && bytes != null) bundle = AssetBundle.FromZip(bytes);
                return bundle;
            }
        }
        public void Dispose() { }
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, KeyValuePair<string, byte[]>> entries = new Dictionary<string, KeyValuePair<string, byte[]>>();
        internal static AssetBundle FromZip(byte[] data)
        {
            try
            {
                AssetBundle b = new AssetBundle();
                using (ZipArchive z = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                    foreach (ZipArchiveEntry e in z.Entries)
                    {
                        MemoryStream m = new MemoryStream();
                        using (Stream s = e.Open()) s.CopyTo(m);
                        b.entries[Path.GetFileNameWithoutExtension(e.Name)] = new KeyValuePair<string, byte[]>(e.FullName, m.ToArray());
                    }
                return b;
            }
            catch (InvalidDataException) { return null; }
        }
        /// <summary>An asset by name: a file of the zip, or, for a ".prefab" entry, the prefab the
        /// host registered under the path that entry holds.</summary>
        public Object Load(string name)
        {
            KeyValuePair<string, byte[]> e;
            if (!entries.TryGetValue(name, out e)) return null;
            if (e.Key.EndsWith(".prefab"))
            {
                GameObject p;
                return Engine.Prefabs.TryGetValue(System.Text.Encoding.UTF8.GetString(e.Value).Trim(), out p) ? p : null;
            }
            return Resources.FromBytes(name, Path.GetExtension(e.Key), e.Value);
        }
        public Object Load(string name, Type type)
        {
            Object o = Load(name);
            return o != null && type.IsInstanceOfType(o) ? o : null;
        }
        public void Unload(bool unloadAllLoadedObjects) { }
    }
}
