namespace LanreRa
{
    using System.Collections.Generic;
    
    /// <summary>
    /// Tracks which resource files are present in the local sandbox for one module.
    /// </summary>
    public interface ISandbox
    {
        /// <summary>
        /// //初始化
        /// </summary>
        /// <param name="assignSandboxRes">是否指定沙盒资源列表</param>
        void InitData(string moduleName, bool assignSandboxRes = false);

        /// <summary>
        /// The set of relative paths that Exists checks against.
        /// </summary>
        HashSet<string> ResList { get; }
        
        /// <summary>
        /// 添加
        /// </summary>
        void Add(string filePath);
        
        void Add(List<string> fileList);
        
        /// <summary>
        /// 文件是否存在
        /// </summary>
        bool Exists(string filePath);
        
        /// <summary>
        /// 完整路径
        /// </summary>
        string FullPath(string filePath);
    }
}
