/*
 * Drives the real FrmMain through its own handlers and methods (private ones by reflection)
 * against the site stand-in of stubs/, one test for each thing a user does with the form, then
 * the branches those rest on. Two stand-ins run: one with the default settings, which App config
 * points at, and one that drops a login after a few seconds and lets only one session log in.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using _12306Bot;

/// <summary>
/// Each test builds its own FrmMain and reaches private handlers, fields and methods by name
/// through the helpers below. A renamed member therefore fails only at run time: GetMethod or
/// GetField returns null, and the call on it throws.
/// </summary>
[TestFixture]
public class FrmMainTests
{
    /// <summary>
    /// Wide enough to find public and private, instance and static members alike. Call, Field and
    /// SetField pass these flags, and CatchBoxes uses them to read a private field of the message
    /// box form.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    // A site stand-in process; it prints every captcha code it issues on its console.
    class Site
    {
        /// <summary>
        /// Base address with a trailing slash. Init hands it to the form as uriBase, and Session
        /// appends otsweb/ to it to find the cookies.
        /// </summary>
        public string Url;
        Process proc;
        List<string> lstLine = new List<string>();

        public Site(int port, string strSettings)
        {
            Url = "http://127.0.0.1:" + port + "/";
            string strBin = AppDomain.CurrentDomain.BaseDirectory;
            proc = new Process();
            proc.StartInfo = new ProcessStartInfo("mono", Path.Combine(strBin, "SiteStub.exe") + " " + port + " " + Path.Combine(strBin, "../stubs") + " " + strSettings);
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardOutput = true;
            // e.Data is null once the output stream closes, so only real lines are kept.
            proc.OutputDataReceived += (s, e) => { lock (lstLine) if (e.Data != null) lstLine.Add(e.Data); };
            proc.Start();
            // Asynchronous reading must start after Start. Without it no line arrives and the wait
            // below times out.
            proc.BeginOutputReadLine();
            WaitFor(() => Lines("site stand-in").Count > 0, 20);
        }

        public List<string> Lines(string strStart)
        {
            // Returns a copy taken under the lock, so callers can count or enumerate it while more
            // lines arrive.
            lock (lstLine) return lstLine.Where(l => l.StartsWith(strStart)).ToList();
        }

        // The last code of that captcha issued to the form's session.
        public string Code(FrmMain f, string strRand)
        {
            // Matches lines such as "passcode lrand ABC XYZ4" for session ABC: the prefix is
            // "passcode lrand ABC ", and the rest of the last matching line is the code. The wait
            // covers output that is read on another thread and can arrive after the image itself.
            string strPrefix = "passcode " + strRand + " " + Session(f) + " ";
            WaitFor(() => Lines(strPrefix).Count > 0, 10);
            return Lines(strPrefix).Last().Substring(strPrefix.Length);
        }

        public string Session(FrmMain f)
        {
            return f.cookconReq.GetCookies(new Uri(Url + "otsweb/"))["JSESSIONID"].Value;
        }

        public void Stop()
        {
            proc.Kill();
        }
    }

    /// <summary>
    /// site runs with default settings. siteStrict drops a login after 3 seconds and lets only one
    /// session be logged in; only the session-cap test uses it.
    /// </summary>
    Site site, siteStrict;
    /// <summary>
    /// The tests expect the cookie handover to write strCookieStore and the browser step to write
    /// strPage, found through the two environment variables set below.
    /// </summary>
    string strCookieStore, strPage;

    [TestFixtureSetUp]
    public void StartSites()
    {
        // Under Mono the first HttpUtility call otherwise loads System.Web's configuration, which
        // hides App config from every form created after it.
        System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
        site = new Site(8087, "");
        siteStrict = new Site(8088, "3 1");
        strCookieStore = Path.GetTempFileName();
        strPage = strCookieStore + ".html";
        // Set for this process before any form exists, so every form, and any process it starts,
        // sees the same two paths.
        Environment.SetEnvironmentVariable("WININET_COOKIES", strCookieStore);
        Environment.SetEnvironmentVariable("IEXPLORE_PAGE", strPage);
    }

    [TestFixtureTearDown]
    public void StopSites()
    {
        site.Stop();
        siteStrict.Stop();
    }

    static object Call(FrmMain f, string strName, params object[] args)
    {
        try
        {
            // Calls by name and rethrows the inner exception, so asserts see the method's own
            // exception rather than TargetInvocationException. GetMethod throws
            // AmbiguousMatchException if FrmMain overloads the name.
            return typeof(FrmMain).GetMethod(strName, Any).Invoke(f, args);
        }
        catch (TargetInvocationException ex)
        {
            throw ex.InnerException;
        }
    }

    static void Click(FrmMain f, string strHandler)
    {
        // Calls a handler as an event would, with a null sender and empty args. The handler runs
        // on this thread, not through the message loop.
        Call(f, strHandler, null, EventArgs.Empty);
    }

    static T Field<T>(FrmMain f, string strName)
    {
        return (T)typeof(FrmMain).GetField(strName, Any).GetValue(f);
    }

    static void SetField(FrmMain f, string strName, object value)
    {
        typeof(FrmMain).GetField(strName, Any).SetValue(f, value);
    }

    static T Ctl<T>(FrmMain f, string strName) where T : Control
    {
        // Searches nested containers too and takes the first match. A name with no control throws
        // IndexOutOfRangeException.
        return (T)f.Controls.Find(strName, true)[0];
    }

    static string Log(FrmMain f)
    {
        return Ctl<TextBox>(f, "txtLog").Text;
    }

    static void WaitFor(Func<bool> cond, int i32Seconds)
    {
        // Polls every 50 ms and pumps pending window messages between polls, so work the form has
        // queued for this thread still runs while the test waits. The test fails after the given
        // seconds.
        DateTime dtEnd = DateTime.Now.AddSeconds(i32Seconds);
        while (!cond())
        {
            if (DateTime.Now > dtEnd) Assert.Fail("timed out");
            Application.DoEvents();
            Thread.Sleep(50);
        }
    }

    static Thread Worker(FrmMain f, string strMethod)
    {
        Thread thrt = new Thread(() => Call(f, strMethod));
        thrt.IsBackground = true;
        thrt.Start();
        return thrt;
    }

    static int Count(string strText, string strPart)
    {
        // Counts non-overlapping occurrences. Splitting "a1a1" on "a1" gives three pieces, so the
        // result is 2; an empty text gives 0.
        return strText.Split(new string[] { strPart }, StringSplitOptions.None).Length - 1;
    }

    // Shows the message boxes that action opens closed again, and returns their texts.
    static string CatchBoxes(Action action)
    {
        string strText = "";
        System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();
        tmr.Interval = 200;
        // A modal box blocks the action's thread, but its own message loop still fires this
        // WinForms timer on that thread, so each box is found within about 200 ms. Boxes are
        // matched by the type name MessageBoxForm and read through the private msgbox_text field.
        // Texts from several boxes are joined with no separator.
        tmr.Tick += (s, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "MessageBoxForm").ToList())
            {
                strText += box.GetType().GetField("msgbox_text", Any).GetValue(box);
                box.Close();
            }
        };
        tmr.Start();
        action();
        tmr.Stop();
        return strText;
    }

    // A form loaded and initialized against the stand-in, as on start.
    FrmMain Init(Site s)
    {
        FrmMain f = new FrmMain();
        SetField(f, "uriBase", new Uri(s.Url));
        Click(f, "FrmMain_Load");
        Call(f, "initLogin");
        return f;
    }

    // Everything a start needs, with the captcha codes the stand-in issued.
    void Fill(FrmMain f, Site s, string strUser, string strPassword, string strTrain, string strSeat, int i32Days)
    {
        Ctl<TextBox>(f, "txtUserName").Text = strUser;
        Ctl<TextBox>(f, "txtPassword").Text = strPassword;
        Ctl<TextBox>(f, "txtLoginPassCode").Text = s.Code(f, "lrand");
        Ctl<TextBox>(f, "txtLoginIntev").Text = "1";
        Ctl<TextBox>(f, "txtFromStation").Text = "北京南";
        Ctl<TextBox>(f, "txtToStation").Text = "上海虹桥";
        Ctl<DateTimePicker>(f, "dtpGoDate").Value = DateTime.Now.AddDays(i32Days);
        Ctl<TextBox>(f, "txtTrainCode").Text = strTrain;
        Ctl<TextBox>(f, "txtSearchIntev").Text = "1";
        Ctl<ComboBox>(f, "cbSeatType").SelectedItem = strSeat;
        Ctl<TextBox>(f, "txtOrderPassCode").Text = s.Code(f, "randp");
        DataGridView dgv = Ctl<DataGridView>(f, "dgvInfo");
        dgv.Rows.Add("张三", "110101199001011234", "13800000000");
        dgv.Rows.Add("李四", "110101199202021234", "13900000000");
    }

    string Date(int i32Days)
    {
        return DateTime.Now.AddDays(i32Days).ToString("yyyy-MM-dd");
    }

    [Test]
    public void StartFillsTheFormAndInitializesRetryingAfterAFailure()
    {
        // Port 1 has nothing listening, so start-up initialization fails. The test expects two
        // attempts with no success message and the login group still disabled, which shows the
        // form retries on its own.
        FrmMain f = new FrmMain();
        SetField(f, "uriBase", new Uri("http://127.0.0.1:1/"));
        // Show raises Load here. Most other tests call the handler directly instead.
        f.Show();
        // Defaults are checked right after load: 8 seat classes, a date 11 days ahead and the
        // whole-day time window.
        Assert.AreEqual(8, Ctl<ComboBox>(f, "cbSeatType").Items.Count);
        Assert.AreEqual(DateTime.Now.AddDays(11).Date, Ctl<DateTimePicker>(f, "dtpGoDate").Value.Date);
        Assert.AreEqual("00:00--24:00", Ctl<ComboBox>(f, "cbGoTime").Text);
        WaitFor(() => Count(Log(f), "正在初始化") == 2, 30);
        StringAssert.DoesNotContain("初始化成功", Log(f));
        Assert.IsFalse(Ctl<GroupBox>(f, "gbLogin").Enabled);

        // Only the field changes, with no further call. The order captcha appearing then shows
        // that a later retry reads uriBase again and finishes the whole initialization.
        SetField(f, "uriBase", new Uri(site.Url));
        WaitFor(() => Ctl<PictureBox>(f, "pbOrderPassCode").Image != null, 30);
        StringAssert.Contains("初始化成功", Log(f));
        Assert.IsNotNull(Ctl<PictureBox>(f, "pbLoginPassCode").Image);
        Assert.IsTrue(Ctl<GroupBox>(f, "gbLogin").Enabled && Ctl<GroupBox>(f, "gbSearch").Enabled && Ctl<GroupBox>(f, "gbOrder").Enabled && Ctl<GroupBox>(f, "gbButton").Enabled);
        Assert.AreEqual(6, f.dicStation.Count);
        Assert.AreEqual("AOH", f.dicStation["上海虹桥"]);
        f.Close();
    }

    // A click on the captcha box fetches a new image and a new code for the session.
    void ClickLoadsAFreshCaptcha(string strBox, string strRand)
    {
        FrmMain f = Init(site);
        PictureBox pb = Ctl<PictureBox>(f, strBox);
        object imgOld = pb.Image;
        int i32Issued = site.Lines("passcode " + strRand + " " + site.Session(f)).Count;
        Click(f, strBox + "_Click");
        // Checked straight after the click, so the new image must already be set when the handler
        // returns.
        Assert.AreNotSame(imgOld, pb.Image);
        WaitFor(() => site.Lines("passcode " + strRand + " " + site.Session(f)).Count == i32Issued + 1, 10);
    }

    [Test]
    public void ClickOnTheLoginCaptchaLoadsAFreshOne()
    {
        ClickLoadsAFreshCaptcha("pbLoginPassCode", "lrand");
    }

    [Test]
    public void ClickOnTheOrderCaptchaLoadsAFreshOne()
    {
        ClickLoadsAFreshCaptcha("pbOrderPassCode", "randp");
    }

    [Test]
    public void StartWithEmptyFieldsListsEveryProblemInOneBoxAndSendsNothing()
    {
        // The form is only loaded here: no uriBase and no initLogin. The other fields are expected
        // to start empty, and the two interval boxes are cleared explicitly.
        FrmMain f = new FrmMain();
        Click(f, "FrmMain_Load");
        Ctl<TextBox>(f, "txtLoginIntev").Text = "";
        Ctl<TextBox>(f, "txtSearchIntev").Text = "";
        string strBox = CatchBoxes(() => Click(f, "btnReLoginAndSearch_Click"));
        foreach (string strField in new string[] { "用户名", "密码", "登录的验证码", "登录间隔时间", "发站", "到站", "车次", "检索间隔时间", "订票的验证码" })
        {
            StringAssert.Contains(strField + "未输入", strBox);
        }
        // An empty train code also fails the letters-and-digits rule, in the same box as its "not
        // entered" line.
        StringAssert.Contains("车次只能输入字母和数字", strBox);
        StringAssert.Contains("席别未选择", strBox);
        StringAssert.Contains("乘车人信息未输入", strBox);
        // Gives any stray worker a second to act before the test checks that nothing was logged
        // and no cookie was received, which shows nothing was sent.
        Thread.Sleep(1000);
        Assert.AreEqual("", Log(f));
        Assert.AreEqual(0, f.cookconReq.Count);
    }

    [Test]
    public void StartLogsInFindsTheTrainOrdersAndHandsTheSessionToTheBrowser()
    {
        FrmMain f = Init(site);
        // The train is typed in lower case while the log is expected to name G101.
        Fill(f, site, "tester", "secret", "g101", "二等座", 11);
        // Deleted so the wait below can only be satisfied by a page written during this run.
        File.Delete(strPage);
        Click(f, "btnReLoginAndSearch_Click");
        // The run is taken as finished once btnStopPlay is enabled. The click at the end disables
        // it again, as StopPlayEndsTheBeepLoop checks.
        WaitFor(() => Ctl<Button>(f, "btnStopPlay").Enabled, 60);
        StringAssert.Contains("登录成功", Log(f));
        StringAssert.Contains("检索到G101次列车", Log(f));
        StringAssert.Contains("订票至少已经部分成功", Log(f));
        Assert.AreEqual(999, Field<int>(f, "PgmAccess"));
        CollectionAssert.Contains(site.Lines("order"), "order tester G101 " + Date(11) + " 2");
        // The page handed to the browser is expected to contain the first passenger's name.
        WaitFor(() => File.Exists(strPage) && File.ReadAllText(strPage).Contains("张三"), 10);
        Click(f, "btnStopPlay_Click");
    }

    [Test]
    public void StopWhilePollingResetsToStage10AndTheNextStartSkipsTheLogin()
    {
        FrmMain f = Init(site);
        Fill(f, site, "other", "secret2", "G105", "二等座", 12);
        Click(f, "btnReLoginAndSearch_Click");
        // The log reports G105 as not found and the form keeps polling until the stop.
        WaitFor(() => Log(f).Contains("找不到G105次列车"), 30);
        Click(f, "btnStopSearch_Click");
        WaitFor(() => Ctl<Button>(f, "btnReLoginAndSearch").Enabled, 30);
        StringAssert.Contains("手动停止成功", Log(f));
        // After a stop the form is expected to return to stage 10: login disabled, search and
        // order editable, alert button off.
        Assert.AreEqual(10, Field<int>(f, "PgmAccess"));
        Assert.IsFalse(Ctl<GroupBox>(f, "gbLogin").Enabled);
        Assert.IsTrue(Ctl<GroupBox>(f, "gbSearch").Enabled && Ctl<GroupBox>(f, "gbOrder").Enabled);
        Assert.IsFalse(Ctl<Button>(f, "btnStopPlay").Enabled);

        Ctl<TextBox>(f, "txtTrainCode").Text = "G101";
        // Only the train changes. A single login line in the whole log shows the second start
        // reuses the existing login.
        Click(f, "btnReLoginAndSearch_Click");
        WaitFor(() => Ctl<Button>(f, "btnStopPlay").Enabled, 60);
        Assert.AreEqual(1, Count(Log(f), "次登录"));
        CollectionAssert.Contains(site.Lines("order"), "order other G101 " + Date(12) + " 2");
        Click(f, "btnStopPlay_Click");
    }

    [Test]
    public void StopPlayEndsTheBeepLoop()
    {
        FrmMain f = new FrmMain();
        Button btn = Ctl<Button>(f, "btnStopPlay");
        // Enabled by hand so the click has something to turn off. The worker must still be running
        // after 300 ms and must end within 3 seconds of the click.
        btn.Enabled = true;
        Thread thrt = Worker(f, "playBeep");
        Thread.Sleep(300);
        Assert.IsTrue(thrt.IsAlive);
        Click(f, "btnStopPlay_Click");
        Assert.IsTrue(thrt.Join(3000));
        Assert.IsFalse(btn.Enabled);
    }

    [Test]
    public void ManualPopStoresEveryCookieAndOpensTheBrowserAtTheSite()
    {
        FrmMain f = Init(site);
        // Emptied and deleted first so the line count and the wait see only this click.
        File.WriteAllText(strCookieStore, "");
        File.Delete(strPage);
        Click(f, "btnManaul_Click");
        string[] strsStore = File.ReadAllLines(strCookieStore);
        CookieCollection cc = f.cookconReq.GetCookies(new Uri(site.Url + "otsweb/"));
        Assert.AreEqual(2, strsStore.Length);
        CollectionAssert.Contains(strsStore, site.Url + "otsweb/\tJSESSIONID\t" + cc["JSESSIONID"].Value + ";Path=/otsweb;expires=Sun,22-Feb-2099 00:00:00 GMT");
        CollectionAssert.Contains(strsStore, site.Url + "otsweb/\troute\t" + cc["route"].Value + ";path=/;expires=Sun,22-Feb-2099 00:00:00 GMT");
        // The entry page shows the register link only to a session that is not logged in.
        WaitFor(() => File.Exists(strPage) && File.ReadAllText(strPage).Contains("注册"), 10);
    }

    [Test]
    public void Login_WrongCaptchaOrPasswordEndsAtOnce_OtherRefusalsRetryUntilAStop()
    {
        FrmMain f = Init(site);
        Fill(f, site, "tester", "secret", "G101", "二等座", 11);
        Ctl<TextBox>(f, "txtLoginPassCode").Text = "0000";
        // Runs on this thread. On return the form must have made one attempt, re-enabled login and
        // start, and cleared the login captcha box.
        Call(f, "DoReLoginAndSearch");
        StringAssert.Contains("验证码错误", Log(f));
        Assert.AreEqual(1, Count(Log(f), "次登录"));
        Assert.IsTrue(Ctl<GroupBox>(f, "gbLogin").Enabled && Ctl<Button>(f, "btnReLoginAndSearch").Enabled);
        Assert.AreEqual("", Ctl<TextBox>(f, "txtLoginPassCode").Text);

        Ctl<TextBox>(f, "txtLoginPassCode").Text = site.Code(f, "lrand");
        Ctl<TextBox>(f, "txtPassword").Text = "wrong";
        // A wrong password ends ReLogin with false after one more attempt, with no retry.
        Assert.IsFalse((bool)Call(f, "ReLogin"));
        StringAssert.Contains("密码错误", Log(f));
        Assert.AreEqual(2, Count(Log(f), "次登录"));

        // An unknown user is retried until a stop; the next start retries again, and a password
        // with form characters logs in.
        Ctl<TextBox>(f, "txtUserName").Text = "nobody";
        Thread thrt = Worker(f, "ReLogin");
        // The count rises from 2 to 4, so the unknown user was tried twice. The stop must end the
        // thread within five seconds.
        WaitFor(() => Count(Log(f), "次登录") == 4, 10);
        Click(f, "btnStopSearch_Click");
        Assert.IsTrue(thrt.Join(5000));
        StringAssert.Contains("手动停止成功", Log(f));
        // The thread starts while the name is still nobody. Its later attempt picks up the new
        // name and password, which shows every retry reads the boxes again.
        thrt = Worker(f, "ReLogin");
        WaitFor(() => Count(Log(f), "次登录") == 6, 10);
        Ctl<TextBox>(f, "txtUserName").Text = "zhao";
        Ctl<TextBox>(f, "txtPassword").Text = "secret+4&%";
        Assert.IsTrue(thrt.Join(5000));
        StringAssert.Contains("登录成功", Log(f));
    }

    [Test]
    public void Login_RefusedAtTheSessionCapIsRetried_AndAnExpiredLoginResetsToStage0()
    {
        FrmMain fFirst = Init(siteStrict), fSecond = Init(siteStrict);
        Fill(fFirst, siteStrict, "tester", "secret", "G101", "二等座", 11);
        Fill(fSecond, siteStrict, "other", "secret2", "G101", "二等座", 11);
        // fSecond is refused with the too-many-users message while fFirst holds the single allowed
        // login. It gets in once fFirst's login is more than 3 seconds old, so both calls return
        // true.
        Assert.IsTrue((bool)Call(fFirst, "ReLogin"));
        Assert.IsTrue((bool)Call(fSecond, "ReLogin"));
        StringAssert.Contains("当前访问用户过多", Log(fSecond));
        StringAssert.Contains("登录成功", Log(fSecond));

        Call(fFirst, "DoOrder");
        StringAssert.Contains("被系统踢掉了", Log(fFirst));
        Assert.AreEqual(0, Field<int>(fFirst, "PgmAccess"));
        Assert.IsTrue(Ctl<GroupBox>(fFirst, "gbLogin").Enabled);
    }

    [Test]
    public void RepeatOrderTrain_MissingSeatClassGives2_SoldOutClassSearchesAgain()
    {
        FrmMain f = Init(site);
        Fill(f, site, "zhao", "secret+4&%", "G101", "硬座", 11);
        Assert.IsTrue((bool)Call(f, "ReLogin"));
        Call(f, "DoOrder");
        StringAssert.Contains("找不到硬座", Log(f));
        Assert.AreEqual(10, Field<int>(f, "PgmAccess"));

        Ctl<ComboBox>(f, "cbSeatType").SelectedItem = "商务座";
        // 商务座 is expected to have no seats left, so the form re-queries and logs the no-seats
        // message each time until the stop.
        Thread thrt = Worker(f, "DoOrder");
        WaitFor(() => Count(Log(f), "没有商务座，重新查询") == 2, 30);
        Click(f, "btnStopSearch_Click");
        Assert.IsTrue(thrt.Join(10000));
        StringAssert.Contains("手动停止成功", Log(f));
    }

    [Test]
    public void Order_RetriesAtTheSearchIntervalWithTheReplysToken_ThroughANetworkError_DropsBlankRows_AndRecordsAnUnpaidOrder()
    {
        FrmMain f = Init(site);
        Fill(f, site, "wang", "secret3", "G101", "二等座", 13);
        DataGridView dgv = Ctl<DataGridView>(f, "dgvInfo");
        // A blank row between the passengers. The order line still counts 2 tickets while the grid
        // keeps 3 rows, so the row is skipped when sending, not deleted.
        dgv.Rows.Insert(1, "", "", "");
        TextBox txtOrderPassCode = Ctl<TextBox>(f, "txtOrderPassCode");
        string strCode = txtOrderPassCode.Text;
        // A wrong order code makes the first confirm fail. The correct code is kept to restore
        // later.
        txtOrderPassCode.Text = "0000";
        Assert.IsTrue((bool)Call(f, "ReLogin"));
        Thread thrt = Worker(f, "DoOrder");
        WaitFor(() => Log(f).Contains("订票失败"), 30);
        // While the order retries, requests go to port 1. Half a second later there is still one
        // failure, so retries wait the search interval. Then exactly one ConnectFailure, the
        // WebException status WebBot appends, is logged and the loop keeps going.
        SetField(f, "uriBase", new Uri("http://127.0.0.1:1/"));
        Thread.Sleep(500);
        Assert.AreEqual(1, Count(Log(f), "订票失败"));
        WaitFor(() => Log(f).Contains("ConnectFailure"), 10);
        SetField(f, "uriBase", new Uri(site.Url));
        txtOrderPassCode.Text = strCode;
        Assert.IsTrue(thrt.Join(20000));
        Assert.AreEqual(1, Count(Log(f), "ConnectFailure"));
        StringAssert.Contains("请输入正确的验证码", Log(f));
        StringAssert.Contains("订票至少已经部分成功", Log(f));
        Assert.AreEqual(999, Field<int>(f, "PgmAccess"));
        Assert.AreEqual(3, dgv.Rows.Count);
        CollectionAssert.Contains(site.Lines("order"), "order wang G101 " + Date(13) + " 2");

        Call(f, "DoOrder");
        StringAssert.Contains("你还有未处理的订单", Log(f));
        Assert.AreEqual(0, Field<int>(f, "PgmAccess"));
    }

    [Test]
    public void CheckInput_ListsMalformedFieldsAndPassesAFullForm()
    {
        FrmMain f = new FrmMain();
        Click(f, "FrmMain_Load");
        // "1s" and "-1" are both refused with the integer message for the intervals, and "G-101"
        // fails the letters-and-digits rule.
        foreach (string[] strsField in new string[][] { new string[] { "txtUserName", "tester" }, new string[] { "txtPassword", "secret" },
            new string[] { "txtLoginPassCode", "ABCD" }, new string[] { "txtFromStation", "北京南" }, new string[] { "txtToStation", "上海虹桥" },
            new string[] { "txtOrderPassCode", "EFGH" }, new string[] { "txtLoginIntev", "1s" }, new string[] { "txtSearchIntev", "-1" },
            new string[] { "txtTrainCode", "G-101" } })
        {
            Ctl<TextBox>(f, strsField[0]).Text = strsField[1];
        }
        Ctl<ComboBox>(f, "cbSeatType").SelectedIndex = 0;
        Ctl<DataGridView>(f, "dgvInfo").Rows.Add("张三", "110101199001011234", "13800000000");
        bool bPass = true;
        string strBox = CatchBoxes(() => bPass = (bool)Call(f, "checkInput"));
        Assert.IsFalse(bPass);
        StringAssert.Contains("登录间隔时间应该为整数", strBox);
        StringAssert.Contains("车次只能输入字母和数字", strBox);
        StringAssert.Contains("检索间隔时间应该为整数", strBox);
        // Exactly three lines, each ending in CRLF, shows no other field was flagged.
        Assert.AreEqual(3, Count(strBox, "\r\n"));

        Ctl<TextBox>(f, "txtLoginIntev").Text = "1";
        Ctl<TextBox>(f, "txtSearchIntev").Text = "2";
        Ctl<TextBox>(f, "txtTrainCode").Text = "g101";
        // With valid values the check passes and opens no box at all.
        strBox = CatchBoxes(() => bPass = (bool)Call(f, "checkInput"));
        Assert.IsTrue(bPass);
        Assert.AreEqual("", strBox);
    }
}
