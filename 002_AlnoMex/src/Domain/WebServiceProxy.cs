/*
 * Central table of service endpoints kept as mutable public static strings; callers join the
 * relative ones to the base address through GetPath. The install and bug entries are already
 * absolute, so passing them to GetPath would prefix the base address a second time.
 */
using System;

namespace AlnoMex.Domain
{
    public class WebServiceProxy
    {
        //下载最热资讯
        public static String GetNewsUrl = "/soft/news";

        //获取右上角问答区域地址
        public static String QAUrl = "/aboutus/contactus";

        /// <summary>
        /// Reassigning this at runtime changes every later GetPath result, since nothing is cached.
        /// </summary>
        public static string serviceUrl = "https://www.courseware.example";

        public static string LoginUrl = "/proact/Login";

        public static string LogoutUrl = "/proact/LogOut";

        public static string ForgetPassworURL = "/user/forget_pass";

        public static string SingUpURL = "/user/register";

        //首页
        public static string MyHomePageURL = "/proact/myHomePage";

        //Token验证
        public static string TokenCheck = "/proact/TokenCheck";

        //个人中心
        public static string Ucenter = "/proact/ucenter";

        //查询课件列表状态
        public static string GetDocStatusUrl = "/proact/getDocStatus";

        //上传文档到服务器
        public static string UploadDocsUrl = "/proact/uploadDocs";

        //下载免费素材
        public static string DownDocsZip = "/proact/downDocsZip";

        //获取课件列表
        public static string GetCoursewareUrl = "/proact/getCoursewareList";

        // 上传课程到OMS
        public static string UploadImkByOMS = "/proact/uploadCourse";
        // 创建课程
        public static string CreateCourse = "/proact/createCourse";
        // 帮助
        public static string Help = "/help";
        // 升级
        public static string InstallUrl = "http://www.courseware.example/robot/collect/install";
        // 问题反馈
        public static string bugUrl = "http://www.courseware.example/robot/collect/bug";

        /// <summary>
        /// Plain concatenation: the base has no trailing slash and each relative path starts with a
        /// slash, so GetPath(LoginUrl) gives the base followed by /proact/Login; a null path leaves
        /// just the base.
        /// </summary>
        public static String GetPath(string path)
        {
            return serviceUrl + path;
        }
    }
}
