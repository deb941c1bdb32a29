// Stands in for the GeneXus runtime: the web controls and the helpers that write them as HTML.
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;
using GeneXus.Application;
namespace GeneXus.WebControls
{
	public class GXWebControl
	{
		public int Visible = 1;
	}

	public class GXCombobox : GXWebControl
	{
		public string Name = "", CurrentValue = "";
		public List<string[]> Items = new List<string[]>();
		public int ItemCount { get { return Items.Count; } }
		public void addItem(string sValue, string sDescription, int nIndex) { Items.Add(new string[] { sValue, sDescription }); }
		public void removeAllItems() { Items.Clear(); }
		public string getValidValue(string sValue)
		{
			foreach (string[] item in Items) if (item[0] == sValue) return sValue;
			return Items[0][0];
		}
	}

	public class GXCheckbox : GXWebControl
	{
		public int Enabled = 1;
		public string Caption = "";
	}

	public class GXWebForm
	{
		public string Internalname, Headerrawhtml, Background, Caption;
		public int Backcolor;
	}

	public class GXWebColumn { }

	public class GXWebRow
	{
		public List<object[]> Columns = new List<object[]>();
		public void AddColumnProperties(string sType, int nVisible, object[] props) { Columns.Add(new object[] { sType, nVisible, props }); }
	}

	public class GXWebGrid
	{
		public Dictionary<string, object> Properties = new Dictionary<string, object>();
		public List<GXWebRow> rows = new List<GXWebRow>();
		public int PageSize;
		public GXWebGrid(GxContext context) { }
		public void AddObjectProperty(string sName, object value) { Properties[sName] = value; }
		public void AddRow(GXWebRow row) { rows.Add(row); }
		public string ToJavascriptSource()
		{
			List<object> data = new List<object>();
			foreach (GXWebRow row in rows) data.Add(row.Columns);
			Properties["PageSize"] = PageSize;
			Properties["Rows"] = data;
			return new JavaScriptSerializer().Serialize(Properties);
		}
		// The rows as HTML table rows, each column through its control's helper.
		public void Render(GxContext context)
		{
			foreach (GXWebRow row in rows)
			{
				context.WriteHtmlText("<tr>");
				foreach (object[] c in row.Columns)
				{
					object[] p = (object[])c[2];
					context.WriteHtmlText("<td" + GxWebStd.Hidden((int)c[1]) + ">");
					switch ((string)c[0])
					{
						case "edit": GxWebStd.gx_single_line_edit(context, (string)p[0], (string)p[1], 1, (int)p[2]); break;
						case "combobox": GxWebStd.gx_combobox_ctrl1(context, (GXCombobox)p[0], (string)p[1], (string)p[2], (int)p[3]); break;
						case "checkbox": GxWebStd.gx_checkbox_ctrl(context, (GXCheckbox)p[0], (string)p[1], (string)p[2], (string)p[3], (string)p[4]); break;
						default: GxWebStd.gx_bitmap(context, (string)p[0], (string)p[1], (string)p[2], (string)p[3], (string)p[4], 1); break;
					}
					context.WriteHtmlText("</td>");
				}
				context.WriteHtmlText("</tr>");
			}
		}
	}

	public class GxWebStd
	{
		public static string Hidden(int nVisible) { return nVisible == 0 ? " style=\"display:none\"" : ""; }
		static string Enc(string s) { return HttpUtility.HtmlAttributeEncode(s); }
		static string OnClick(string sEventJsClick) { return sEventJsClick.Length > 0 ? " onclick=\"" + sEventJsClick + "\"" : ""; }
		public static void set_html_headers(GxContext context, int nCache, string sContentType, string sCharset)
		{
			context.HttpContext.Response.ContentType = sContentType.Length > 0 ? sContentType : "text/html";
			if (nCache == 0) context.HttpContext.Response.Cache.SetCacheability(HttpCacheability.NoCache);
		}
		/// <summary>
		/// Only the id, class and style reach the tag. Border, alignment, padding, spacing, tooltip
		/// and the other arguments are ignored here, whereas the GeneXus runtime writes them.
		/// </summary>
		public static void gx_table_start(GxContext context, string sCtrlName, string sHTMLid, string sHTMLTags, string sClassString, int nBorder, string sAlign, string sTooltiptext, int nCellpadding, int nCellspacing, string sStyleString, string sRules, int nParentId)
		{
			context.WriteHtmlText("<table id=\"" + sHTMLid + "\" class=\"" + sClassString + "\" style=\"" + sStyleString + "\">");
		}
		/// <summary>
		/// Only the id, class, visibility and caption are written, and sLink, sEventJsClick and the
		/// other attributes are ignored. The GeneXus runtime instead renders the caption as a link
		/// when sLink is given.
		/// </summary>
		public static void gx_label_ctrl(GxContext context, string sCtrlName, string sCaption, string sLink, string sTarget, string sEventJsClick, string sOnClick, string sStyleString, string sClassString, int nJScriptCode, string sTags, int nVisible, int nEnabled, int nFormat, string sHelpKey)
		{
			context.WriteHtmlText("<span id=\"" + sCtrlName + "\" class=\"" + sClassString + "\"" + Hidden(nVisible) + ">" + HttpUtility.HtmlEncode(sCaption) + "</span>");
		}
		public static void gx_single_line_edit(GxContext context, string sCtrlName, string sValue, int nVisible, int nEnabled)
		{
			context.WriteHtmlText("<input type=\"text\" name=\"" + sCtrlName + "\" id=\"" + sCtrlName + "\" value=\"" + Enc(sValue) + "\"" + (nEnabled == 0 ? " readonly" : "") + Hidden(nVisible) + "/>");
		}
		// A combo that is not enabled offers only its value.
		public static void gx_combobox_ctrl1(GxContext context, GXCombobox cmb, string sCtrlName, string sValue, int nEnabled)
		{
			context.WriteHtmlText("<select name=\"" + sCtrlName + "\" id=\"" + sCtrlName + "\"" + Hidden(cmb.Visible) + ">");
			foreach (string[] item in cmb.Items)
			{
				if (nEnabled != 0 || item[0] == sValue) context.WriteHtmlText("<option value=\"" + Enc(item[0]) + "\"" + (item[0] == sValue ? " selected" : "") + ">" + HttpUtility.HtmlEncode(item[1]) + "</option>");
			}
			context.WriteHtmlText("</select>");
		}
		public static void gx_checkbox_ctrl(GxContext context, GXCheckbox chk, string sCtrlName, string sValue, string sCheckedValue, string sEventJsClick)
		{
			context.WriteHtmlText("<input type=\"checkbox\" name=\"" + sCtrlName + "\" id=\"" + sCtrlName + "\" value=\"" + sCheckedValue + "\"" + (sValue == sCheckedValue ? " checked" : "") + (chk.Enabled == 0 ? " disabled" : "") + Hidden(chk.Visible) + OnClick(sEventJsClick) + "/>" + HttpUtility.HtmlEncode(chk.Caption));
		}
		public static void gx_bitmap(GxContext context, string sCtrlName, string sSrc, string sLink, string sTooltiptext, string sEventJsClick, int nVisible)
		{
			string sImg = "<img id=\"" + sCtrlName + "\" src=\"" + Enc(sSrc) + "\" title=\"" + Enc(sTooltiptext) + "\" alt=\"" + Enc(sTooltiptext) + "\"" + OnClick(sEventJsClick) + Hidden(nVisible) + "/>";
			context.WriteHtmlText(sLink.Length > 0 ? "<a href=\"" + Enc(sLink) + "\">" + sImg + "</a>" : sImg);
		}
		public static void gx_hidden_field(GxContext context, string sCtrlName, string sValue)
		{
			context.WriteHtmlText("<input type=\"hidden\" name=\"" + sCtrlName + "\" value=\"" + Enc(sValue) + "\"/>");
		}
	}
}
