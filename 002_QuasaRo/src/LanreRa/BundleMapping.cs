/*
 * Loads two JSON tables for a module with LitJson: one maps asset names to bundle paths, the other
 * maps bundle paths to their dependency lists. In release builds each table is a TextAsset inside
 * a bundle at the module's sandbox path, decrypted first when a handler exists. In other builds
 * each table is a plain JSON file under the project's GameAssets folder. Both lookups try to load
 * their table again whenever it is null.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using XPEngine;

namespace LanreRa
{
    public class BundleMapping
    {
        private Dictionary<string, string> mMapping = new Dictionary<string, string>();
        private Dictionary<string, string[]> mDependenc = new Dictionary<string, string[]>();
        private ISandbox mSandBox;
        private BuilderDecrypt mDecryptHandler;                         //解密对象——需要加密的模块使用，不需要加密的模块为null
        private string mModuleName = string.Empty;
        /// <summary>
        /// 初始化数据，并缓存文件信息
        /// </summary>
        public void InitData(string moduleName, BuilderDecrypt decryptHandler = null)
        {
            mDecryptHandler = decryptHandler;
            mDependenc.Clear();
            mMapping.Clear();
            mModuleName = moduleName;
            mSandBox = LoaderLocate.GetSandbox(moduleName, decryptHandler!=null);
            InitMapping();
            InitDependenc();
        }
        private void InitMapping()
        {
            // Example: module "ui" reads the table named "uiMapping", while InitDependenc uses the
            // bare name "ui".
            string fileName = mModuleName + "Mapping";
            string jsonText = GetTextAsset(fileName);
            mMapping = LitJson.JsonMapper.ToObject<Dictionary<string, string>>(jsonText);
        }
        private void InitDependenc()
        {
            string jsonText = GetTextAsset(mModuleName);
            mDependenc = LitJson.JsonMapper.ToObject<Dictionary<string, string[]>>(jsonText);
        }
        /// <summary>
        /// 获取在assetName对应的bundle名称
        /// </summary>
        public string GetBundlePath(string assetName)
        {
            if (string.IsNullOrEmpty(assetName))
            {
                Debuger.LogError(string.Format("GetBundlePath->assetName不能为空"));
                return string.Empty;
            }
            string bundlePath = string.Empty;
            if (mMapping == null)
            {
                InitMapping();
            }
            // An unmapped name gives null, and an unreadable mapping an empty string; callers check
            // with IsNullOrEmpty.
            mMapping?.TryGetValue(assetName, out bundlePath);
            return bundlePath;
        }
        /// <summary>
        /// 获取依赖项
        /// </summary>
        public string[] GetDependencies(string bundleName)
        {
            string[] relyBundles = null;
            if (mDependenc == null)
            {
                InitDependenc();
            }
            mDependenc?.TryGetValue(bundleName, out relyBundles);
            // Null for a bundle that has no entry.
            return relyBundles;
        }
        public List<string> GetAllDependences(string bundleName)
        {
            string[] relyBundles = GetDependencies(bundleName);
            if (relyBundles == null)
            {
                return null;
            }
            // Returns a copy, so callers may change the list without touching the table.
            return new List<string>(relyBundles);
        }
        private string GetTextAsset(string fileName)
        {
            string text = string.Empty;
            try
            {
                if (AppConst.IsRelease)
                {
                    // The bundle lies at moduleName/fileName inside the sandbox, and the TextAsset
                    // in it uses the same fileName.
                    string path = mSandBox.FullPath(Path.Combine(mModuleName, fileName));
                    AssetBundle bundle = null;
                    if (mDecryptHandler != null)
                    {
                        // Only the encrypted branch checks that the file exists. On the other
                        // branch a failed load ends in the catch below, and either way an empty
                        // string is returned.
                        if (!File.Exists(path))
                        {
                            return string.Empty;
                        }
                        byte[] buffer = File.ReadAllBytes(path);
                        buffer = mDecryptHandler(buffer);
                        bundle = AssetBundle.LoadFromMemory(buffer);
                    }
                    else
                    {
                        bundle = AssetBundle.LoadFromFile(path);
                    }
                    try
                    {
                        // The text is copied into a managed string before the bundle is unloaded
                        // with true, so the string outlives the destroyed TextAsset.
                        text = bundle.LoadAsset<TextAsset>(fileName).text;
                    }
                    finally
                    {
                        bundle?.Unload(true);
                    }
                }
                else
                {
                    // Example: module "ui" and file "uiMapping" give Application.dataPath +
                    // "/GameAssets/ui/EditoruiMapping.json".
                    fileName = string.Format("{0}/GameAssets/{1}/Editor{2}.json", Application.dataPath, mModuleName, fileName);
                    if (File.Exists(fileName))
                    {
                        text = File.ReadAllText(fileName, Encoding.UTF8);
                    }
                }
            }
            catch (System.Exception e)
            {
                Debuger.LogError(e.ToString());
            }
            return text;
        }
    }
}
