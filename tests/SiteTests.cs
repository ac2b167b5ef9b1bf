using System;
using System.Diagnostics;
using App_Code;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using Xunit;

namespace Tests
{
    //说明：用 start 启动站点，在 Chromium 里测，测完都关掉
    public class Site : IDisposable
    {
        public ChromeDriver Driver;
        WebDriverWait wait;
        Process start = Process.Start(AppDomain.CurrentDomain.BaseDirectory + "/../../../../start");

        public Site()
        {
            var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            options.AddArguments("--headless", "--no-sandbox", "--disable-background-networking");
            Driver = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options);
            wait = new WebDriverWait(Driver, TimeSpan.FromSeconds(60));
            wait.IgnoreExceptionTypes(typeof(NoAlertPresentException), typeof(NoSuchElementException));
        }

        //说明：点按钮，接受弹窗，等到了 page 再返回弹窗文字
        public string Click(string button, string page)
        {
            Driver.FindElement(By.Id(button)).Click();
            var alert = wait.Until(d => d.SwitchTo().Alert());
            var text = alert.Text;
            alert.Accept();
            wait.Until(d => d.Url.EndsWith("/" + page));
            return text;
        }

        //说明：打开登录页，用脚本改 Key，再用 PIN 登录
        public string Login(string script, string pin, string page)
        {
            wait.Until(d => { d.Url = "http://127.0.0.1:8080/Default.aspx"; return d.FindElement(By.Id("password")); }).SendKeys(pin);
            Driver.ExecuteScript(script);
            return Click("Button1", page);
        }

        public void Dispose()
        {
            Driver.Quit();
            Process.Start("kill", start.Id.ToString()).WaitForExit();
        }
    }

    public class SiteTests : IClassFixture<Site>
    {
        Site site;

        public SiteTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void SignInAndOut()
        {
            Assert.Equal("登陆成功", site.Login("localStorage.clear()", "1234", "LoginOK.aspx"));
            Assert.Equal("登出成功", site.Click("Button6", "Default.aspx"));
            Assert.Equal("登陆失败", site.Login("localStorage.NT199 = '{\"id\":\"NT199-0001\",\"seed\":\"x\",\"pin\":\"1234\"}'", "1234", "Default.aspx"));
            Assert.Equal("此账号不存在", site.Login("localStorage.NT199 = '{\"id\":\"x\",\"pin\":\"1234\"}'", "1234", "Default.aspx"));
        }
    }

    public class DbTests
    {
        //说明：MyDbConn 按 BaseDirectory 找数据库，要在以 / 结尾的域里跑
        [Fact]
        public void ExecuteSqlChangesRow()
        {
            AppDomain.CreateDomain("db", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory + "/" }).DoCallBack(() =>
            {
                var seed = Guid.NewGuid().ToString("N");
                var conn = new MyDbConn();
                Assert.Equal(1, conn.ExecuteSql("UPDATE users SET Seed = '" + seed + "' WHERE keyID = 'NT199-0001'"));
                conn.SelectById("NT199-0001");
                Assert.Equal(seed, conn.UKey);
                Assert.Throws<Exception>(() => conn.ExecuteSql("UPDATE nothing"));
            });
        }
    }
}
