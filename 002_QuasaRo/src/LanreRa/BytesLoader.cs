/*
 * Reads Lua source files as raw bytes. Release builds look under AppConst.HotfixResDir and decrypt
 * with the handler given to InitLoader. Other builds read unencrypted .lua files from the project
 * tree. A missing file or any exception gives null.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using XPEngine;

namespace LanreRa
{
    public class BytesLoader : IBytesLoader
    {
        private BuilderDecrypt mDecryptHandler;
        public void InitLoader(BuilderDecrypt decryptHandler = null)
        {
            mDecryptHandler = decryptHandler;
        }

        /// <summary>
        /// 加载Lua文件
        /// </summary>
        public byte[] LoadBytes(string filePath)
        {
            try
            {
                if (AppConst.IsRelease)
                {
                    filePath = Path.Combine(AppConst.HotfixResDir, filePath);
                }
                else
                {
                    filePath = GetEditorPath(filePath);
                }
                if (File.Exists(filePath))
                {
                    byte[] buffer = File.ReadAllBytes(filePath);
                    if (AppConst.IsRelease)
                    {
                        if (mDecryptHandler != null)
                        {
                            buffer = mDecryptHandler(buffer);
                        }
                    }
                    return buffer;
                }
            }
            catch (Exception e)
            {
                Debuger.LogError(e.ToString());
            }
            return null;
        }
        private string GetEditorPath(string filePath)
        {
            // Example: "LuaCode/main" becomes <project>/LuaCode/main.lua, and any other path, such
            // as "ui/login", becomes <folder above the project>/Design/ui/login.lua.
            if (filePath.StartsWith("LuaCode"))
            {
                filePath = Path.Combine(Path.GetDirectoryName(Application.dataPath), filePath);
            }
            else
            {
                string designPath = Path.GetDirectoryName(Path.GetDirectoryName(Application.dataPath));
                filePath = string.Format("{0}/Design/{1}", designPath, filePath); 
            }
            return filePath + ".lua";
        }
    }
}
