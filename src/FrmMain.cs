/*
 * Runs the whole booking flow from one form: loading the site, logging in, polling one train for a
 * seat class and submitting the order. A shared CookieContainer carries the site session through
 * every request, from the first page load to the cookies handed to the browser at the end. On
 * show, a worker thread loads the entry page, both captcha images and the station name-to-code
 * table, then unlocks the groups. The start button runs another worker that logs in repeatedly if
 * needed, searches and pre-orders in a loop, then posts the passenger order until it succeeds.
 * PgmAccess records how far that chain got, so a restart skips stages already done. Success starts
 * a beeping thread and opens the browser with the session cookies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text.RegularExpressions;
using System.Collections;
using System.Diagnostics;
using System.Media;
using System.Web;

namespace _12306Bot
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 初始化登录时的自动刷新等待时间
        /// </summary>
        private const int i32InitInterval = 5000;

        
        /// <summary>
        /// 创建IE Cookie,返回值为true表示成功，false表示失败
        /// </summary>
        /// <param name="lpszUrlName">Cookie使用的URL</param>
        /// <param name="lpszCookieName">Cookie名</param>
        /// <param name="lpszCookieData">Cookie值</param>
        /// <returns>InternetSetCookie的运行结果，true为成功，否则为失败</returns>
        [DllImport("wininet.dll", EntryPoint = "InternetSetCookie", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetSetCookie(
            string lpszUrlName,
            string lpszCookieName,
            string lpszCookieData
        );

        /// <summary>
        /// 车站代码表
        /// </summary>
        public Dictionary<string, string> dicStation;

        /// <summary>
        /// 请求包的cookies
        /// </summary>
        public CookieContainer cookconReq = new CookieContainer();

        /// <summary>
        /// 域名
        /// </summary>
        private Uri uriBase = new Uri(System.Configuration.ConfigurationManager.AppSettings["uriBase"]);

        /// <summary>
        /// 车票预订的车次信息
        /// </summary>
        private string[] strsTrainInfo = new string[10];

        /// <summary>
        /// 认证页面（要选车厢和席位那个）
        /// </summary>
        private string strOrderPage = "";

        /// <summary>
        /// 席别信息
        /// </summary>
        private Hashtable htSeatType;

        /// <summary>
        /// 标识符，是否响排警告音
        /// </summary>
        private bool IsPlayBeep = true;

        /// <summary>
        /// 停止检索（指登录、检索至订票）
        /// </summary>
        public bool StopSearch = false;

        /// <summary>
        /// Stage marker read by DoReLoginAndSearch and resetForm. 0 means a login is still needed,
        /// 10 means logged in but no order was placed, and 999 means the order went through.
        /// </summary>
        private int PgmAccess = 0;

        private delegate string MethodDelegate();

        public FrmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 登陆按钮处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Single login attempt. The response counts as logged in only when its HTML contains
            // "myOrderAction".
            try
            {
                // 登陆
                string strRtn = Login();
                // The check is a text match on the returned page, so any other page, including an
                // error page, falls into this branch.
                if (!strRtn.Contains("myOrderAction"))
                {
                    MessageBox.Show("登录错误，可能是什么东西填错了，也可能是网站登录人数达到上限。", "出错了，请重试", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 成功
                gbLogin.Text = "已登录";
                gbLogin.Enabled = false;
                gbSearch.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(WebBot.strProcessError(ex), "出错了，请重试", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void btnReLogin_Click(object sender, EventArgs e)
        { }

        private void btnReLoginAndSearch_Click(object sender, EventArgs e)
        {
            // Validation runs on the UI thread before any worker starts, so the worker can parse
            // the interval boxes without checking them again.
            if (!checkInput())
            {
                return;
            }

            try
            {
                // 跨线程赋值
                Control.CheckForIllegalCrossThreadCalls = false;

                // 循环查询
                Thread thrt = new Thread(DoReLoginAndSearch);
                // The worker touches controls directly, which only works because the cross-thread
                // check was switched off just before.
                thrt.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(WebBot.strProcessError(ex), "出错了，请重试", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Collects every problem into one message and shows it in a single box, returning false
        /// when at least one check failed.
        /// </summary>
        private bool checkInput()
        {
            string strMsg = "";

            if (txtUserName.Text == "")
            {
                strMsg += "用户名未输入\r\n";
            }

            if (txtPassword.Text == "")
            {
                strMsg += "密码未输入\r\n";
            }

            if (txtLoginPassCode.Text == "")
            {
                strMsg += "登录的验证码未输入\r\n";
            }

            if (txtLoginIntev.Text == "")
            {
                strMsg += "登录间隔时间未输入\r\n";
            }

            // This pattern also matches an empty string, which is why each interval box has its
            // own separate empty check.
            Regex re = new Regex(@"^[0-9]*$");
            if (!re.IsMatch(txtLoginIntev.Text))
            {
                strMsg += "登录间隔时间应该为整数\r\n";
            }

            if (txtFromStation.Text == "")
            {
                strMsg += "发站未输入\r\n";
            }

            if (txtToStation.Text == "")
            {
                strMsg += "到站未输入\r\n";
            }

            if (txtTrainCode.Text == "")
            {
                strMsg += "车次未输入，如想订多趟车，请多开\r\n";
            }


            //验证车次（字母加数字）
            Regex reg = new Regex(@"^[A-Za-z0-9]+$");
            // The train code may only hold letters and digits. Case is ignored later, because
            // SearchTrainCode upper-cases the code before comparing.
            if (!reg.IsMatch(txtTrainCode.Text))
            {
                strMsg += "车次只能输入字母和数字，请以12306车票预订界面公布的车次为准\r\n";
            }

            if (txtSearchIntev.Text == "")
            {
                strMsg += "检索间隔时间未输入\r\n";
            }

            if (!re.IsMatch(txtSearchIntev.Text))
            {
                strMsg += "检索间隔时间应该为整数\r\n";
            }

            if (cbSeatType.SelectedItem == null)
            {
                strMsg += "席别未选择\r\n";
            }

            if (txtOrderPassCode.Text == "")
            {
                strMsg += "订票的验证码未输入\r\n";
            }

            // The grid always counts its blank new-entry row, so a count of 1 means no passenger
            // was typed.
            if (dgvInfo.Rows.Count <= 1)
            {
                strMsg += "乘车人信息未输入\r\n";
            }

            if (strMsg != "")
            {
                MessageBox.Show(strMsg, "出错了，请重试", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Worker body behind the start button. Which stages run depends on PgmAccess: login only
        /// at 0, ordering at 0 or 10, and the beep at any value up to 999 unless the user stopped.
        /// </summary>
        private void DoReLoginAndSearch()
        {
            // 设为后台线程
            Thread.CurrentThread.IsBackground = true;

            // 首先禁用不用输入东西的组
            gbLogin.Enabled = false;
            gbSearch.Enabled = false;
            gbOrder.Enabled = false;
            btnReLoginAndSearch.Enabled = false;


            // 循环登录
            if (PgmAccess <= 0 && !ReLogin())
            {
                resetForm();
                return;
            }

            // After a successful login PgmAccess is still 0, so this passes and ordering starts.
            // After a successful order it is 999, so a later run skips both login and ordering.
            if (PgmAccess <= 10)
            {
                // 订票
                DoOrder();
            }


            // Reached after a successful order and again on every later run, because DoOrder keeps
            // 999 and never resets it.
            if (PgmAccess <= 999 && !StopSearch)
            {
                // 成功声音
                btnStopPlay.Enabled = true;
                // The beep loop runs on its own thread so this worker can end while the sound
                // repeats.
                Thread thrt = new Thread(playBeep);
                thrt.Start();
            }
        }

        /// <summary>
        /// Maps RepeatOrderTrain's result code to the next PgmAccess stage, a log line and a form
        /// reset. An exception thrown by RepeatOrderTrain is not caught here.
        /// </summary>
        private void DoOrder()
        {
            // Result codes: -10 session lost, 0 ordered, 1 stopped by the user, 2 seat class not
            // on the page, 3 unpaid order pending.
            int returnValue = RepeatOrderTrain();
            switch (returnValue)
            {
                // The session is gone, so the stage drops to 0 and the next start logs in again.
                case -10:
                    PgmAccess = 0;
                    txtLog.AppendText("检索异常，应该是登录太久被系统踢掉了！请重新登录！\r\n");
                    resetForm();
                    break;
                case 0:
                    // Success leaves the groups and the start button disabled, because resetForm
                    // is not called here.
                    PgmAccess = 999;

                    break;
                case 1:
                    // A stop keeps the session, so the next start skips login and searches
                    // straight away.
                    PgmAccess = 10;
                    txtLog.AppendText("手动停止成功。\r\n");
                    resetForm();
                    break;
                case 2:
                    PgmAccess = 10;
                    txtLog.AppendText("找不到" + cbSeatType.SelectedItem.ToString() + "，请重新选择。\r\n");
                    resetForm();
                    break;
                case 3:
                    // Drops to 0, so the login group and both captchas are reset as well.
                    PgmAccess = 0;
                    txtLog.AppendText("你还有未处理的订单，点“手动弹出”，先去付账吧。\r\n");
                    resetForm();
                    break;
            }
        }

        /// <summary>
        /// Form状态复位
        /// </summary>
        private void resetForm()
        {
            // A full reset is needed when the session must be rebuilt. It clears both captcha
            // boxes and fetches fresh images through the click handlers; with a null sender these
            // only refetch.
            if (PgmAccess == 0)
            {
                gbLogin.Enabled = true;
                gbSearch.Enabled = true;
                gbOrder.Enabled = true;
                pbLoginPassCode.Image = null;
                pbOrderPassCode.Image = null;
                txtLoginPassCode.Text = "";
                txtOrderPassCode.Text = "";
                pbLoginPassCode_Click(null, null);
                pbOrderPassCode_Click(null, null);
            }

            // Runs for both 0 and 10. At 10 the login group stays disabled because the session is
            // still valid.
            if (PgmAccess == 0 || PgmAccess == 10)
            {
                gbSearch.Enabled = true;
                gbOrder.Enabled = true;
                btnReLoginAndSearch.Enabled = true;
            }
        }


        /// <summary>
        /// 反复登录
        /// </summary>
        private bool ReLogin()
        {
            //首先禁用登录的组
            gbLogin.Enabled = false;
            StopSearch = false;

            // Tries to log in once. A wrong captcha or a wrong password ends it at once; any other
            // failure keeps retrying at the login interval until the page shows "myOrderAction"
            // or the user stops.
            try
            {
                // 登录试行一次
                int i32Act = 1;
                string strRtn = "";
                txtLog.AppendText("执行第" + (i32Act++) + "次登录……");
                try
                {
                    strRtn = Login();
                }
                catch (Exception e)
                {
                    txtLog.AppendText("错误信息：" + e.Message + "……");
                }
                // The captcha and password checks look only at the first response. Responses
                // inside the retry loop are only tested for "myOrderAction".
                if (strRtn.Contains("请输入正确的验证码"))
                {
                    txtLog.AppendText("验证码错误，请重试……\r\n");
                    return false;
                }

                if (strRtn.Contains("密码输入错误"))
                {
                    txtLog.AppendText("密码错误，请重试……\r\n");
                    return false;
                }

                // An empty strRtn from a failed request never contains the marker, so the loop
                // keeps going.
                while (!strRtn.Contains("myOrderAction"))
                {
                    // The box is in seconds; for example the default "10" gives a 10000 ms pause
                    // before the next attempt.
                    Thread.Sleep(Convert.ToInt32(txtLoginIntev.Text) * 1000);

                    string strMsg = GetPageMessage(strRtn);
                    if (strMsg != "")
                    {
                        txtLog.AppendText(strMsg + "\r\n");
                    }
                    else
                    {
                        txtLog.AppendText("登录失败\r\n");
                    }

                    // Stop is checked after each wait, so no login is sent once the user stopped.
                    if (StopSearch)
                    {
                        txtLog.AppendText("手动停止成功。\r\n");
                        return false;
                    }

                    txtLog.AppendText("执行第" + (i32Act++) + "次登录……");
                    try
                    {
                        strRtn = Login();
                    }
                    catch (Exception e)
                    {
                        txtLog.AppendText("错误信息：" + e.Message + "……");
                        // Clears the last response so the loop test and the next GetPageMessage do
                        // not reuse the page from before the exception.
                        strRtn = "";
                    }
                }

                txtLog.AppendText("登录成功\r\n");

                return true;

            }
            catch (Exception e)
            {
                txtLog.AppendText(e.Message + "\r\n");
                // Re-enables only the login group. The caller then resets the rest through
                // resetForm.
                gbLogin.Enabled = true;
                return false;
            }
        }



        /// <summary>
        /// 登陆网站，返回值为登陆后的下一个页面内容
        /// </summary>
        /// <returns>登陆结果页面</returns>
        private string Login()
        {
            // Sends the user name, password and login captcha as a form string over the shared
            // cookie container, so the session that fetched the captcha also logs in. Returns the
            // raw response HTML.
            try
            {
                // 地址和登陆用的字符串
                Uri uriLogin = new Uri(uriBase, "otsweb/loginAction.do?method=login");
                // The user name and password are URL-encoded, so characters such as & or + reach
                // the site as typed.
                string strData = "loginUser.user_name=" + HttpUtility.UrlEncode(txtUserName.Text) +
                    "&nameErrorFocus=&user.password=" + HttpUtility.UrlEncode(txtPassword.Text) +
                    "&passwordErrorFocus=&randCode=" + txtLoginPassCode.Text +
                    "&randErrorFocus=";

                // 发送登陆数据
                HttpWebResponse httpwrsRtn = WebBot.SendData(uriLogin, strData, ref cookconReq);

                // 返回结果页面
                return WebBot.ReadStream(httpwrsRtn);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Form_Shown事件，尝试进入网站，如果失败则等待5000ms继续尝试，直到成功。读取车站码列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            // Initialization runs on a worker so the form stays responsive while it waits and
            // retries.
            try
            {
                // 跨线程赋值
                Control.CheckForIllegalCrossThreadCalls = false;

                Thread thrt = new Thread(initLogin);

                thrt.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n请重新运行程序。", "出错了，请重新运行程序", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the site entry page, the login captcha and the station table, retrying the whole
        /// sequence until all three succeed. The order captcha is fetched last.
        /// </summary>
        private void initLogin()
        {
            Thread.CurrentThread.IsBackground = true;

            bool b = false;
            while (!b)
            {
                try
                {
                    txtLog.AppendText("正在初始化……");
                    // The 5000 ms wait also comes before the first attempt, so the groups stay
                    // locked for at least that long.
                    Thread.Sleep(i32InitInterval);
                    HttpWebResponse httpwrsRtn;
                    Uri uri = new Uri(uriBase, "otsweb/");
                    // Visiting the entry page first fills cookconReq with the site session, which
                    // the captcha and later requests reuse.
                    httpwrsRtn = WebBot.SendData(uri, ref cookconReq);
                    WebBot.ReadStream(httpwrsRtn);

                    //获得验证码
                    getLoginPassCode("");

                    // A failure here repeats the whole attempt, including a fresh login captcha.
                    dicStation = getStationDic();
                  
                    // b is set before the order captcha is fetched, so a failure there is only
                    // logged and the loop does not run again.
                    b = true;
                    txtLog.AppendText("初始化成功！\r\n");
                    gbLogin.Enabled = true;
                    gbSearch.Enabled = true;
                    gbOrder.Enabled = true;
                    gbButton.Enabled = true;

                    //获得验证码
                    getOrderPassCode("");

                    
                }
                catch (Exception ex)
                {
                    txtLog.AppendText(ex.Message + "\r\n");
                }
            }
        }

        /// <summary>
        /// 获得登录的验证码并显示
        /// </summary>
        /// <param name="sender">验证码的PictureBox</param>
        /// <param name="e">鼠标左键点击</param>
        private void pbLoginPassCode_Click(object sender, EventArgs e)
        {
            try
            {
                // A new random number in the query string makes each click request a fresh image.
                getLoginPassCode((new Random(DateTime.Now.Millisecond)).NextDouble().ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(WebBot.strProcessError(ex), "出错了，请重试", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 获得验证码
        /// </summary>
        /// <param name="strRandom">防止重复登陆的验证字符串</param>
        private void getLoginPassCode(string strRandom)
        {
            // Loads the login captcha image ("lrand") into its picture box. The request goes over
            // the shared cookie container so the code the site checks belongs to this session.
            try
            {
                HttpWebResponse httpwrsRtn;
                string strUrl;
                strUrl = "otsweb/passCodeAction.do?rand=lrand";
                // An empty strRandom, as used at startup, sends the bare URL with no extra query
                // part.
                if (strRandom != "")
                {
                    strUrl += "&" + strRandom;
                }

                Uri uri = new Uri(uriBase, strUrl);
                httpwrsRtn = WebBot.SendData(uri, ref cookconReq);
                // The response stream is decoded directly as an image. A non-image response makes
                // the Bitmap constructor throw, which is passed to the caller.
                pbLoginPassCode.Image = new Bitmap(httpwrsRtn.GetResponseStream());
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// 查询按钮处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        { }

        /// <summary>
        /// 反复查询按钮处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReSearch_Click(object sender, EventArgs e)
        { }


        /// <summary>
        /// 查询车票
        /// </summary>
        private int SearchTrainCode()
        {
            // Queries remaining tickets for the date, stations and time window. It fills
            // strsTrainInfo with the '#'-separated fields of the row whose first field equals the
            // wanted train code. Returns -10 when the site answers "-10", otherwise 0.
            try
            {
                // 地址和查询用的字符串
                Uri uri = new Uri(uriBase, "/otsweb/order/querySingleAction.do?method=queryLeftTicket" +
                    "&orderRequest.train_date=" + dtpGoDate.Value.ToString("yyyy-MM-dd") +
                    "&orderRequest.from_station_telecode=" + dicStation[txtFromStation.Text] +
                    "&orderRequest.to_station_telecode=" + dicStation[txtToStation.Text] +
                    "&orderRequest.train_no=" +
                    "&trainPassType=QB" +
                    "&trainClass=QB%23D%23Z%23T%23K%23QT%23" +
                    "&includeStudent=00" +
                    "&seatTypeAndNum=" +
                    "&orderRequest.start_time_str=" + HttpUtility.UrlEncode(cbGoTime.Text));

                // 发送查询授权
                HttpWebResponse httpwrsRtn = WebBot.SendData(uri, ref cookconReq, true);

                // 查询
                string strAnswer = WebBot.ReadStream(httpwrsRtn);

                // Cleared before parsing so that when no row matches, element 0 is null, which
                // RepeatOrderTrain takes to mean "not found".
                strsTrainInfo = new string[10];

                // A bare "-10" body is taken as an expired session and turns into the -10 result
                // code.
                if (strAnswer=="-10")
                {
                    return -10;
                }

                // 解析查询结果
                Regex re = new Regex("onclick=javascript:getSelected\\('(.*?)'\\)");
                MatchCollection matches = re.Matches(strAnswer);
                // Each match is the argument of a getSelected onclick. Only the first row whose
                // leading field matches is kept, e.g. input "g101" matches a row starting "G101#".
                foreach (Match match in matches)
                {
                    // 判断车次，一致则取得该条车次的信息
                    if (match.Groups[1].Value.Split('#')[0] == txtTrainCode.Text.ToUpper())
                    {
                        strsTrainInfo = match.Groups[1].Value.Split('#');
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return  0;
        }

        /// <summary>
        /// 检索到车次后，通过“提交订票信息”按钮的onclick函数提交大量详细信息，进入到选座订票界面
        /// </summary>
        /// <returns>下一个页面内容</returns>
        private string PreOrderTrain()
        {
            // Posts the found train's details to reach the seat-selection page. The response is
            // kept in strOrderPage because RepeatOrderTrain reads it and Order takes the form
            // token from it.
            try
            {
                // 地址和详细信息
                // 通过“提交订票信息”按钮的onclick函数提交
                Uri uri = new Uri(uriBase, "otsweb/order/querySingleAction.do?method=submutOrderRequest");
                // Field order used from strsTrainInfo: 0 train code, 1 lishi, 2 start time, 3
                // train number, 4 and 5 station telecodes, 6 arrival time, 7 and 8 station names,
                // 9 ypInfoDetail.
                string strData = "station_train_code=" + strsTrainInfo[0] +
                    "&train_date=" + dtpGoDate.Value.ToString("yyyy-MM-dd") +
                    "&seattype_num=" +
                    "&from_station_telecode=" + strsTrainInfo[4] +
                    "&to_station_telecode=" + strsTrainInfo[5] +
                    "&include_student=00" +
                    "&from_station_telecode_name=" + HttpUtility.UrlEncode(strsTrainInfo[7]) +
                    "&to_station_telecode_name=" + HttpUtility.UrlEncode(strsTrainInfo[8]) +
                    "&round_train_date=" + DateTime.Now.ToString("yyyy-MM-dd") +
                    "&round_start_time_str=00%3A00--24%3A00" +
                    "&single_round_type=1" +
                    "&train_pass_type=QB" +
                    "&train_class_arr=QB%23D%23Z%23T%23K%23QT%23" +
                    "&start_time_str=" + HttpUtility.UrlEncode(cbGoTime.Text) +
                    "&lishi=" + strsTrainInfo[1] +
                    "&train_start_time=" + strsTrainInfo[2] +
                    "&trainno=" + strsTrainInfo[3] +
                    "&arrive_time=" + strsTrainInfo[6] +
                    "&from_station_name=" + HttpUtility.UrlEncode(strsTrainInfo[7]) +
                    "&to_station_name=" + HttpUtility.UrlEncode(strsTrainInfo[8]) +
                    "&ypInfoDetail=" + strsTrainInfo[9];

                // 发送授权
                HttpWebResponse httpwrsRtn = WebBot.SendData(uri, strData, ref cookconReq);

                // 获得下一个页面
                strOrderPage = WebBot.ReadStream(httpwrsRtn);

                // The same text is returned and stored, so the caller's copy and strOrderPage
                // match until Order replaces the stored one.
                return strOrderPage;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 不断检索车次
        /// </summary>
        /// <returns>-10登录失效；0订票完成；1手动停止；2找不到所选席别；3有未处理的订单</returns>
        private int RepeatOrderTrain()
        {
            // Loops search then pre-order until the chosen seat class shows tickets, then calls
            // Order. StopSearch is checked between steps, so a stop takes effect only after the
            // current request or sleep finishes.
            int i32Act = 1;
            IsPlayBeep = true;
            StopSearch = false;

            try
            {
                // 现在没有车票信息
                bool b;
                // Each pass of the outer loop is one full search plus one pre-order. b stays true
                // only if the page has a form token and the seat class has tickets.
                do
                {
                    b = true;

                    txtLog.AppendText("第" + (i32Act++) + "次检索车次……");
                    try
                    {
                        // Errors from SearchTrainCode are only logged; the null check just below
                        // then decides whether to search again.
                        if (SearchTrainCode()!=0)
                        {
                            return -10;
                        }
                    }
                    catch (Exception ex)
                    {
                        txtLog.AppendText(ex.Message + "\r\n");
                    }

                    // 直到有车票信息
                    while (strsTrainInfo[0] == null || strsTrainInfo[0] == "")
                    {
                        // Stop is checked before each wait, so it can end a long stretch of "train
                        // not found" searches.
                        if (StopSearch)
                        {
                            return 1;
                        }
                        // Uses the search interval in seconds, e.g. "10" means 10000 ms between
                        // searches.
                        Thread.Sleep(Convert.ToInt32(txtSearchIntev.Text) * 1000);
                        try
                        {
                            txtLog.AppendText("找不到" + txtTrainCode.Text.ToUpper() + "次列车，或该车次没有票。如果车次填写错误，请关闭程序重新输入。\r\n");
                            txtLog.AppendText("第" + (i32Act++) + "次检索车次……");
                            if (SearchTrainCode()!=0)
                            {
                                return -10;
                            }
                        }
                        catch (Exception ex)
                        { txtLog.AppendText(ex.Message + "\r\n"); }
                    }

                    txtLog.AppendText("检索到" + strsTrainInfo[0] + "次列车\r\n");
                    // The station boxes are overwritten with the names the site returned. The next
                    // search then looks these names up in dicStation.
                    txtFromStation.Text = strsTrainInfo[7];
                    txtToStation.Text = strsTrainInfo[8];

                    txtLog.AppendText("尝试进入车辆预订页面……");
                    string strRtn;
                    try
                    {
                        strRtn = PreOrderTrain();
                        // A page without the Struts token field cannot be ordered from, so this
                        // pass counts as failed and the search repeats.
                        if (strRtn.Contains("org.apache.struts.taglib.html.TOKEN") == false)
                        {
                            txtLog.AppendText("车辆信息获取错误，将重新查询。\r\n");
                            b = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        txtLog.AppendText(ex.Message + "\r\n");
                        b = false;
                    }

                    // 认证
                    if (b)
                    {
                        // Checked before the seat lookup, so a pending unpaid order ends the loop
                        // with code 3 even when seats are available.
                        if (strOrderPage.Contains("您还有未处理的订单"))
                        {
                            return 3;
                        }

                        txtLog.AppendText("进入车辆预订页面成功。\r\n");
                        // Group 1 is the whole cell and group 2 the text after the price. For
                        // example "<td>硬座(100.5元)无票</td>" with 硬座 selected gives "硬座(100.5元)无票"
                        // and "无票".
                        Regex re = new Regex("<td>(" + cbSeatType.SelectedItem.ToString() + "\\(\\d*\\.\\d*元\\)(.*)?)</td>");
                        txtLog.AppendText("准备预订：" + cbSeatType.SelectedItem.ToString() + "\r\n");
                        // No cell for the class at all is taken as a class this train does not
                        // have, so the loop stops with code 2 instead of retrying.
                        if (re.Match(strOrderPage).Groups[1].Value == "")
                        {
                            return 2;
                        }
                        txtLog.AppendText("票务信息：" + re.Match(strOrderPage).Groups[1].Value + "\r\n");
                        // "无票" after the price means no tickets in that class, so this pass fails
                        // and the search repeats.
                        if (re.Match(strOrderPage).Groups[2].Value == "无票")
                        {
                            txtLog.AppendText("没有" + cbSeatType.SelectedItem.ToString() + "，重新查询……\r\n");
                            b = false;
                        }
                    }

                    // The wait is skipped when stopping, so a stop request ends without one more
                    // search interval.
                    if (!b && !StopSearch)
                    {
                        // 等待检索次数
                        Thread.Sleep(Convert.ToInt32(txtSearchIntev.Text) * 1000);
                    }

                } while (!b && !StopSearch);
                // A stop during the last pass returns 1 before any order is sent.
                if (StopSearch) return 1;

                // 订票
                Order();
                // Order also leaves its retry loop on StopSearch, so a stop during ordering is
                // reported as 1, not as success.
                if (StopSearch) return 1;
                
                
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 警告音播放（线程）
        /// </summary>
        private void playBeep()
        {
            // 设为后台线程
            Thread.CurrentThread.IsBackground = true;

            // Beeps once a second until btnStopPlay clears IsPlayBeep. RepeatOrderTrain sets it
            // back to true at the start of each run.
            while (IsPlayBeep)
            {
                SystemSounds.Beep.Play();
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// 初始化获取车站码字典
        /// </summary>
        /// <returns>车站码字典</returns>
        private Dictionary<string, string> getStationDic()
        {
            // Downloads the site's station script and builds a station-name to telecode map. The
            // search query uses these codes.
            try
            {
                Uri uri = new Uri(uriBase, "otsweb/js/common/station_name.js?version=1.9");
                HttpWebResponse httpwrsRtn = WebBot.SendData(uri, ref cookconReq);
                // Removing "';" strips the closing quote of the script string. Splitting on '@'
                // gives one entry per station, and element 0 is the text before the first '@'.
                string[] strs = WebBot.ReadStream(httpwrsRtn).Replace("';", "").Split('@');
                Dictionary<string, string> dicRtn = new Dictionary<string, string>();
                // Starts at 1 to skip that leading part, which holds no station.
                for (int i = 1; i < strs.Length; i++)
                {
                    string[] strss = strs[i].Split('|');
                    // Fields 1 and 2 of each '|' entry are the name and code. A repeated name
                    // makes Add throw, which fails the whole initialization attempt and makes
                    // initLogin retry.
                    dicRtn.Add(strss[1], strss[2]);
                }
                return dicRtn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// 获得订票用验证码并显示
        /// </summary>
        /// <param name="sender">验证码的PictureBox</param>
        /// <param name="e">鼠标左键点击</param>
        private void pbOrderPassCode_Click(object sender, EventArgs e)
        {
            try
            {
                // Like the login captcha click, a new random query part forces a fresh image.
                getOrderPassCode((new Random(DateTime.Now.Millisecond)).NextDouble().ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(WebBot.strProcessError(ex), "出错了，请重试", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 获得订票验证码
        /// </summary>
        /// <param name="strRandom">防止重复登陆的验证字符串</param>
        private void getOrderPassCode(string strRandom)
        {
            try
            {
                HttpWebResponse httpwrsRtn;
                string strUrl;
                // Same request as the login captcha with the "randp" value, so the two images are
                // separate captchas.
                strUrl = "otsweb/passCodeAction.do?rand=randp";
                if (strRandom != "")
                {
                    strUrl += "&" + strRandom;
                }

                Uri uri = new Uri(uriBase, strUrl);
                httpwrsRtn = WebBot.SendData(uri, ref cookconReq);
                pbOrderPassCode.Image = new Bitmap(httpwrsRtn.GetResponseStream());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// 订票按钮处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOrder_Click(object sender, EventArgs e)
        { }

        /// <summary>
        /// 反复订票按钮处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReOrder_Click(object sender, EventArgs e)
        { }

        /// <summary>
        /// 订票
        /// </summary>
        private void Order()
        {
            // Posts the confirm-passenger form using the token from strOrderPage, the train
            // fields, one passengerTickets entry per grid row and the order captcha. Repeats until
            // the reply has no site message and contains "successTicketNum", or until StopSearch
            // is set. A failed attempt, rejected or lost on the network, waits the search
            // interval.
            string strMsg = "";
            string strRtn = "";
            int i32Act = 1;
            
            do{
                try
                {
                    HttpWebResponse httpwrsRtn;
                    string strData = "";

                    // 详细信息页面的地址
                    Uri uri = new Uri(uriBase, "otsweb/order/confirmPassengerAction.do?method=confirmPassengerInfoSingle");

                    // 页面中的token
                    Regex re = new Regex("org.apache.struts.taglib.html.TOKEN\" value=\"(.+)?\">");
                    // A missing token leaves the value empty, since a failed match gives an empty
                    // group.
                    strData = "org.apache.struts.taglib.html.TOKEN=" + re.Match(strOrderPage).Groups[1].Value;

                    // 其他相关信息
                    strData += "&orderRequest.train_date=" + dtpGoDate.Value.ToString("yyyy-MM-dd");
                    strData += "&orderRequest.train_no=" + strsTrainInfo[3];
                    strData += "&orderRequest.station_train_code=" + strsTrainInfo[0];
                    strData += "&orderRequest.from_station_telecode=" + strsTrainInfo[4];
                    strData += "&orderRequest.to_station_telecode=" + strsTrainInfo[5];
                    strData += "&orderRequest.seat_type_code=";
                    strData += "&orderRequest.ticket_type_order_num=";
                    strData += "&orderRequest.bed_level_order_num=000000000000000000000000000000";
                    strData += "&orderRequest.start_time=" + HttpUtility.UrlEncode(strsTrainInfo[2]);
                    strData += "&orderRequest.end_time=" + HttpUtility.UrlEncode(strsTrainInfo[6]);
                    strData += "&orderRequest.from_station_name=" + HttpUtility.UrlEncode(strsTrainInfo[7]);
                    strData += "&orderRequest.to_station_name=" + HttpUtility.UrlEncode(strsTrainInfo[8]);
                    strData += "&orderRequest.cancel_flag=1";
                    strData += "&orderRequest.id_mode=Y";
                    // 构造订票详细信息
                    for (int i = 0; i < dgvInfo.Rows.Count - 1; i++)
                    {
                        DataGridViewRow dgr = dgvInfo.Rows[i];

                        // Empty cells are turned into "" so the ToString calls below do not hit a
                        // null.
                        for (int j = 0; j < dgvInfo.Columns.Count; j++)
                        {
                            if (dgr.Cells[j].Value == null)
                            {
                                dgr.Cells[j].Value = "";
                            }
                        }

                        // Rows with name, ID and mobile all empty are removed from the grid
                        // itself, not just skipped.
                        if (dgr.Cells[0].Value.ToString() == "" && dgr.Cells[1].Value.ToString() == "" && dgr.Cells[2].Value.ToString() == "")
                        {
                            dgvInfo.Rows.Remove(dgr);
                            // Removing shifts the next row into this index, so i is stepped back
                            // to visit it.
                            i--;
                            continue;
                        }

                        // One entry per passenger: the seat code from htSeatType, ",1,", name,
                        // ",1,", ID, mobile and ",Y", URL-encoded as a whole.
                        strData += "&passengerTickets=" +
                            HttpUtility.UrlEncode((htSeatType[cbSeatType.SelectedItem.ToString()].ToString() + ",1," +
                                                    dgr.Cells[0].Value.ToString() + ",1," +
                                                    dgr.Cells[1].Value.ToString() + "," +
                                                    dgr.Cells[2].Value.ToString() + ",Y"));
                    }

                    // Every retry sends the same captcha text; no new order captcha is fetched
                    // inside this loop.
                    strData += "&randCode=" + txtOrderPassCode.Text;
                    strData += "&orderRequest.reserve_flag=A";

                    // 订票
                    httpwrsRtn = WebBot.SendData(uri, strData, ref cookconReq);
                    strRtn = WebBot.ReadStream(httpwrsRtn);
                    strMsg = GetPageMessage(strRtn);
                    // Leaving the loop needs both an empty message and "successTicketNum" in the
                    // reply.
                    if (strMsg != "" || !(strRtn.Contains("successTicketNum") || strMsg.Contains("您还有未处理的订单")))
                    {
                        txtLog.AppendText("\r\n" + strMsg + "\r\n");
                        txtLog.AppendText("订票失败，正在重试……第" + (i32Act++) + "次\r\n");
                        // The failed reply becomes the new order page, so the next attempt takes
                        // its token from it.
                        strOrderPage = strRtn;
                        if (!StopSearch) Thread.Sleep(Convert.ToInt32(txtSearchIntev.Text) * 1000);
                    }
                    else
                    {
                        txtLog.AppendText("★★★★订票至少已经部分成功，正在弹出IE并登录★★★★\r\n如果360报全局钩子的警报，请放心地选择信任。如果选择不信任，并不影响订票，但会导致弹出的IE窗口无法自动登录。这样，就需要你手动登录了。\r\n");
                        // Runs on the successful pass, just before the loop test ends the loop.
                        PopIE();
                    }
                }
                catch (Exception ex)
                {
                    txtLog.AppendText(ex.Message + "\r\n");
                    if (!StopSearch) Thread.Sleep(Convert.ToInt32(txtSearchIntev.Text) * 1000);
                }
            }
            while ((strMsg != "" || !(strRtn.Contains("successTicketNum") || strMsg.Contains("您还有未处理的订单"))) && !StopSearch);
        }

        // 获得网站提示
        private string GetPageMessage(string strRtn)
        {
            // Pulls the JavaScript message string that the site writes before "var messageShow".
            // Returns "" when the page has none, because a failed match yields an empty group.
            Regex re = new Regex("var message = \"(.+)?\";\r\n *?var messageShow");
            return re.Match(strRtn).Groups[1].Value;
        }

        /// <summary>
        /// 日志自动翻页
        /// </summary>
        /// <param name="sender">日志文本box</param>
        /// <param name="e"></param>
        private void txtLog_TextChanged(object sender, EventArgs e)
        {
            // Keeps the log view scrolled to the caret after each append.
            txtLog.ScrollToCaret();
        }

        private void btnManaul_Click(object sender, EventArgs e)
        {
            // Lets the user hand the current session to the browser at any time, for example to
            // pay a pending order.
            PopIE();
        }

        /// <summary>
        /// Copies every cookie in the shared container into the WinINet cookie store for the site
        /// URL with a far-future expiry, making them persistent. It then starts Internet Explorer
        /// at that URL so the browser continues the same logged-in session.
        /// </summary>
        private void PopIE()
        {
            // 弹出登录界面，用cookie登录
            string strUrl = new Uri(uriBase, "otsweb/").ToString();
            List<Cookie> lstCookie = GetAllCookies(cookconReq);
            string strValue;
            foreach (Cookie ckSub in lstCookie)
            {
                // The session cookie is scoped to the /otsweb path and all others to the root
                // path.
                if (ckSub.Name == "JSESSIONID")
                {
                    strValue = ckSub.Value + ";Path=/otsweb;expires=Sun,22-Feb-2099 00:00:00 GMT";
                }
                else
                {
                    strValue = ckSub.Value + ";path=/;expires=Sun,22-Feb-2099 00:00:00 GMT";
                }
                // The return value is ignored, so a refused cookie only shows up as a browser that
                // is not logged in.
                InternetSetCookie(strUrl, ckSub.Name, strValue);
            }
            // Started by executable name, so IEXPLORE.EXE must be resolvable through the system
            // search paths.
            Process.Start("IEXPLORE.EXE", strUrl);
        }

        /// <summary>
        /// Lists every cookie in a CookieContainer, which has no public "get all" call. It does
        /// this by reading the container's private fields through reflection.
        /// </summary>
        static public List<Cookie> GetAllCookies(CookieContainer cc)
        {
            List<Cookie> lstCookies = new List<Cookie>();

            // m_domainTable maps each domain to an internal path list. Its values are read without
            // knowing their type.
            Hashtable table = (Hashtable)cc.GetType().InvokeMember("m_domainTable",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.GetField |
                System.Reflection.BindingFlags.Instance,
                null,
                cc,
                new object[] { });

            foreach (object pathList in table.Values)
            {
                // Each path list keeps a private SortedList m_list whose values are
                // CookieCollections, one per path.
                SortedList lstCookieCol = (SortedList)pathList.GetType().InvokeMember("m_list",
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.GetField |
                   System.Reflection.BindingFlags.Instance,
                   null,
                   pathList,
                   new object[] { });
                // Collections from all domains and paths end up in one flat list, so same-named
                // cookies on different paths all appear.
                foreach (CookieCollection colCookies in lstCookieCol.Values)
                {
                    foreach (Cookie c in colCookies)
                    {
                        lstCookies.Add(c);
                    }
                }
            }

            return lstCookies;
        }


        private void btnStopSearch_Click(object sender, EventArgs e)
        {
            // Only sets the flag; the worker threads notice it at their next check, after the
            // current request or sleep.
            StopSearch = true;
            txtLog.AppendText("正在停止……\r\n最近一步的操作必须全部执行完毕方能停止……\r\n");
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Maps the seat-class labels shown in the combo box to the codes sent in
            // passengerTickets. Two labels share the same code.
            htSeatType = new Hashtable();
            htSeatType.Add("硬座", "1");
            htSeatType.Add("无座", "1");
            htSeatType.Add("硬卧", "3");
            htSeatType.Add("软卧", "4");
            htSeatType.Add("二等座", "O");
            htSeatType.Add("一等座", "M");
            htSeatType.Add("高级软卧", "6");
            htSeatType.Add("商务座", "9");

            // Hashtable order is not insertion order, so the drop-down follows the table's own
            // enumeration order.
            foreach (string key in htSeatType.Keys)
            {
                cbSeatType.Items.Add(key);
            }

            // The travel date starts 11 days from today.
            dtpGoDate.Value = DateTime.Now.AddDays(11);

            // 工具提示
            ToolTip ttRefreshPassCode = new ToolTip();
            ttRefreshPassCode.InitialDelay = 500;
            ttRefreshPassCode.ReshowDelay = 500;
            ttRefreshPassCode.SetToolTip(pbLoginPassCode, "点击后刷新验证码");
            ttRefreshPassCode.SetToolTip(pbOrderPassCode, "点击后刷新验证码");

            // Index 0 is the whole-day window "00:00--24:00".
            cbGoTime.SelectedIndex = 0;

            lblInfo.Text = "1、全部信息填写完毕后，点开始将自动完成订票（不自动付款）；\r\n";
            lblInfo.Text += "2、两个时间间隔请不要填写得太短，否则容易被网站屏蔽；\r\n";
            lblInfo.Text += "3、订票成功、被网站踢下来或者意外中断时，会播放Windows警告音；\r\n";
            lblInfo.Text += "4、订票成功后，会自动弹出12306的登录页面。此时不要登录，等页面完全载入后，右上角的“登录”和“注册”的链接会变成用户的姓名，点击该链接即可进入用户界面进行支付；\r\n";
            lblInfo.Text += "5、如果弹出页面的登录ID不正确，请关闭所有打开了12306网站的浏览器，并点击“手动弹出”；\r\n";
            lblInfo.Text += "6、弹页面时，360可能会报全局钩子的警告，你可以选择不信任。这么做不影响订票，但你就需要手动用浏览器登录12306，以进行支付了；\r\n";
            lblInfo.Text += "7、本软件仅供学习、交流与测试用，不得用于其他用途。\r\n";
            lblInfo.Text += "8、代人订票，加价超过五元者，属倒卖车票罪！\r\n";
            lblInfo.Text += "9、本人是多年经验老码农，熟悉JAVA和C#，求上海欧美企TL职位。感兴趣的猎头发送JD至author@mail.example\r\n";
            lblInfo.Text += "10、获取软件更新，请关注";
        }

        private void llblEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Prefixing "Mailto:" makes the shell open the default mail handler.
            Process.Start("Mailto:"+llblEmail.Text);
        }

        private void llblWeibo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(llblWeibo.Text);
        }

        private void btnStopPlay_Click(object sender, EventArgs e)
        {
            // Ends the beep loop after its current one-second sleep, and disables the button until
            // the next success enables it again.
            IsPlayBeep = false;
            btnStopPlay.Enabled = false;
        }
    }

}
