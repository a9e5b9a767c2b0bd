using System;

namespace AlnoMex.Domain
{
    /// <summary>
    /// Binary serialization writes Password and Token with the other members. message is a public
    /// field, not a property.
    /// </summary>
    [System.Serializable]
    public class User
    {
        public int Id { get; set; }
        /// <summary>
        /// 用戶名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 真实姓名
        /// </summary>
        public string RealName { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 登录信令
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// 记住密码
        /// </summary>
        public bool RemrmberPwd { get; set; }

        /// <summary>
        /// 是否已经登录
        /// </summary>
        public bool LoginStatus { get; set; }
        /// <summary>
        ///显示信息
        /// </summary>
        public string message;
    }
}
