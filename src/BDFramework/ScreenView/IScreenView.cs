namespace BDFramework.ScreenView
{
    /// <summary>
    /// A screen identified by its unique Name, with load state and enter/exit calls.
    /// </summary>
    public interface IScreenView
    {
        /// <summary>
        /// 唯一的Key
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 是否加载过
        /// </summary>
        bool IsLoad { get; }

        /// <summary>
        /// 开始加载
        /// </summary>
        void BeginInit();
        
        /// <summary>
        /// 开始退出
        /// </summary>
        void BeginExit();
    }
}
