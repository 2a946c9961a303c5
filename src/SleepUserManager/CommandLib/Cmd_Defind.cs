/*
 * Constant URL parameter names and command values for user-management pages.
 */
namespace RMSSSWeb.SleepUserManager.CommandLib
{
    /// <summary>
    /// URL参数名称常量定义
    /// </summary>
    public struct Url_ParamName_Defind
    {
        /// <summary>
        /// These are query-string key names; the values sent under cmd are in Cmd_Defind.
        /// </summary>
        public const string   CMD = "cmd"; //用于标识传递过来的命令值的URL参数变量名
        public const string UID = "uid";   //用户ID变量名
        public const string URL_BACK_DATA = "url_back_data"; //返回当前页面的URL数据
    }

    /// <summary>
    /// 命令常量定义
    /// </summary>
    public struct Cmd_Defind
    {
        public const string ADD = "ADD";      //新增命令值
        public const string UPDAT = "UPDAT";    //修改命令值
        public const string CM = "CM";    //用户信息
    }
}
