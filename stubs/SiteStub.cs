/*
 * Stand-in for the railway ticket site, which can't be reached here. A small HttpListener server
 * on localhost that answers exactly the requests FrmMain makes: the entry page, the two captchas,
 * the station table, login, the left-ticket query, the pre-order and the passenger order. Its
 * data (stations, trains, users) comes from the .txt files beside it; sold seats, sessions and
 * unpaid orders live in memory. Every captcha code it issues is printed on its console.
 *
 * Usage: mono SiteStub.exe <port> <data folder> [login seconds] [most logged-in sessions]
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

class SiteStub
{
    class Session
    {
        public string Id;
        public string User;
        public DateTime LoginTime;
        public Dictionary<string, string> PassCodes = new Dictionary<string, string>();
        public HashSet<string> Tokens = new HashSet<string>();
    }

    static Dictionary<string, Session> dicSession = new Dictionary<string, Session>();
    static Dictionary<string, string[]> dicUser = new Dictionary<string, string[]>();
    static Dictionary<string, string> dicStationName = new Dictionary<string, string>();
    static List<string[]> lstTrain = new List<string[]>();
    static Dictionary<string, int> dicSold = new Dictionary<string, int>();
    static HashSet<string> setUnpaid = new HashSet<string>();
    static string strStationJs = "var station_names ='";
    static int i32LoginSeconds = 1800, i32MaxLogins = 100;
    static Random rnd = new Random();
    const string strUnpaid = "您还有未处理的订单，请您到[未完成订单]进行处理！";

    static void Main(string[] args)
    {
        string strDir = args[1];
        if (args.Length > 2) i32LoginSeconds = int.Parse(args[2]);
        if (args.Length > 3) i32MaxLogins = int.Parse(args[3]);
        foreach (string[] s in ReadData(strDir, "stations.txt"))
        {
            strStationJs += "@" + string.Join("|", s);
            dicStationName[s[2]] = s[1];
        }
        strStationJs += "';";
        foreach (string[] s in ReadData(strDir, "users.txt")) dicUser[s[0]] = s;
        lstTrain = ReadData(strDir, "trains.txt");

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
        listener.Start();
        Console.WriteLine("site stand-in on http://127.0.0.1:" + args[0] + "/");
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            try
            {
                Handle(ctx.Request, ctx.Response);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                ctx.Response.StatusCode = 500;
            }
            ctx.Response.Close();
        }
    }

    static List<string[]> ReadData(string strDir, string strFile)
    {
        return File.ReadAllLines(Path.Combine(strDir, strFile), Encoding.UTF8)
            .Where(l => l.Trim() != "" && !l.StartsWith("#")).Select(l => l.Split('|')).ToList();
    }

    static void Handle(HttpListenerRequest req, HttpListenerResponse res)
    {
        Session ses = GetSession(req, res);
        string strPath = req.Url.AbsolutePath, strMethod = req.QueryString["method"];
        NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd(), Encoding.UTF8);
        string strBody;
        if (strPath == "/otsweb/")
        {
            strBody = Page("", ses.User == null ? "<a href=\"loginAction.do?method=init\">登录</a> <a href=\"registAction.do\">注册</a>"
                : "<a href=\"order/myOrderAction.do?method=init\">" + dicUser[ses.User][2] + "</a>");
        }
        else if (strPath == "/otsweb/passCodeAction.do")
        {
            SendPassCode(ses, req.QueryString["rand"], res);
            return;
        }
        else if (strPath == "/otsweb/js/common/station_name.js")
        {
            strBody = strStationJs;
        }
        else if (strPath == "/otsweb/loginAction.do" && strMethod == "login")
        {
            strBody = Login(ses, form);
        }
        else if (strPath == "/otsweb/order/querySingleAction.do" && strMethod == "queryLeftTicket")
        {
            strBody = ses.User == null ? "-10" : QueryLeftTicket(req.QueryString);
        }
        else if (strPath == "/otsweb/order/querySingleAction.do" && strMethod == "submutOrderRequest")
        {
            strBody = PreOrder(ses, form);
        }
        else if (strPath == "/otsweb/order/confirmPassengerAction.do" && strMethod == "confirmPassengerInfoSingle")
        {
            strBody = Confirm(ses, form);
        }
        else
        {
            res.StatusCode = 404;
            return;
        }
        byte[] bytBody = Encoding.UTF8.GetBytes(strBody);
        res.ContentType = "text/html; charset=utf-8";
        res.OutputStream.Write(bytBody, 0, bytBody.Length);
    }

    // The session named by the JSESSIONID cookie, or a new one with both cookies set. A login
    // older than the login time is dropped here.
    static Session GetSession(HttpListenerRequest req, HttpListenerResponse res)
    {
        Cookie ck = req.Cookies["JSESSIONID"];
        Session ses;
        if (ck == null || !dicSession.TryGetValue(ck.Value, out ses))
        {
            ses = new Session { Id = NewCode(16) };
            dicSession[ses.Id] = ses;
            res.Headers.Add("Set-Cookie", "JSESSIONID=" + ses.Id + "; Path=/otsweb");
            res.Headers.Add("Set-Cookie", "route=" + NewCode(8) + "; Path=/");
        }
        if (!LoggedIn(ses))
        {
            ses.User = null;
        }
        return ses;
    }

    static bool LoggedIn(Session ses)
    {
        return ses.User != null && (DateTime.Now - ses.LoginTime).TotalSeconds <= i32LoginSeconds;
    }

    static string NewCode(int i32Length)
    {
        const string strChars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        char[] chs = new char[i32Length];
        for (int i = 0; i < i32Length; i++) chs[i] = strChars[rnd.Next(strChars.Length)];
        return new string(chs);
    }

    // A new 4-character code for this rand name ("lrand" login, "randp" order) as a PNG.
    static void SendPassCode(Session ses, string strRand, HttpListenerResponse res)
    {
        string strCode = NewCode(4);
        ses.PassCodes[strRand] = strCode;
        Console.WriteLine("passcode " + strRand + " " + ses.Id + " " + strCode);
        using (Bitmap bmp = new Bitmap(60, 20))
        using (Graphics g = Graphics.FromImage(bmp))
        using (Font font = new Font(FontFamily.GenericSansSerif, 11))
        using (MemoryStream ms = new MemoryStream())
        {
            g.Clear(Color.White);
            g.DrawString(strCode, font, Brushes.DarkBlue, 4, 1);
            bmp.Save(ms, ImageFormat.Png);
            res.ContentType = "image/png";
            res.OutputStream.Write(ms.ToArray(), 0, (int)ms.Length);
        }
    }

    static bool CodeMatches(Session ses, string strRand, string strCode)
    {
        return ses.PassCodes.ContainsKey(strRand) && string.Equals(ses.PassCodes[strRand], strCode, StringComparison.OrdinalIgnoreCase);
    }

    // A page carrying the site message the way the program reads it.
    static string Page(string strMessage, string strContent)
    {
        return "<html><head><script type=\"text/javascript\">\r\nvar message = \"" + strMessage + "\";\r\n" +
            "var messageShow = message != \"\";\r\n</script></head><body>\r\n" + strContent + "\r\n</body></html>";
    }

    static string Login(Session ses, NameValueCollection form)
    {
        string strUser = form["loginUser.user_name"];
        if (!CodeMatches(ses, "lrand", form["randCode"])) return Page("请输入正确的验证码！", "");
        if (strUser == null || !dicUser.ContainsKey(strUser)) return Page("登录名不存在！", "");
        if (dicUser[strUser][1] != form["user.password"]) return Page("密码输入错误，如果输错次数超过4次，用户将被锁定。", "");
        int i32LoggedIn = dicSession.Values.Count(s => s != ses && LoggedIn(s));
        if (i32LoggedIn >= i32MaxLogins) return Page("当前访问用户过多，请稍后重试！", "");
        ses.User = strUser;
        ses.LoginTime = DateTime.Now;
        return Page("", "<a href=\"/otsweb/order/myOrderAction.do?method=queryMyOrderNotComplete\">未完成订单</a>");
    }

    static string[] FindTrain(string strCode)
    {
        return lstTrain.FirstOrDefault(t => t[0] == strCode);
    }

    // 席别: name, code, price, seats a day.
    static IEnumerable<string[]> SeatClasses(string[] train)
    {
        return train[3].Split(',').Select(c => c.Split(':'));
    }

    static int SeatsLeft(string[] train, string strDate, string strSeatCode)
    {
        int i32Sold;
        dicSold.TryGetValue(SoldKey(train, strDate, strSeatCode), out i32Sold);
        return int.Parse(SeatClasses(train).First(s => s[1] == strSeatCode)[3]) - i32Sold;
    }

    static string SoldKey(string[] train, string strDate, string strSeatCode)
    {
        return train[0] + "|" + strDate + "|" + strSeatCode;
    }

    // One row a train that stops at both stations in that order and leaves within the time
    // window; only a train with seats left carries the getSelected call.
    static string QueryLeftTicket(NameValueCollection qs)
    {
        string strDate = qs["orderRequest.train_date"], strFrom = qs["orderRequest.from_station_telecode"], strTo = qs["orderRequest.to_station_telecode"];
        string[] strsWindow = (qs["orderRequest.start_time_str"] ?? "00:00--24:00").Split(new string[] { "--" }, StringSplitOptions.None);
        StringBuilder sb = new StringBuilder();
        foreach (string[] train in lstTrain)
        {
            string[][] stops = train[2].Split(',').Select(s => s.Split('@')).ToArray();
            int i = Array.FindIndex(stops, s => dicStationName.ContainsKey(strFrom) && s[0] == dicStationName[strFrom]);
            int j = Array.FindIndex(stops, s => dicStationName.ContainsKey(strTo) && s[0] == dicStationName[strTo]);
            if (i < 0 || j <= i || string.CompareOrdinal(stops[i][1], strsWindow[0]) < 0 || string.CompareOrdinal(stops[i][1], strsWindow[1]) >= 0)
            {
                continue;
            }
            TimeSpan tsLishi = TimeSpan.Parse(stops[j][1]) - TimeSpan.Parse(stops[i][1]);
            if (tsLishi < TimeSpan.Zero) tsLishi += TimeSpan.FromDays(1);
            string strYpInfo = "";
            bool bHasSeat = false;
            foreach (string[] seat in SeatClasses(train))
            {
                int i32Left = SeatsLeft(train, strDate, seat[1]);
                strYpInfo += seat[1] + i32Left.ToString("0000");
                bHasSeat |= i32Left > 0;
            }
            string strInfo = string.Join("#", train[0], tsLishi.ToString(@"hh\:mm"), stops[i][1], train[1], strFrom, strTo, stops[j][1], stops[i][0], stops[j][0], strYpInfo);
            sb.Append("<tr><td>" + train[0] + "</td><td>" + stops[i][0] + " " + stops[i][1] + "</td><td>" + stops[j][0] + " " + stops[j][1] + "</td><td>" +
                (bHasSeat ? "<input type=\"button\" value=\"预订\" onclick=javascript:getSelected('" + strInfo + "')>" : "--") + "</td></tr>\n");
        }
        return sb.ToString();
    }

    static string TokenInput(Session ses)
    {
        string strToken = NewCode(32);
        ses.Tokens.Add(strToken);
        return "<input type=\"hidden\" name=\"org.apache.struts.taglib.html.TOKEN\" value=\"" + strToken + "\">\r\n";
    }

    // The seat-selection page: a one-time token and one line a seat class of the train.
    static string PreOrder(Session ses, NameValueCollection form)
    {
        if (ses.User == null) return Page("请先登录！", "");
        string[] train = FindTrain(form["station_train_code"]);
        if (train == null) return Page("车次不存在！", "");
        StringBuilder sb = new StringBuilder(TokenInput(ses));
        foreach (string[] seat in SeatClasses(train))
        {
            sb.Append("<td>" + seat[0] + "(" + double.Parse(seat[2]).ToString("0.0") + "元)" + (SeatsLeft(train, form["train_date"], seat[1]) > 0 ? "有票" : "无票") + "</td>\r\n");
        }
        return Page(setUnpaid.Contains(ses.User) ? strUnpaid : "", sb.ToString());
    }

    // Takes the seats for every passenger, or answers the reason with a fresh token.
    static string Confirm(Session ses, NameValueCollection form)
    {
        if (ses.User == null) return Page("请先登录！", "");
        bool bToken = ses.Tokens.Remove(form["org.apache.struts.taglib.html.TOKEN"] ?? "");
        string[] train = FindTrain(form["orderRequest.station_train_code"]);
        string strDate = form["orderRequest.train_date"];
        string[] strsTickets = form.GetValues("passengerTickets") ?? new string[0];
        string strMessage = "";
        Dictionary<string, int> dicWanted = new Dictionary<string, int>();
        foreach (string strTicket in strsTickets)
        {
            string[] strsField = strTicket.Split(',');
            string[] seat = train == null ? null : SeatClasses(train).FirstOrDefault(s => s[1] == strsField[0]);
            if (seat == null || strsField.Length < 5 || strsField[2] == "" || strsField[4] == "")
            {
                strMessage = "乘车人信息或席别有误！";
                break;
            }
            dicWanted[seat[1]] = (dicWanted.ContainsKey(seat[1]) ? dicWanted[seat[1]] : 0) + 1;
        }
        if (!bToken) strMessage = "请不要重复提交！";
        else if (!CodeMatches(ses, "randp", form["randCode"])) strMessage = "请输入正确的验证码！";
        else if (setUnpaid.Contains(ses.User)) strMessage = strUnpaid;
        else if (strsTickets.Length == 0) strMessage = "请添加乘车人！";
        else if (strMessage == "" && dicWanted.Any(w => SeatsLeft(train, strDate, w.Key) < w.Value)) strMessage = "余票不足！";
        if (strMessage != "") return Page(strMessage, TokenInput(ses));

        foreach (KeyValuePair<string, int> w in dicWanted)
        {
            string strKey = SoldKey(train, strDate, w.Key);
            dicSold[strKey] = (dicSold.ContainsKey(strKey) ? dicSold[strKey] : 0) + w.Value;
        }
        setUnpaid.Add(ses.User);
        Console.WriteLine("order " + ses.User + " " + train[0] + " " + strDate + " " + strsTickets.Length);
        return Page("", "<input type=\"hidden\" name=\"successTicketNum\" value=\"" + strsTickets.Length + "\">");
    }
}
