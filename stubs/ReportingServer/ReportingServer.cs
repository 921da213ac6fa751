// Small working replacement for the reporting server that the app's RestEndPoints name: the
// seven v2/*.php endpoints, with accounts, uploads and reports kept in memory and uploaded files
// in one folder. Every reply is the <return> XML document the app parses; no SMS or e-mail can
// be sent from here, so what would be sent is printed in the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace FenmeVia.ReportingServer
{
    public class Account
    {
        public string UserId, UniqueId, Name, Email, Phone, Password, ReportName, ReportEmail, SmsCode;
        public bool PhoneConfirmed;
    }

    public class Upload
    {
        public string UploadId, UserId, FilePath;
        public long FileSize;
        public Dictionary<string, string> Meta;
    }

    public class Report
    {
        public string ReportId, Kind, UserId;
        public Dictionary<string, string> Fields;
    }

    public class ReportingServer
    {
        private readonly object _lock = new object();
        private readonly Random _random = new Random();
        private readonly string _folder;
        private int _nextId = 1000;

        public readonly List<Account> Accounts = new List<Account>();
        public readonly List<Upload> Uploads = new List<Upload>();
        public readonly List<Report> Reports = new List<Report>();
        /// <summary>What the server printed, in order.</summary>
        public readonly List<string> Log = new List<string>();

        public ReportingServer(string folder)
        {
            _folder = Path.GetFullPath(folder);
            Directory.CreateDirectory(Path.Combine(_folder, "uploads"));
        }

        public WebApplication App { get; private set; }
        /// <summary>The address the app is pointed at, ending in '/'.</summary>
        public string BaseUrl { get; private set; }

        /// <summary>Starts listening on the url (127.0.0.1; port 0 takes a free one).</summary>
        public async Task StartAsync(string url)
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(url);
            // The app sends media of up to 200 MB.
            builder.WebHost.ConfigureKestrel(options => options.Limits.MaxRequestBodySize = null);
            builder.Services.Configure<Microsoft.AspNetCore.Http.Features.FormOptions>(options => options.MultipartBodyLengthLimit = long.MaxValue);
            App = builder.Build();
            App.MapPost("/v2/user_id.php", context => Handle(context, UserId));
            App.MapPost("/v2/user_info.php", context => Handle(context, UserInfo));
            App.MapPost("/v2/forgotten_password.php", context => Handle(context, ForgottenPassword));
            App.MapPost("/v2/upload_meta.php", context => Handle(context, UploadMeta));
            App.MapPost("/v2/upload_data.php", context => Handle(context, UploadData));
            App.MapPost("/v2/report_police.php", context => Handle(context, form => MakeReport("police", form)));
            App.MapPost("/v2/report_other.php", context => Handle(context, form => MakeReport("other", form)));
            App.MapFallback(context => Reply(context, Error("Unknown request " + context.Request.Path)));
            await App.StartAsync();
            BaseUrl = App.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First().TrimEnd('/') + "/";
            Print("Reporting server listening on " + BaseUrl);
        }

        public void Print(string line)
        {
            lock (Log) Log.Add(line);
            Console.WriteLine(line);
        }

        private static Task Reply(HttpContext context, IEnumerable<KeyValuePair<string, string>> fields)
        {
            var xml = new StringBuilder("<return>");
            foreach (var field in fields)
                xml.AppendFormat("<{0} value=\"{1}\"/>", field.Key, SecurityElement.Escape(field.Value ?? ""));
            xml.Append("</return>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            return context.Response.WriteAsync(xml.ToString());
        }

        private async Task Handle(HttpContext context, Func<IFormCollection, IEnumerable<KeyValuePair<string, string>>> handler)
        {
            IEnumerable<KeyValuePair<string, string>> reply;
            if (!context.Request.HasFormContentType)
            {
                reply = Error("The request has no form");
            }
            else
            {
                var form = await context.Request.ReadFormAsync();
                lock (_lock) reply = handler(form);
            }
            await Reply(context, reply);
        }

        private static Dictionary<string, string> Fields(params string[] pairs)
        {
            var fields = new Dictionary<string, string>();
            for (var i = 0; i < pairs.Length; i += 2) fields[pairs[i]] = pairs[i + 1];
            return fields;
        }

        private static Dictionary<string, string> Error(string error, bool withUserId = false)
        {
            return withUserId ? Fields("user_id", "-1", "error", error) : Fields("success", "NO", "error", error);
        }

        private static string Get(IFormCollection form, string name)
        {
            return form[name].ToString().Trim();
        }

        private string NewId()
        {
            return (++_nextId).ToString();
        }

        private string SendSmsCode(Account account)
        {
            account.SmsCode = _random.Next(0, 100000).ToString("00000");
            Print(string.Format("SMS to {0}: your FenmeVia code is {1}", account.Phone, account.SmsCode));
            return account.SmsCode;
        }

        private Account Find(IFormCollection form)
        {
            var userId = Get(form, "user_id");
            var uniqueId = Get(form, "unique_id");
            return Accounts.FirstOrDefault(a => a.UserId == userId && a.UniqueId != null && a.UniqueId == uniqueId);
        }

        private static Dictionary<string, string> AccountReply(Account account)
        {
            return Fields("name", account.Name, "user_id", account.UserId, "user_new", "0", "unique_id", account.PhoneConfirmed ? account.UniqueId : "",
                "error", "", "phone_ok", account.PhoneConfirmed ? "1" : "0");
        }

        /// <summary>Registers, confirms the phone with the SMS code, logs in, or (SMS_code 0) updates an account.</summary>
        private IEnumerable<KeyValuePair<string, string>> UserId(IFormCollection form)
        {
            var smsCode = Get(form, "SMS_code");
            if (string.Equals(Get(form, "logging_in"), "True", StringComparison.OrdinalIgnoreCase)) return LogIn(form);
            if (smsCode == "0") return Update(form);
            if (smsCode.Length > 0) return Confirm(form, smsCode);
            return Register(form);
        }

        private IEnumerable<KeyValuePair<string, string>> Register(IFormCollection form)
        {
            string name = Get(form, "name"), email = Get(form, "email"), phone = Get(form, "phone"), password = Get(form, "password");
            if (name.Length == 0 || email.Length == 0 || phone.Length == 0 || password.Length == 0)
                return Error("Name, e-mail address, phone number and password are all needed.", true);
            var account = Accounts.FirstOrDefault(a => a.UserId == Get(form, "user_id") && !a.PhoneConfirmed);
            if (account == null)
            {
                if (Accounts.Any(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase)))
                    return Error("An account with this e-mail address already exists.", true);
                account = new Account { UserId = NewId() };
                Accounts.Add(account);
                Print(string.Format("New account {0}: {1} <{2}>", account.UserId, name, email));
            }
            else
            {
                Print(string.Format("Registration of account {0} retried: {1} <{2}>", account.UserId, name, email));
            }
            account.Name = name;
            account.Email = email;
            account.Phone = phone;
            account.Password = password;
            SendSmsCode(account);
            var reply = AccountReply(account);
            reply["user_new"] = "1";
            return reply;
        }

        private IEnumerable<KeyValuePair<string, string>> Confirm(IFormCollection form, string smsCode)
        {
            var account = Accounts.FirstOrDefault(a => a.UserId == Get(form, "user_id"));
            if (account == null) return Error("Unknown account.", true);
            if (account.SmsCode == null || account.SmsCode != smsCode) return Error("The code is not the one we sent.", true);
            account.PhoneConfirmed = true;
            account.SmsCode = null;
            account.UniqueId = account.UniqueId ?? Guid.NewGuid().ToString("N");
            Print(string.Format("Account {0} confirmed its phone {1}", account.UserId, account.Phone));
            return AccountReply(account);
        }

        private IEnumerable<KeyValuePair<string, string>> LogIn(IFormCollection form)
        {
            var account = Accounts.FirstOrDefault(a => string.Equals(a.Email, Get(form, "email"), StringComparison.OrdinalIgnoreCase));
            if (account == null || account.Password != Get(form, "password"))
                return Error("Wrong e-mail address or password.", true);
            Print(string.Format("Account {0} logged in", account.UserId));
            if (!account.PhoneConfirmed) SendSmsCode(account);
            return AccountReply(account);
        }

        private IEnumerable<KeyValuePair<string, string>> Update(IFormCollection form)
        {
            var account = Find(form);
            if (account == null) return Error("Unknown account.", true);
            foreach (var field in new[] { "name", "email", "phone", "report_name", "report_email" })
            {
                var value = Get(form, field);
                if (value.Length > 0) Set(account, field, value);
            }
            Print(string.Format("Account {0} updated: {1} <{2}> {3}, reports to {4} <{5}>", account.UserId, account.Name, account.Email, account.Phone, account.ReportName, account.ReportEmail));
            return AccountReply(account);
        }

        /// <summary>Changes one detail of an account, as the server's own staff would.</summary>
        public void Set(Account account, string field, string value)
        {
            switch (field)
            {
                case "name": account.Name = value; break;
                case "email": account.Email = value; break;
                case "phone": account.Phone = value; break;
                case "report_name": account.ReportName = value; break;
                case "report_email": account.ReportEmail = value; break;
                default: throw new ArgumentException("No field " + field);
            }
        }

        private IEnumerable<KeyValuePair<string, string>> UserInfo(IFormCollection form)
        {
            var account = Find(form);
            if (account == null) return Error("Unknown account.");
            Print(string.Format("Account {0} details read", account.UserId));
            return Fields("name", account.Name, "email", account.Email, "phone", account.Phone, "report_name", account.ReportName,
                "report_email", account.ReportEmail, "error", "");
        }

        private IEnumerable<KeyValuePair<string, string>> ForgottenPassword(IFormCollection form)
        {
            var email = Get(form, "email");
            var known = Accounts.Any(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase));
            Print(string.Format("Password reset asked for {0} ({1})", email, known ? "an e-mail with a reset link would be sent" : "no such account"));
            return Fields("success", "YES", "error", "");
        }

        private IEnumerable<KeyValuePair<string, string>> UploadMeta(IFormCollection form)
        {
            var account = Find(form);
            if (account == null) return Error("Unknown account.");
            var upload = new Upload { UploadId = NewId(), UserId = account.UserId, Meta = form.Keys.ToDictionary(k => k, k => Get(form, k)) };
            Uploads.Add(upload);
            Print(string.Format("Metadata {0} from account {1}: {2}, media type {3}, recorded {4}, {5} s, at {6},{7}",
                upload.UploadId, account.UserId, Get(form, "filename"), Get(form, "media_type"), Get(form, "record_date"),
                Get(form, "record_duration"), Get(form, "media_location_lat"), Get(form, "media_location_lng")));
            return Fields("success", "YES", "upload_id", upload.UploadId, "error", "");
        }

        private IEnumerable<KeyValuePair<string, string>> UploadData(IFormCollection form)
        {
            var account = Find(form);
            if (account == null) return Error("Unknown account.");
            var upload = Uploads.FirstOrDefault(u => u.UploadId == Get(form, "meta_id") && u.UserId == account.UserId);
            if (upload == null) return Error("Unknown metadata id " + Get(form, "meta_id"));
            var file = form.Files.GetFile("file");
            if (file == null) return Error("The request has no file");
            upload.FilePath = Path.Combine(_folder, "uploads", upload.UploadId + "-" + Path.GetFileName(file.FileName));
            using (var stream = File.Create(upload.FilePath)) file.CopyTo(stream);
            upload.FileSize = file.Length;
            Print(string.Format("File for upload {0}: {1}, {2} bytes", upload.UploadId, Path.GetFileName(file.FileName), file.Length));
            return Fields("success", "YES", "file_id", upload.UploadId, "error", "");
        }

        private IEnumerable<KeyValuePair<string, string>> MakeReport(string kind, IFormCollection form)
        {
            var account = Find(form);
            if (account == null) return Error("Unknown account.");
            var evidence = Get(form, "report_evidence").Split(',').Select(e => e.Trim()).Where(e => e.Length > 0).ToList();
            var missing = evidence.FirstOrDefault(id => !Uploads.Any(u => u.UploadId == id && u.UserId == account.UserId && u.FilePath != null));
            if (missing != null) return Error("Unknown evidence " + missing);
            var report = new Report { ReportId = NewId(), Kind = kind, UserId = account.UserId, Fields = form.Keys.ToDictionary(k => k, k => Get(form, k)) };
            Reports.Add(report);
            Print(string.Format("Report {0} ({1}) from account {2}: {3}", report.ReportId, kind, account.UserId,
                string.Join(", ", report.Fields.Where(f => f.Key != "unique_id").Select(f => f.Key + "=" + f.Value))));
            return Fields("success", "YES", "report_id", report.ReportId, "error", "");
        }
    }
}
