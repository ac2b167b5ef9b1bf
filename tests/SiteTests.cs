/*
 * Drives the web site in headless Chromium through Selenium: each test instance launches the start
 * script, logs in by PIN and checks the alert texts and redirects, then Dispose closes the browser
 * and kills that script. DbTests instead calls MyDbConn directly inside a separate AppDomain.
 */
using System;
using System.Diagnostics;
using App_Code;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using Xunit;

namespace Tests
{
    public class SiteTests : IDisposable
    {
        ChromeDriver driver;
        WebDriverWait wait;
        /// <summary>
        /// Field initializers run before the constructor, and xUnit builds a fresh instance for
        /// each test, so the site script is started once per test from four directories above the
        /// build output.
        /// </summary>
        Process start = Process.Start(AppDomain.CurrentDomain.BaseDirectory + "/../../../../start");

        public SiteTests()
        {
            var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            options.AddArguments("--headless", "--no-sandbox", "--disable-background-networking");
            driver = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options);
            wait = new WebDriverWait(driver, TimeSpan.FromSeconds(60));
            // Ignoring these two exceptions makes Until keep polling while the alert or element is
            // not there yet, up to 60 seconds.
            wait.IgnoreExceptionTypes(typeof(NoAlertPresentException), typeof(NoSuchElementException));
        }

        /// <summary>
        /// Every button passed here must raise an alert, and the alert's text is returned after
        /// accepting it; for example, Click("Button6", "Default.aspx") returns the logout message
        /// once the URL ends in "/Default.aspx".
        /// </summary>
        string Click(string button, string page)
        {
            driver.FindElement(By.Id(button)).Click();
            var alert = wait.Until(d => d.SwitchTo().Alert());
            var text = alert.Text;
            alert.Accept();
            wait.Until(d => d.Url.EndsWith("/" + page));
            return text;
        }

        /// <summary>
        /// Arguments are id/value pairs, so an odd count fails on the last fields[i + 1].
        /// </summary>
        void Fill(params string[] fields)
        {
            for (int i = 0; i < fields.Length; i += 2)
            {
                driver.FindElement(By.Id(fields[i])).Clear();
                driver.FindElement(By.Id(fields[i])).SendKeys(fields[i + 1]);
            }
        }

        //说明：用脚本改 Key 后登录
        string Login(string script, string pin, string page)
        {
            // The lambda reloads the page on every poll, so navigation is retried until the server
            // answers and the password box exists.
            wait.Until(d => { d.Url = "http://127.0.0.1:8080/Default.aspx"; return d.FindElement(By.Id("password")); });
            driver.ExecuteScript(script);
            Fill("password", pin);
            return Click("Button1", page);
        }

        public void Dispose()
        {
            driver.Quit();
            Process.Start("kill", start.Id.ToString()).WaitForExit();
        }

        [Fact]
        public void SignInAndOut()
        {
            Assert.Equal("登陆成功", Login("", "1234", "LoginOK.aspx"));
            Assert.Equal("登出成功", Click("Button6", "Default.aspx"));
            driver.Url = "http://127.0.0.1:8080/LoginOK.aspx";
            // After logout, opening LoginOK.aspx directly is expected to redirect back to the
            // sign-in page.
            Assert.EndsWith("/Default.aspx", driver.Url);
            Assert.Equal("登陆失败", Login("document.cookie = 'ASP.NET_SessionId=; max-age=0'", "1234", "Default.aspx"));
            Assert.Equal("登陆失败", Login("NT199.set('seed', 'x')", "1234", "Default.aspx"));
            Assert.Equal("此账号不存在", Login("NT199.set('id', 'x')", "1234", "Default.aspx"));
        }

        [Fact]
        public void WorkOnKey()
        {
            Login("", "1234", "LoginOK.aspx");
            // Writing "abcdef" at offset 2 puts 'c', 'd' and 'e' at offsets 4 to 6, so reading 3
            // from offset 4 should give "cde".
            Fill("addWrite", "2", "bufferWrite", "abcdef", "addRead", "4", "lenRead", "3", "url", "u", "keyName", "n");
            foreach (var button in new[] { "Button2", "Button1", "Button3", "Button4" })
            {
                driver.FindElement(By.Id(button)).Click();
            }
            Assert.Equal("cde", driver.FindElement(By.Id("bufferRead")).GetDomProperty("value"));
            Assert.Equal("u n", driver.ExecuteScript("return NT199.key().url + ' ' + NT199.key().name"));
            // A mismatched confirmation must be rejected first; the second login then proves the
            // new PIN 5678 took effect.
            Fill("oldPwd", "1234", "newPwd", "5678", "twoPwd", "0000");
            Assert.Equal("两次密码不一致", Click("Button5", "LoginOK.aspx"));
            Fill("twoPwd", "5678");
            Assert.Equal("PIN 已修改", Click("Button5", "LoginOK.aspx"));
            Assert.Equal("登陆成功", Login("", "5678", "LoginOK.aspx"));
        }
    }

    public class DbTests
    {
        //说明：MyDbConn 要以 / 结尾的 BaseDirectory
        [Fact]
        public void ExecuteSqlChangesRow()
        {
            AppDomain.CreateDomain("db", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory + "/" }).DoCallBack(() =>
            {
                // A fresh random seed makes the UPDATE a real change on every run and gives a
                // value to read back through UKey.
                var seed = Guid.NewGuid().ToString("N");
                var conn = new MyDbConn();
                Assert.Equal(1, conn.ExecuteSql("UPDATE users SET Seed = '" + seed + "' WHERE keyID = 'NT199-0001'"));
                conn.SelectById("NT199-0001");
                Assert.Equal(seed, conn.UKey);
                // Assert.Throws<Exception> passes only for exactly System.Exception, not a
                // subclass such as OleDbException.
                Assert.Throws<Exception>(() => conn.ExecuteSql("UPDATE nothing"));
            });
        }
    }
}
