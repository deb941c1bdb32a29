/*
 * Drives aprclogin and wwcaes through System.Web in-process. Run wraps a query string or
 * urlencoded form in a worker request, gives the handler a new HttpContext over the one session
 * collection the class holds, and records where it redirected. Open signs a user in and fetches
 * the page. Post rebuilds from the returned HTML the form a browser would send back, and Value and
 * Rows read fields and grid rows out of a page. The seed gives company 1 three CAE rows and
 * company 2 one.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using GeneXus.Programs;
using Mono.Data.Sqlite;
using Xunit;

// Runs the pages in-process as the ASP.NET host does, each test over a new SQLite database and web session.
public class WWCaesTests
{
	/// <summary>
	/// A null form makes a GET. Any other string, even an empty one, is sent as a POST body with
	/// the urlencoded content type and its byte length, which ASP.NET needs in order to fill
	/// Request.Form.
	/// </summary>
	class Request : SimpleWorkerRequest
	{
		string form;
		public Request(string page, string query, string form, TextWriter output) : base("/", AppDomain.CurrentDomain.BaseDirectory, page, query, output) { this.form = form; }
		public override string GetHttpVerbName() { return form == null ? "GET" : "POST"; }
		public override byte[] GetPreloadedEntityBody() { return Encoding.UTF8.GetBytes(form ?? ""); }
		public override string GetKnownRequestHeader(int index)
		{
			return index == HeaderContentType ? "application/x-www-form-urlencoded" : index == HeaderContentLength ? Encoding.UTF8.GetByteCount(form ?? "").ToString() : base.GetKnownRequestHeader(index);
		}
	}

	/// <summary>
	/// This collection is kept across every Run of one test, so a sign-in or saved filters carry
	/// over to later requests as a session cookie would. Calling session.Clear() starts over with
	/// nobody signed in.
	/// </summary>
	SessionStateItemCollection session = new SessionStateItemCollection();
	string location;

	// UsuarioClave of password "s": base64 salt ':' base64 PBKDF2-SHA256 hash
	const string Clave = "MDEyMzQ1Njc4OWFiY2RlZg==:sh0r8+Y1gC3CRpnZOFz0ALKIMaj8SFIu8G9VTbNtMtQ=";

	public WWCaesTests()
	{
		// xUnit builds a new instance for each test, so each test gets its own temporary folder.
		// Setting DataDirectory there points |DataDirectory|cfe.db in Sql at a fresh file.
		string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		Directory.CreateDirectory(dir);
		AppDomain.CurrentDomain.SetData("DataDirectory", dir + "/");
		Sql(File.ReadAllText("schema.sql") + @"
INSERT INTO Usuario VALUES ('ana','" + Clave + "',1,1),('beto','" + Clave + "',1,3),('caro','" + Clave + @"',2,2);
INSERT INTO Sucursal VALUES (1,1,1,'Casa Central');
INSERT INTO CAES VALUES (1,2100,101,'A',1,1000,7,'2026-01-01','2099-12-31',0,'',0,1),(1,2100,111,'A',1,500,8,'2026-01-01','2099-12-31',120,'',1,2),
 (1,2100,111,'B',1,500,9,'2000-01-01','2000-12-31',0,'Vencido',0,NULL),(2,2200,101,'A',1,100,10,'2026-01-01','2099-12-31',0,'',0,NULL);
INSERT INTO FECab VALUES (1,'2026-05-01',1,111,'A',130,2,0),(1,'2026-05-02',2,111,'A',140,9,0),(1,'2026-05-03',3,111,'B',50,1,0);");
	}

	static void Sql(string sql)
	{
		using (SqliteConnection c = new SqliteConnection("Data Source=|DataDirectory|cfe.db"))
		{
			c.Open();
			new SqliteCommand(sql, c).ExecuteNonQuery();
		}
	}

	string Run(IHttpHandler handler, string page, string query, string form)
	{
		StringWriter output = new StringWriter();
		HttpContext context = new HttpContext(new Request(page, query, form, output));
		// The container wraps the shared collection, so whatever the handler writes to the session
		// lands in it and survives this request.
		SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", session, null, 20, false, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
		handler.ProcessRequest(context);
		// This is read before Flush. It is null when the handler did not redirect, which the role
		// test checks.
		location = context.Response.RedirectLocation;
		context.Response.Flush();
		return output.ToString();
	}

	string Open(string user)
	{
		// Every seeded user has the password "s". The comma separates the two values that
		// GetNextPar hands out in turn.
		Run(new aprclogin(), "aprclogin.aspx", user + ",s", null);
		return Run(new wwcaes(), "wwcaes.aspx", "", null);
	}

	// Posts the page's form back as a browser does, with the given fields changed (null: unchecked).
	string Post(string page, params string[] changes)
	{
		NameValueCollection form = HttpUtility.ParseQueryString("");
		// Each match fills one of three group pairs: a text or hidden input's name and value, a
		// checked checkbox's name and value, or a select's name and its selected option. Unchecked
		// checkboxes match nothing, so they are left out just as a browser leaves them out.
		foreach (Match m in Regex.Matches(page, "<input type=\"(?:text|hidden)\" name=\"([^\"]+)\"(?: id=\"[^\"]+\")? value=\"([^\"]*)\"|<input type=\"checkbox\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\" checked|<select name=\"([^\"]+)\"(?:(?!</select>).)*?<option value=\"([^\"]*)\" selected", RegexOptions.Singleline))
		{
			// HtmlDecode undoes the attribute encoding the page applied to the values.
			for (int g = 1; g < 7; g += 2) if (m.Groups[g].Success) form[m.Groups[g].Value] = HttpUtility.HtmlDecode(m.Groups[g + 1].Value);
		}
		for (int i = 0; i < changes.Length; i += 2)
		{
			// Changes come as name and value pairs. A null value removes the field, which is how a
			// checkbox gets unchecked.
			if (changes[i + 1] == null) form.Remove(changes[i]); else form[changes[i]] = changes[i + 1];
		}
		return Run(new wwcaes(), "wwcaes.aspx", "", form.ToString());
	}

	static string Value(string page, string name)
	{
		// Takes the first value attribute after the name inside the same tag, since [^>] stops at
		// the tag's end. A missing field gives an empty string.
		return Regex.Match(page, "name=\"" + name + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value;
	}

	// The CFE type, serie and first number of each row shown.
	static string Rows(string page)
	{
		string rows = "";
		// Grid rows are numbered from 0001, and reading stops at the first index with no CAEDNRO
		// value.
		for (int i = 1; Value(page, "CAEDNRO_" + i.ToString("0000")) != ""; i++)
		{
			string row = i.ToString("0000");
			// The type is read from the first option of the row's CAETCFE select. This relies on
			// the row combo offering only its current value, as gx_combobox_ctrl1 does when the
			// combo is not enabled.
			rows += Regex.Match(page, "name=\"CAETCFE_" + row + "\"[^>]*><option value=\"(\\d+)\"").Groups[1].Value + Value(page, "CAESERIE_" + row) + Value(page, "CAEDNRO_" + row) + " ";
		}
		return rows.Trim();
	}

	string Page() { return Run(new wwcaes(), "wwcaes.aspx", "", null); }

	[Fact]
	public void SigningInShowsThatCompanysCaesAndAWrongPasswordDoesNot()
	{
		Run(new aprclogin(), "aprclogin.aspx", "caro,s", null);
		Assert.Equal("/wwcaes.aspx", location);
		// caro belongs to company 2, whose only CAE row is the 101 A one.
		Assert.Equal("101A1", Rows(Page()));
		session.Clear();
		// A wrong password leaves no Context in the session. The page then shows no rows and
		// redirects to notauthorized.aspx.
		Run(new aprclogin(), "aprclogin.aspx", "ana,mal", null);
		Assert.Equal("", Rows(Page()));
		Assert.Equal("/notauthorized.aspx?WWCAES", location);
		// Sending the stored salt and hash itself as the password also fails, because it is hashed
		// again before the comparison.
		Run(new aprclogin(), "aprclogin.aspx", "ana," + HttpUtility.UrlEncode(Clave), null);
		Assert.Equal("", Rows(Page()));
	}

	[Fact]
	public void OpeningThePageShowsTheGridAndTheFilters()
	{
		string page = Open("ana");
		Assert.Contains("<title>Listado de CAE</title>", page);
		Assert.Contains("<th>Nro. Autorización</th>", page);
		Assert.Equal("101A1 111A1 111B1", Rows(page));
		Assert.Contains("<option value=\"111\">e-Factura</option>", page);
		Assert.Contains("<select name=\"vCAESUCURSALDGICOD\" id=\"vCAESUCURSALDGICOD\" style=\"display:none\"><option value=\"0\" selected>(Ninguno)</option><option value=\"1\">Casa Central</option>", page);
		// Before this parameter exists, the sucursal filter is rendered hidden. Once company 1 has
		// CAESPORSUCURSAL set to 'S', its label appears.
		Sql("INSERT INTO EmpresaParm VALUES (1,'CAESPORSUCURSAL','S')");
		Assert.Contains("<span id=\"FILTERTEXTSUCURSAL\" class=\"TextBlock\">", Page());
	}

	[Fact]
	public void EachRowLinksToItsCaeAndComputesDisponible()
	{
		string page = Open("ana");
		Assert.Contains("href=\"cae_alta.aspx?DSP,2100,101,A,1\"", page);
		Assert.Equal("999 380 0", Value(page, "vDISPONIBLE_0001") + " " + Value(page, "vDISPONIBLE_0002") + " " + Value(page, "vDISPONIBLE_0003"));
	}

	[Fact]
	public void LastAssignedComesFromTheFEsOnlyWhenCAE_DESDECFEIsS()
	{
		string page = Open("ana");
		// Without CAE_DESDECFE, the last assigned number comes from the CAES seed itself (0 and
		// 120) and the sucursal reads Sin Verificar.
		Assert.Equal("0 Sin Verificar 120 Sin Verificar", Value(page, "vCAEUAS_0001") + " " + Value(page, "vSUCNOM_0001") + " " + Value(page, "vCAEUAS_0002") + " " + Value(page, "vSUCNOM_0002"));
		Sql("INSERT INTO Parm VALUES ('CAE_DESDECFE','S')");
		page = Page();
		Assert.Equal("0 sin CAES asignados", Value(page, "vCAEUAS_0001") + " " + Value(page, "vSUCNOM_0001"));
		// With the parameter, the 111 A invoices carry 130 and 140 and the page shows 140. That
		// invoice's sucursal 9 has no Sucursal row, while the 111 B invoice's sucursal 1 is Casa
		// Central, and the 101 A row has no invoices at all.
		Assert.Equal("140 No dada de alta", Value(page, "vCAEUAS_0002") + " " + Value(page, "vSUCNOM_0002"));
		Assert.Equal("50 Casa Central", Value(page, "vCAEUAS_0003") + " " + Value(page, "vSUCNOM_0003"));
	}

	[Fact]
	public void EachFilterAloneAndTogetherSelectsItsCaes()
	{
		string page = Open("ana");
		Assert.Equal("111A1 111B1", Rows(Post(page, "vCAETCFE", "111")));
		Assert.Equal("111B1", Rows(Post(page, "vCAESERIE", "B")));
		// A value of 501 keeps only the row seeded with 1000 in its sixth column. A value of 500
		// also keeps the two 111 rows, which were seeded with 500.
		Assert.Equal("101A1", Rows(Post(page, "vCAEDNRO", "501")));
		Assert.Equal("101A1 111A1 111B1", Rows(Post(page, "vCAEDNRO", "500")));
		// Sucursal 2 is set only on the 111 A row, in the last column of its seed.
		Assert.Equal("111A1", Rows(Post(page, "vCAESUCURSALDGICOD", "2")));
		Assert.Equal("101A1", Rows(Post(page, "vSINASIGNAR", "true")));
		// Filters combine: type 111, serie A and number 500 together leave a single row.
		Assert.Equal("111A1", Rows(Post(page, "vCAETCFE", "111", "vCAESERIE", "A", "vCAEDNRO", "500")));
	}

	[Fact]
	public void ANumberOutside0To9999999ShowsGXM_badnumAndThePageStillRenders()
	{
		string page = Open("ana");
		foreach (string number in new string[] { "-1", "10000000" })
		{
			string answer = Post(page, "vCAEDNRO", number);
			Assert.Contains("<div class=\"ErrorViewer\" data-att=\"vCAEDNRO\">N&#250;mero inv&#225;lido</div>", answer);
			// An out-of-range number shows the message beside the field and leaves the grid
			// unfiltered.
			Assert.Equal("101A1 111A1 111B1", Rows(answer));
		}
		Assert.DoesNotContain("ErrorViewer", Post(page, "vCAEDNRO", "9999999"));
	}

	[Fact]
	public void PagingMovesOverTenRowsAPageAndFallsBackToTheFirst()
	{
		// The 22 extra company 1 rows of type 102 bring the total to 25, ordered as 101A1, then
		// 102P1 to 102P22, then 111A1 and 111B1.
		for (int i = 1; i <= 22; i++) Sql("INSERT INTO CAES VALUES (1,2100,102,'P'," + i + "," + i + ",1,'2026-01-01','2099-12-31',0,'',0,NULL)");
		string first = Open("ana");
		Assert.StartsWith("101A1 102P1 ", Rows(first));
		string next = Post(first, "_EventName", "GRIDPAGING", "GRIDPAGING", "NEXT");
		// With ten rows a page, the second page starts at the eleventh row, which is 102P10.
		Assert.StartsWith("102P10 ", Rows(next));
		string last = Post(next, "_EventName", "GRIDPAGING", "GRIDPAGING", "LAST");
		// The last page starts at row 21, which is 102P20, and holds the remaining five rows.
		Assert.Equal("102P20 102P21 102P22 111A1 111B1", Rows(last));
		Assert.Equal(Rows(last), Rows(Post(last, "_EventName", "GRIDPAGING", "GRIDPAGING", "NEXT")));
		Assert.Equal(Rows(next), Rows(Post(last, "_EventName", "GRIDPAGING", "GRIDPAGING", "PREV")));
		Assert.Equal(Rows(first), Rows(Post(next, "_EventName", "GRIDPAGING", "GRIDPAGING", "FIRST")));
		Assert.Equal(Rows(first), Rows(Post(first, "_EventName", "GRIDPAGING", "GRIDPAGING", "PREV")));
		// A first record of 90 lies past the 25 rows, so the first page is shown instead.
		Assert.Equal(Rows(first), Rows(Post(first, "GRID_nFirstRecordOnPage", "90")));
		// Changing a filter from the last page starts again at the first page of the filtered
		// rows. The first 11 characters cover the first two rows.
		Assert.Equal("102P1 102P2", Rows(Post(last, "vCAETCFE", "102")).Substring(0, 11));
	}

	[Fact]
	public void AGetRestoresTheFiltersAndPageThatTheLastRefreshSaved()
	{
		string page = Post(Open("ana"), "vCAETCFE", "111", "vCAESERIE", "B", "vCAEDNRO", "7");
		Assert.Equal("111B1", Rows(page));
		page = Page();
		Assert.Equal("111B1", Rows(page));
		Assert.Equal("B 7", Value(page, "vCAESERIE") + " " + Value(page, "vCAEDNRO"));
		// The refresh also stores a TrnContext that names WWCAES as the caller.
		Assert.Contains("<Callerobject>WWCAES</Callerobject>", (string)session["TrnContext"]);
	}

	[Fact]
	public void InsertAndDeleteRedirectRoles1And2AndRefuseOthers()
	{
		string page = Open("ana");
		Post(page, "_EventName", "'DOINSERT'");
		// ana, in role 1, is sent to cae_alta in insert mode with zeros and an empty serie as
		// keys. The delete click on row 0002 sends the keys of the 111 A row.
		Assert.Equal("/cae_alta.aspx?INS,0,0,,0", location);
		Post(page, "_EventName", "VDELETE.CLICK", "_EventGridId", "55", "_EventRowId", "0002");
		Assert.Equal("/cae_alta.aspx?DLT,2100,111,A,1", location);
		session.Clear();
		// beto, in role 3, sees the insert button and the delete column hidden. Posting either
		// event anyway gives the permission message and no redirect.
		page = Open("beto");
		Assert.Contains("onclick=\"gx.evt('\\'DOINSERT\\'')\" style=\"display:none\"/>", page);
		Assert.Contains("<td style=\"display:none\"><img id=\"vDELETE_0001\"", page);
		foreach (string evt in new string[] { "'DOINSERT'", "VDELETE.CLICK" })
		{
			Assert.Contains("No tiene permisos para ejecutar esta acci&#243;n", Post(page, "_EventName", evt, "_EventGridId", "55", "_EventRowId", "0001"));
			Assert.Null(location);
		}
	}

	[Fact]
	public void TheAvisoCheckboxStoresItsValueOnItsCae()
	{
		string page = Post(Open("ana"), "_EventName", "VAVISO.CLICK", "_EventGridId", "55", "_EventRowId", "0001", "vAVISO_0001", "1");
		// Checking row 1's aviso stores 1 on that CAE only, and row 3 keeps 0.
		Assert.Equal("1 0", Value(page, "CAEAVISOVENCIDO_0001") + " " + Value(page, "CAEAVISOVENCIDO_0003"));
		// Row 2 was seeded with 1. Removing vAVISO_0002 from the form unchecks it, so it drops to
		// 0 while row 1 keeps 1.
		page = Post(page, "_EventName", "VAVISO.CLICK", "_EventGridId", "55", "_EventRowId", "0002", "vAVISO_0002", null);
		Assert.Equal("1 0", Value(page, "CAEAVISOVENCIDO_0001") + " " + Value(page, "CAEAVISOVENCIDO_0002"));
	}

	[Fact]
	public void ClickingSinAsignarRefreshesWithThatFilter()
	{
		Assert.Equal("101A1", Rows(Post(Open("ana"), "_EventName", "VSINASIGNAR.CLICK", "vSINASIGNAR", "true")));
	}

	[Fact]
	public void TheNewRowCallAnswersItsRowsAsJson()
	{
		// The new-row call answers with JSON instead of HTML. Its delete bitmap column carries
		// visibility -1, and no row past 0003 appears.
		string json = Run(new wwcaes(), "wwcaes.aspx", "gxajaxNewRow_Grid,3,2,0002,d.png,x.png", null);
		Assert.Contains("[\"bitmap\",-1,[\"vDELETE_0002\",\"x.png\"", json);
		Assert.Contains("[\"edit\",1,[\"CAESERIE_0003\",\"\",0]]", json);
		Assert.DoesNotContain("_0004", json);
	}
}
