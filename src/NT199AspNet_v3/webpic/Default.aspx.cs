/*
 * Runs a challenge-response login. The first load stores a random 32-letter challenge in session.
 * On submit, the account id and the client's digest come from hidden fields and the account's
 * stored key is fetched. The digest must equal SHA-1 of the challenge followed by the key, and a
 * match records the id in session for LoginOK.aspx.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using App_Code;

namespace NT199ASP.Net
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                byte[] randomBytes = new byte[32];
                using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                {
                    rng.GetBytes(randomBytes);
                }
                string challenge = "";
                for (int i = 0; i < randomBytes.Length; i++)
                    challenge = challenge + Convert.ToChar(97 + randomBytes[i] % 25);
                Session["Message"] = challenge;
            }
           
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string IAID =  HidIAID.Value;
            string receiveString = HidDigest.Value;
            var localKey = DBHelper.GetSHA1keyValue(IAID);

            // A null or empty key means no users row matched the id.
            if (localKey != "" && localKey != null)
            {
                string shaLocalString = DBHelper.Sha1(Session["Message"] +localKey);
                if (receiveString.Equals(shaLocalString))
                {
                    Session["IAID"] = IAID;
                    DBHelper.Alertto("登陆成功", "LoginOK.aspx");
                }
                else
                {
                    DBHelper.Alertto("登陆失败", "Default.aspx");
                }
            }
            else {
                DBHelper.Alertto("此账号不存在", "Default.aspx");
            }

        }
    }
}
