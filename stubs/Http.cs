// Stands in for the GeneXus runtime: the HTTP handlers, the request context, the web session and request.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.SessionState;
using GeneXus.Application;
using GeneXus.Http;
using GeneXus.Utils;
using Mono.Data.Sqlite;
namespace GeneXus.Http
{
	public abstract class GXHttpHandler : IHttpHandler, IRequiresSessionState
	{
		public GxContext context;
		public bool IsMain;
		public msglist GX_msglist = new msglist();
		string[] pars;
		int nPar;
		public bool IsReusable { get { return false; } }
		public void ProcessRequest(HttpContext httpContext)
		{
			context.HttpContext = httpContext;
			webExecute();
		}
		public abstract void webExecute();
		// Ends the answer: the redirect asked for with wjLoc replaces what was written.
		public void flushBuffer()
		{
			if (context.wjLoc.Length > 0) context.HttpContext.Response.Redirect(context.wjLoc, false);
		}
		public string formatLink(string sLink) { return sLink; }
		public string UrlEncode(string s) { return HttpUtility.UrlEncode(s); }
		public string cgiGet(string sName) { return context.HttpContext.Request.Form[sName] ?? ""; }
		// The URL parameters, comma-separated after the '?'.
		public string GetNextPar()
		{
			if (pars == null) pars = context.HttpContext.Request.Url.Query.TrimStart('?').Split(',');
			return nPar < pars.Length ? HttpUtility.UrlDecode(pars[nPar++]) : "";
		}
	}

	public abstract class GXDataArea : GXHttpHandler
	{
		public abstract void initialize_properties();
		public abstract void initialize();
	}

	public class GxWebSession
	{
		HttpSessionState session;
		public GxWebSession(HttpSessionState session) { this.session = session; }
		public string Get(string sKey) { return (string)session[sKey] ?? ""; }
		public void Set(string sKey, string sValue) { session[sKey] = sValue; }
	}
}

namespace GeneXus.Http.Server
{
	public class GxHttpRequest
	{
		HttpRequest request;
		public GxHttpRequest(GxContext context) { request = context.HttpContext.Request; }
		public string Method { get { return request.HttpMethod; } }
		public string ScriptName { get { return request.FilePath; } }
		public string QueryString { get { return request.Url.Query.TrimStart('?'); } }
	}
}

namespace GeneXus.Application
{
	public class GxContext
	{
		static Dictionary<string, string> Messages = new Dictionary<string, string> { { "GXM_badnum", "Número inválido" } };
		static string ConnectionString;
		// The settings are read once, before the first request.
		static GxContext() { ConnectionString = ConfigurationManager.ConnectionStrings["Default"].ConnectionString; }
		public HttpContext HttpContext;
		public string wjLoc = "";
		public int wjLocDisableFrm, nUserReturn, wbGlbDoneStart, Gx_err;
		// What an AJAX answer would carry; a full post renders the page instead.
		public Dictionary<string, object> AjaxProps = new Dictionary<string, object>();
		SqliteConnection conn;
		public GxContext httpAjaxContext { get { return this; } }
		public GxContext localUtil { get { return this; } }
		public GxContext GX_webresponse { get { return this; } }
		public void ajax_rsp_assign_prop(string sCmp, bool bSend, string sCtrl, string sProp, string sValue) { AjaxProps[sCtrl + "." + sProp] = sValue; }
		public void ajax_rsp_assign_attri(string sCmp, bool bSend, string sAttr, object oValue) { AjaxProps[sAttr] = oValue; }
		public void ajax_rsp_assign_sdt_attri(string sCmp, bool bSend, string sAttr, object oValue) { AjaxProps[sAttr] = oValue; }
		// A full post refreshes the page after every event.
		public void DoAjaxRefresh() { }
		public void WriteHtmlText(string sText) { HttpContext.Response.Write(sText); }
		public void AddString(string sText) { WriteHtmlText(sText); }
		public void AddJavascriptSource(string sFile, string sQuery) { WriteHtmlText("<script src=\"" + sFile + sQuery + "\"></script>"); }
		public string GetBuildNumber(int nBuild) { return nBuild.ToString(); }
		public string GetTheme() { return ""; }
		/// <summary>
		/// The id alone picks a file under Resources, and sDir and sTheme are ignored here. The
		/// GeneXus runtime resolves images through the theme instead.
		/// </summary>
		public string GetImagePath(string sId, string sDir, string sTheme) { return "Resources/" + sId + ".png"; }
		public GxWebSession GetSession() { return new GxWebSession(HttpContext.Session); }
		public string GetRequestMethod() { return HttpContext.Request.HttpMethod; }
		public string GetMessage(string sId, string sLang) { return Messages[sId]; }
		public string GetCookie(string sName)
		{
			HttpCookie cookie = HttpContext.Request.Cookies[sName];
			return cookie == null ? "" : cookie.Value;
		}
		public decimal CToN(string sValue, string sDecimalPoint, string sThousandSep)
		{
			decimal d;
			decimal.TryParse(sValue.Replace(sThousandSep, "").Replace(sDecimalPoint, "."), NumberStyles.Number, CultureInfo.InvariantCulture, out d);
			return d;
		}
		public string DToC(DateTime dDate, int nDateFormat, string sSeparator)
		{
			// The date is always written as day, month and two-digit year, and nDateFormat is
			// ignored. The GeneXus runtime orders the parts by that format instead.
			return dDate == DateTime.MinValue ? "" : dDate.ToString("dd'" + sSeparator + "'MM'" + sSeparator + "'yy");
		}
		public SqliteConnection Connection()
		{
			if (conn == null)
			{
				conn = new SqliteConnection(ConnectionString);
				conn.Open();
			}
			return conn;
		}
		public void CloseConnections()
		{
			if (conn != null) conn.Close();
			conn = null;
		}
	}
}

namespace GeneXus.Encryption
{
	public class Crypto
	{
		public static string GetServerKey() { return "3E9A1B64D07C52F8A6E14B39C2D85F70"; }
		public static string Decrypt64(string sValue, string sKey)
		{
			try
			{
				Aes aes = Aes.Create();
				aes.Key = Encoding.ASCII.GetBytes(sKey);
				aes.IV = new byte[16];
				byte[] data = Convert.FromBase64String(sValue);
				return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
			}
			catch (Exception)
			{
				return "";
			}
		}
	}
}
