// Stands in for the GeneXus runtime: string, number and date functions, collections, messages and SDT XML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using GeneXus.Application;
namespace GeneXus.Utils
{
	public class StringUtil
	{
		public static string Str(decimal dValue, int nLength, int nDecimals)
		{
			return Math.Round(dValue, nDecimals).ToString("F" + nDecimals, CultureInfo.InvariantCulture).PadLeft(nLength);
		}
		public static string NToC(decimal dValue, int nLength, int nDecimals, string sDecimalPoint, string sThousandSep)
		{
			return Str(dValue, nLength, nDecimals).Replace(".", sDecimalPoint);
		}
		public static string LTrimStr(decimal dValue, int nLength, int nDecimals) { return LTrim(Str(dValue, nLength, nDecimals)); }
		public static string LTrim(string s) { return s.TrimStart(' '); }
		public static string RTrim(string s) { return s.TrimEnd(' '); }
		public static string Trim(string s) { return s.Trim(' '); }
		public static string PadL(string s, int nLength, string sFill) { return s.PadLeft(nLength, sFill[0]); }
		public static int StrCmp(string s1, string s2) { return string.CompareOrdinal(RTrim(s1), RTrim(s2)); }
		public static bool StrToBool(string s) { return Trim(s).ToLower() == "true" || Trim(s) == "1"; }
		public static string BoolToStr(bool b) { return b ? "true" : "false"; }
	}

	public class NumberUtil
	{
		public static decimal Val(string s, string sDecimalPoint)
		{
			decimal d;
			decimal.TryParse(s.Replace(sDecimalPoint, "."), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
			return d;
		}
		public static long Int(long n) { return n; }
	}

	public class DateTimeUtil
	{
		public static DateTime Today(GxContext context) { return DateTime.Today; }
	}

	public class GXDbFile
	{
		public static string PathToUrl(string sPath) { return sPath.Replace('\\', '/'); }
	}

	public class GxStringCollection : List<string>
	{
		public string Item(int nIndex) { return this[nIndex - 1]; }
	}

	public class GXBaseCollection<T> : List<T>
	{
		public T Item(int nIndex) { return this[nIndex - 1]; }
		public void Add(T item, int nIndex)
		{
			if (nIndex == 0) Add(item); else Insert(nIndex - 1, item);
		}
	}

	// Each message with the control it is about.
	public class msglist : List<string[]>
	{
		public void addItem(string sMessage) { addItem(sMessage, 0, ""); }
		/// <summary>
		/// This stub keeps only the message text and the control name and drops nType, unlike the
		/// GeneXus msglist, which also keeps each message's type.
		/// </summary>
		public void addItem(string sMessage, int nType, string sAtt) { Add(new string[] { sMessage, sAtt }); }
	}

	// An SDT: its gxTpr_ properties as XML elements, collections as lists of items.
	public class GxUserType
	{
		public GxContext context;
		public string ToXml(bool bIncludeHeader, bool bIncludeState, string sName, string sNameSpace)
		{
			return ToElement(XName.Get(sName, sNameSpace)).ToString(SaveOptions.DisableFormatting);
		}
		XElement ToElement(XName name)
		{
			XElement e = new XElement(name);
			foreach (PropertyInfo p in GetType().GetProperties())
			{
				if (!p.Name.StartsWith("gxTpr_")) continue;
				XElement child = new XElement(name.Namespace + p.Name.Substring(6));
				object value = p.GetValue(this, null);
				if (value is IList)
				{
					foreach (GxUserType item in (IList)value) child.Add(item.ToElement(name.Namespace + "Item"));
				}
				else child.Value = value is bool ? value.ToString().ToLower() : value.ToString();
				e.Add(child);
			}
			return e;
		}
		public void FromXml(string sXml, string sName)
		{
			if (sXml.Length > 0) FromElement(XElement.Parse(sXml));
		}
		void FromElement(XElement e)
		{
			foreach (XElement child in e.Elements())
			{
				PropertyInfo p = GetType().GetProperty("gxTpr_" + child.Name.LocalName);
				if (typeof(IList).IsAssignableFrom(p.PropertyType))
				{
					IList list = (IList)p.GetValue(this, null);
					list.Clear();
					foreach (XElement x in child.Elements())
					{
						GxUserType item = (GxUserType)Activator.CreateInstance(p.PropertyType.GetGenericArguments()[0], context);
						item.FromElement(x);
						list.Add(item);
					}
				}
				else p.SetValue(this, Convert.ChangeType(child.Value, p.PropertyType, CultureInfo.InvariantCulture), null);
			}
		}
	}
}
