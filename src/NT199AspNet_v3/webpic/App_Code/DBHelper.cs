/*
 * Static helpers for the login pages. They look up an account's stored key through MyDbConn, hash
 * text to lowercase hex SHA-1, and write inline script that shows an alert and can also send the
 * parent window to another page.
 */
using System;
using System.Web;
using System.Web.Security;


namespace App_Code
{
	public static class DBHelper
	{
        //获取SHA1秘钥
        public static string GetSHA1keyValue(string keyId) {
            MyDbConn myConn = new MyDbConn();
            myConn.SelectById(keyId);
            // Null when no row matched, because SelectById then leaves UKey unset.
            return myConn.UKey;
        }

        //SHA1加密
        public static string Sha1(string str)
        {
            // The digest is lowercase hex, so any digest compared against it must also be
            // lowercase.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(str, "sha1").ToLower();
        }

        //输出弹出框
        public static void Alert(string message)
        {
            String javaScript = "<Script language='JavaScript'>\r\n                    alert('" + message + "');</Script>";
            HttpContext.Current.Response.Write(javaScript);
        }

        //输出弹出框并跳转
        public static void Alertto(string message, string cometo)
        {
            string javaScript = "<Script language='JavaScript'>\r\n                    alert('" + message + "');window.parent.location=' " + cometo + " ';</Script>";
            HttpContext.Current.Response.Write(javaScript);
        }

    }
}
