/*
 * Tells whether the current Windows user's token is in the built-in Administrators role.
 */
using System.Security.Principal;

namespace Helper
{
    public class NSecurity
    {
        /// <summary>
        /// 当前用户是否为管理员
        /// </summary>
        public static bool IsAdministrator()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
