/*
 * Serves a web page that lists CAES authorization ranges in a paged grid. It has filters for CFE
 * type, serie, number, branch and unassigned ranges, plus insert, delete, notice and paging
 * events. webExecute drives each request: it creates and fills the controls, PA182 can answer an
 * ajax new-row call by itself, and otherwise WS182 dispatches the posted event and WE182
 * refreshes. sendrow_552 emits the rows, taking per-row control names from SubsflControlProps_552
 * and the shared row index. wwcaes__default turns the filter variables into the WHERE clause
 * shared by the list and count queries, and it unpacks each cursor's columns.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Http.Server;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.WebControls;
namespace GeneXus.Programs {
	public partial class wwcaes : GXDataArea, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Each page instance builds a fresh GxContext; the request-phase methods below read and
		/// write its nUserReturn, wjLoc and request data.
		/// </summary>
		public wwcaes( )
		{
			context = new GxContext(  );
			IsMain = true;
		}

		/// <summary>
		/// Order matters. createObjects must come before PA182, whose init_web_controls names and
		/// fills the combo boxes. cleanup runs whether or not the event and render phases were
		/// skipped.
		/// </summary>
		public override void webExecute( )
		{
			createObjects( ) ;
			initialize( ) ;
			initialize_properties( ) ;
			PA182( ) ;
			// A value of 1 means PA182 has already written the response for an ajax new-row
			// request, so event handling and rendering are skipped.
			if ( context.nUserReturn != 1 )
			{
				WS182( ) ;
				WE182( ) ;
			}
			cleanup( ) ;
		}

		/// <summary>
		/// Creates the combo and checkbox objects that init_web_controls, sendrow_552 and the
		/// filter bar later configure and render; calling those first would dereference null
		/// fields.
		/// </summary>
		protected void createObjects( )
		{
			cmbavCaetcfe = new GXCombobox();
			dynavCaesucursaldgicod = new GXCombobox();
			chkavSinasignar = new GXCheckbox();
			cmbCAETCFE = new GXCombobox();
			chkavAviso = new GXCheckbox();
		}

		/// <summary>
		/// Fills the CFE combos, then checks the first request parameter. For an ajax new-row
		/// request it reads the next five parameters in a fixed order: row count, numeric index,
		/// padded index, display image and delete image. The client must send them in that order.
		/// </summary>
		protected void PA182( )
		{
			init_web_controls( ) ;
			gxfirstwebparm = GetNextPar( );
			gxfirstwebparm_bkp = gxfirstwebparm;
			if ( StringUtil.StrCmp(gxfirstwebparm, "gxajaxNewRow_"+"Grid") == 0 )
			{
				// NumberUtil.Val parses with "." as the decimal point and the result is cast to
				// short; for example, "12" gives 12.
				nRC_Grid = (short)(NumberUtil.Val( GetNextPar( ), "."));
				nGXsfl_55_idx = (short)(NumberUtil.Val( GetNextPar( ), "."));
				sGXsfl_55_idx = GetNextPar( );
				AV16Display = GetNextPar( );
				AV15Delete = GetNextPar( );
				gxnrGrid_newrow( nRC_Grid, nGXsfl_55_idx, sGXsfl_55_idx, AV16Display, AV15Delete) ;
				// Tells webExecute that this request is finished.
				context.nUserReturn = 1;
			}
		}

		/// <summary>
		/// Runs STRUP180 before EVT182, so startup work is done before any posted event handler
		/// executes.
		/// </summary>
		protected void WS182( )
		{
			STRUP180( ) ;
			EVT182( ) ;
		}

		protected void EVT182( )
		{
			// Events are handled only on a POST with no error flagged and no redirect location
			// already set in wjLoc; a GET request goes straight on to the refresh.
			if ( ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 ) && ! wbErr && String.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) )
			{
				sEvt = cgiGet( "_EventName");
				EvtGridId = cgiGet( "_EventGridId");
				EvtRowId = cgiGet( "_EventRowId");
				// Only events raised inside grid 55 carry a row id. For example, EvtRowId "0003"
				// sets the index to 3, and SubsflControlProps_552 then turns the field names into
				// forms like "EMPRESAID_0003", from which the row's key values are read.
				if ( StringUtil.StrCmp(EvtGridId, "55") == 0 )
				{
					/* The row's values, read back before its event. */
					nGXsfl_55_idx = (short)(NumberUtil.Val( EvtRowId, "."));
					sGXsfl_55_idx = EvtRowId;
					// Must run before the cgiGet calls below; otherwise they would read the names
					// left over from the previous row index.
					SubsflControlProps_552( ) ;
					A1EmpresaId = (long)(context.localUtil.CToN( cgiGet( edtEmpresaId_Internalname), ",", "."));
					A141CAERucE = (long)(context.localUtil.CToN( cgiGet( edtCAERucE_Internalname), ",", "."));
					// The CFE type comes from the row's combo value, such as "111", parsed with
					// NumberUtil.Val.
					A142CAETCFE = (short)(NumberUtil.Val( cgiGet( cmbCAETCFE_Internalname), "."));
					A143CAESerie = cgiGet( edtCAESerie_Internalname);
					A144CAEDNro = (int)(context.localUtil.CToN( cgiGet( edtCAEDNro_Internalname), ",", "."));
					// The notice checkbox posts the checked value "1" set in sendrow_552, which
					// parses to 1.
					AV29Aviso = (short)(NumberUtil.Val( cgiGet( chkavAviso_Internalname), "."));
				}
				// Dispatches on the event name; a name that matches none of these branches runs no
				// handler. The insert button in the filter bar raises 'DOINSERT'.
				if ( StringUtil.StrCmp(sEvt, "'DOINSERT'") == 0 )
				{
					E12182 ();
				}
				else if ( StringUtil.StrCmp(sEvt, "VDELETE.CLICK") == 0 )
				{
					// Raised by a row's delete bitmap, so the row fields above are already loaded.
					E16182 ();
				}
				else if ( StringUtil.StrCmp(sEvt, "VAVISO.CLICK") == 0 )
				{
					// Raised by a row's notice checkbox, again with the row fields already loaded.
					E15182 ();
				}
				else if ( StringUtil.StrCmp(sEvt, "VSINASIGNAR.CLICK") == 0 )
				{
					// Raised by the unassigned-ranges checkbox in the filter bar; it carries no
					// row.
					E17182 ();
				}
				else if ( StringUtil.StrCmp(sEvt, "GRIDPAGING") == 0 )
				{
					// The direction is read from the GRIDPAGING field; any value other than FIRST,
					// PREV, NEXT or LAST changes nothing.
					sEvt = cgiGet( "GRIDPAGING");
					if ( StringUtil.StrCmp(sEvt, "FIRST") == 0 )
					{
						subgrid_firstpage( ) ;
					}
					else if ( StringUtil.StrCmp(sEvt, "PREV") == 0 )
					{
						subgrid_previouspage( ) ;
					}
					else if ( StringUtil.StrCmp(sEvt, "NEXT") == 0 )
					{
						subgrid_nextpage( ) ;
					}
					else if ( StringUtil.StrCmp(sEvt, "LAST") == 0 )
					{
						subgrid_lastpage( ) ;
					}
				}
			}
		}

		protected void WE182( )
		{
			/* The refresh loads the rows and renders the page; a pending redirect is answered by cleanup. */
			Refresh( ) ;
		}

		/// <summary>
		/// Writes the filter variables back into the combos as trimmed strings. For example,
		/// AV17CAETCFE 111 becomes "111", and 0 becomes "0", which matches the "(Ninguno)" item.
		/// </summary>
		protected void dynload_actions( )
		{
			cmbavCaetcfe.CurrentValue = StringUtil.Trim( StringUtil.Str( (decimal)(AV17CAETCFE), 3, 0));
			dynavCaesucursaldgicod.CurrentValue = StringUtil.Trim( StringUtil.Str( (decimal)(AV24CAESucursalDgiCod), 4, 0));
		}

		/// <summary>
		/// The filter combo (vCAETCFE) and the grid column combo (CAETCFE) get the same item list,
		/// so a type code reads the same in both.
		/// </summary>
		protected void init_web_controls( )
		{
			cmbavCaetcfe.Name = "vCAETCFE";
			init_cfetypes( cmbavCaetcfe) ;
			cmbCAETCFE.Name = "CAETCFE";
			init_cfetypes( cmbCAETCFE) ;
		}

		/* DGI's CFE types, for the filter and the grid. */
		protected void init_cfetypes( GXCombobox cmbCFE )
		{
			// Code 0 is the value conditional_H00183 treats as no type filter; the other keys are
			// the three-digit codes compared with CAETCFE.
			cmbCFE.addItem("0", "(Ninguno)", 0);
			cmbCFE.addItem("101", "e-Ticket", 0);
			cmbCFE.addItem("102", "NC e-Ticket", 0);
			cmbCFE.addItem("103", "ND e-Ticket", 0);
			cmbCFE.addItem("111", "e-Factura", 0);
			cmbCFE.addItem("112", "NC e-Factura", 0);
			cmbCFE.addItem("113", "ND e-Factura", 0);
			cmbCFE.addItem("181", "e-Remito", 0);
			cmbCFE.addItem("182", "e-Resguardo", 0);
		}

		/// <summary>
		/// Appends the four-digit row suffix to each column's base name; for example, "0002" gives
		/// "CAESERIE_0002" and "vAVISO_0002". It must be called whenever sGXsfl_55_idx changes, so
		/// that reads and writes address the same row.
		/// </summary>
		protected void SubsflControlProps_552( )
		{
			edtavDelete_Internalname = "vDELETE_"+sGXsfl_55_idx;
			edtavDisplay_Internalname = "vDISPLAY_"+sGXsfl_55_idx;
			edtEmpresaId_Internalname = "EMPRESAID_"+sGXsfl_55_idx;
			edtCAERucE_Internalname = "CAERUCE_"+sGXsfl_55_idx;
			cmbCAETCFE_Internalname = "CAETCFE_"+sGXsfl_55_idx;
			edtCAESerie_Internalname = "CAESERIE_"+sGXsfl_55_idx;
			edtCAEDNro_Internalname = "CAEDNRO_"+sGXsfl_55_idx;
			edtCAEHNro_Internalname = "CAEHNRO_"+sGXsfl_55_idx;
			edtCAENA_Internalname = "CAENA_"+sGXsfl_55_idx;
			edtCAEFA_Internalname = "CAEFA_"+sGXsfl_55_idx;
			edtCAEFVD_Internalname = "CAEFVD_"+sGXsfl_55_idx;
			edtavDisponible_Internalname = "vDISPONIBLE_"+sGXsfl_55_idx;
			edtavCaeuas_Internalname = "vCAEUAS_"+sGXsfl_55_idx;
			edtavSucnom_Internalname = "vSUCNOM_"+sGXsfl_55_idx;
			edtCAEEstado_Internalname = "CAEESTADO_"+sGXsfl_55_idx;
			edtCAEAvisoVencido_Internalname = "CAEAVISOVENCIDO_"+sGXsfl_55_idx;
			chkavAviso_Internalname = "vAVISO_"+sGXsfl_55_idx;
		}

		/// <summary>
		/// Adds one grid row from the current row variables. The seventeen columns are added in the
		/// same order as the header cells in wb_table3_48_182, so adding or moving a column means
		/// changing both.
		/// </summary>
		protected void sendrow_552( )
		{
			GridRow = new GXWebRow();
			// Clicking the delete cell posts VDELETE.CLICK with grid 55 and this row's suffix,
			// which EVT182 turns back into the row index. The cell's visibility follows
			// edtavDelete_Visible, which also hides its header cell.
			GridRow.AddColumnProperties("bitmap", edtavDelete_Visible, new Object[] {edtavDelete_Internalname, AV15Delete, "", edtavDelete_Tooltiptext, "gx.evt('VDELETE.CLICK','55','"+sGXsfl_55_idx+"')"});
			GridRow.AddColumnProperties("bitmap", 1, new Object[] {edtavDisplay_Internalname, AV16Display, edtavDisplay_Link, edtavDisplay_Tooltiptext, ""});
			GridRow.AddColumnProperties("edit", 1, new Object[] {edtEmpresaId_Internalname, StringUtil.LTrimStr( (decimal)(A1EmpresaId), 10, 0), 0});
			GridRow.AddColumnProperties("edit", 1, new Object[] {edtCAERucE_Internalname, StringUtil.LTrimStr( (decimal)(A141CAERucE), 12, 0), 0});
			// The type is written as a trimmed three-digit string so it equals one of the combo
			// keys, such as "101".
			GridRow.AddColumnProperties("combobox", 1, new Object[] {cmbCAETCFE, cmbCAETCFE_Internalname, StringUtil.Trim( StringUtil.Str( (decimal)(A142CAETCFE), 3, 0)), 0});
			GridRow.AddColumnProperties("edit", 1, new Object[] {edtCAESerie_Internalname, StringUtil.RTrim( A143CAESerie), 0});
			GridRow.AddColumnProperties("edit", 1, new Object[] {edtCAEDNro_Internalname, StringUtil.LTrimStr( (decimal)(A144CAEDNro), 7, 0), 0});
			GridRow.AddColumnProperties("edit", 1, new Object[] {edtCAEHNro_Internalname, StringUtil.LTrimStr( (decimal)(A145CAEHNro), 7, 0), 0});
			GridRow.AddColumnProperties("edit", 1, new Object[] {edtCAENA_Internalname, StringUtil.LTrimStr( (decimal)(A146CAENA), 11, 0), 0});
			GridRow.AddColumnProperties("edit", 1, new Object[] {edtCAEFA_Internalname, context.localUtil.DToC( A147CAEFA, 2, "/"), 0});
			GridRow.AddColumnProperties("edit", 1, new Object[] {edtCAEFVD_Internalname, context.localUtil.DToC( A148CAEFVD, 2, "/"), 0});
			// The computed columns (available, last assigned and branch name) have their own
			// visibility and enabled flags; the branch flag also controls its header cell.
			GridRow.AddColumnProperties("edit", edtavDisponible_Visible, new Object[] {edtavDisponible_Internalname, StringUtil.LTrimStr( (decimal)(AV32Disponible), 10, 0), edtavDisponible_Enabled});
			GridRow.AddColumnProperties("edit", edtavCaeuas_Visible, new Object[] {edtavCaeuas_Internalname, StringUtil.LTrimStr( (decimal)(AV22CAEUAS), 7, 0), edtavCaeuas_Enabled});
			GridRow.AddColumnProperties("edit", edtavSucnom_Visible, new Object[] {edtavSucnom_Internalname, StringUtil.RTrim( AV23SucNom), edtavSucnom_Enabled});
			GridRow.AddColumnProperties("edit", 1, new Object[] {edtCAEEstado_Internalname, StringUtil.RTrim( A150CAEEstado), 0});
			GridRow.AddColumnProperties("edit", 1, new Object[] {edtCAEAvisoVencido_Internalname, StringUtil.Str( (decimal)(A334CAEAvisoVencido), 1, 0), 0});
			// The checked value "1" matches the parsing of vAVISO in EVT182.
			GridRow.AddColumnProperties("checkbox", chkavAviso.Visible, new Object[] {chkavAviso, chkavAviso_Internalname, StringUtil.Str( (decimal)(AV29Aviso), 1, 0), "1", "gx.evt('VAVISO.CLICK','55','"+sGXsfl_55_idx+"')"});
			GridContainer.AddRow(GridRow);
			// Normally the index moves on to the next row. On the last page, once it would pass
			// the records-per-page count, it wraps to 1. For example, with 10 per page on the last
			// page, index 10 becomes 1; on any other page it becomes 11.
			nGXsfl_55_idx = (short)(((subGrid_Islastpage==1)&&(nGXsfl_55_idx+1>subGrid_Recordsperpage( ))) ? 1 : nGXsfl_55_idx+1);
			// Left-pads to four digits, so 7 gives "0007", the suffix format that EVT182 later
			// receives as the row id.
			sGXsfl_55_idx = StringUtil.PadL( StringUtil.LTrimStr( (decimal)(nGXsfl_55_idx), 4, 0), 4, "0");
			SubsflControlProps_552( ) ;
		}

		/// <summary>
		/// Writes the HTTP headers, the document head and a form that posts back to wwcaes.aspx, so
		/// every event returns to this page, then emits the body through wb_table1_2_182.
		/// </summary>
		protected void WB180( )
		{
			GxWebStd.set_html_headers( context, 0, "", "");
			context.WriteHtmlText( "<!DOCTYPE html><html><head><meta charset=\"utf-8\"/><title>"+Form.Caption+"</title></head><body>") ;
			context.WriteHtmlText( "<form id=\""+Form.Internalname+"\" method=\"post\" action=\"wwcaes.aspx\">") ;
			wb_table1_2_182( true) ;
		}

		/// <summary>
		/// Emits the filter bar when wbgen is true; the closing call wb_table2_8_182e runs either
		/// way. Each input takes its value from its filter variable, so a rendered page shows the
		/// filters last applied.
		/// </summary>
		protected void wb_table2_8_182( bool wbgen )
		{
			if ( wbgen )
			{
				GxWebStd.gx_table_start( context, tblTablesearch_Internalname, tblTablesearch_Internalname, "", "TableSearch", 0, "", "", 0, 0, sStyleString, "", 0);
				context.WriteHtmlText( "<tbody><tr><td>") ;
				GxWebStd.gx_label_ctrl( context, lblFiltertextcaetcfe_Internalname, "Tipo de CFE", "", "", lblFiltertextcaetcfe_Jsonclick, "", StyleString, "TextBlock", 0, "", 1, 1, 0, "HLP_WWCAES.htm");
				context.WriteHtmlText( "</td><td>") ;
				GxWebStd.gx_combobox_ctrl1( context, cmbavCaetcfe, cmbavCaetcfe_Internalname, cmbavCaetcfe.CurrentValue, 1);
				context.WriteHtmlText( "</td><td>") ;
				GxWebStd.gx_label_ctrl( context, lblFiltertextcaeserie_Internalname, "Serie", "", "", lblFiltertextcaeserie_Jsonclick, "", StyleString, "TextBlock", 0, "", 1, 1, 0, "HLP_WWCAES.htm");
				context.WriteHtmlText( "</td><td>") ;
				GxWebStd.gx_single_line_edit( context, edtavCaeserie_Internalname, StringUtil.RTrim( AV18CAESerie), 1, 1);
				context.WriteHtmlText( "</td><td>") ;
				GxWebStd.gx_label_ctrl( context, lblFiltertextcaednro_Internalname, "Número", "", "", lblFiltertextcaednro_Jsonclick, "", StyleString, "TextBlock", 0, "", 1, 1, 0, "HLP_WWCAES.htm");
				context.WriteHtmlText( "</td><td>") ;
				// An empty number filter renders as "0", the value conditional_H00183 treats as no
				// number filter.
				GxWebStd.gx_single_line_edit( context, edtavCaednro_Internalname, StringUtil.LTrimStr( (decimal)(AV19CAEDNro), 7, 0), 1, 1);
				context.WriteHtmlText( "</td><td>") ;
				GxWebStd.gx_bitmap( context, imgImage1_Internalname, context.GetImagePath( "5b3a7ac8-3f6e-4a0e-9d1c-2f4e8b6a9c01", "", context.GetTheme( )), "", "", "", 1);
				context.WriteHtmlText( "</td><td>") ;
				GxWebStd.gx_label_ctrl( context, lblFiltertextsucursal_Internalname, "Sucursal", "", "", lblFiltertextsucursal_Jsonclick, "", StyleString, "TextBlock", 0, "", lblFiltertextsucursal_Visible, 1, 0, "HLP_WWCAES.htm");
				context.WriteHtmlText( "</td><td>") ;
				GxWebStd.gx_combobox_ctrl1( context, dynavCaesucursaldgicod, dynavCaesucursaldgicod_Internalname, dynavCaesucursaldgicod.CurrentValue, 1);
				context.WriteHtmlText( "</td><td>") ;
				GxWebStd.gx_label_ctrl( context, lblFiltertextsucursal2_Internalname, "Sin asignar", "", "", lblFiltertextsucursal2_Jsonclick, "", StyleString, "TextBlock", 0, "", 1, 1, 0, "HLP_WWCAES.htm");
				context.WriteHtmlText( "</td><td>") ;
				// Posts VSINASIGNAR.CLICK without a grid or row id, so EVT182 reads no row fields
				// for it.
				GxWebStd.gx_checkbox_ctrl( context, chkavSinasignar, chkavSinasignar_Internalname, StringUtil.BoolToStr( AV31SinAsignar), "true", "gx.evt('VSINASIGNAR.CLICK')");
				context.WriteHtmlText( "</td></tr><tr><td>") ;
				GxWebStd.gx_label_ctrl( context, lblTableseparator_Internalname, "", "", "", lblTableseparator_Jsonclick, "", StyleString, "TableSeparator", 0, "", 1, 1, 0, "HLP_WWCAES.htm");
				// The insert button posts 'DOINSERT'; the escaped quotes are part of the event
				// name that EVT182 compares against.
				GxWebStd.gx_bitmap( context, imgBtninsert_Internalname, context.GetImagePath( "c8b4e8a2-6d1f-4f0b-8e3a-7a5d2c9e1b44", "", context.GetTheme( )), "", "Agregar", "gx.evt('\\'DOINSERT\\'')", imgBtninsert_Visible);
				context.WriteHtmlText( "</td></tr></tbody></table>") ;
			}
			wb_table2_8_182e( wbgen) ;
		}

		/// <summary>
		/// Emits the grid: a header row, then the rows already queued by sendrow_552 through
		/// GridContainer.Render, then four paging buttons.
		/// </summary>
		protected void wb_table3_48_182( bool wbgen )
		{
			if ( wbgen )
			{
				GxWebStd.gx_table_start( context, tblTablegridcontainer_Internalname, tblTablegridcontainer_Internalname, "", "TableGridContainer", 0, "", "", 0, 0, sStyleString, "", 0);
				context.WriteHtmlText( "<tbody><tr><td><table id=\"GridContainerTbl\" class=\""+subGrid_Class+"\"><tr>") ;
				context.WriteHtmlText( "<th"+GxWebStd.Hidden( edtavDelete_Visible)+"></th><th></th><th>Empresa</th><th>RUC</th><th>Tipo de CFE</th><th>Serie</th><th>Desde</th><th>Hasta</th><th>Nro. Autorización</th><th>Fecha Autorización</th><th>Vencimiento</th>") ;
				context.WriteHtmlText( "<th>Disponible</th><th>Último Asignado</th><th"+GxWebStd.Hidden( edtavSucnom_Visible)+">Sucursal</th><th>Estado</th><th>Aviso Vencido</th><th>Aviso</th></tr>") ;
				GridContainer.Render( context) ;
				context.WriteHtmlText( "</table>") ;
				// Each paging button raises GRIDPAGING with one of the directions FIRST, PREV,
				// NEXT or LAST that EVT182 expects in the GRIDPAGING field.
				context.WriteHtmlText( "<button type=\"button\" onclick=\"gx.evt('GRIDPAGING','','','FIRST')\">|&lt;</button> <button type=\"button\" onclick=\"gx.evt('GRIDPAGING','','','PREV')\">&lt;</button> ") ;
				context.WriteHtmlText( "<button type=\"button\" onclick=\"gx.evt('GRIDPAGING','','','NEXT')\">&gt;</button> <button type=\"button\" onclick=\"gx.evt('GRIDPAGING','','','LAST')\">&gt;|</button>") ;
				context.WriteHtmlText( "</td></tr></tbody></table>") ;
			}
			wb_table3_48_182e( wbgen) ;
		}

		/// <summary>
		/// Closes the page. It shows queued messages, writes the hidden fields that carry grid and
		/// filter state to the next post, then adds the script includes and closing tags.
		/// </summary>
		protected void wb_table1_2_182e( bool wbgen )
		{
			if ( wbgen )
			{
				foreach ( string[] GXMsg in GX_msglist )
				{
					// Message text is HTML-encoded before output.
					context.WriteHtmlText( "<div class=\"ErrorViewer\" data-att=\""+GXMsg[1]+"\">"+System.Web.HttpUtility.HtmlEncode( GXMsg[0])+"</div>") ;
				}
				// The row index has already moved past the last row sent, so one less is written;
				// after row 3 it holds 4, and "3" is sent.
				GxWebStd.gx_hidden_field( context, "nRC_Grid", StringUtil.LTrimStr( (decimal)(nGXsfl_55_idx-1), 4, 0));
				// The paging position, end-of-data flag and page size travel in hidden fields to
				// the next request.
				GxWebStd.gx_hidden_field( context, "GRID_nFirstRecordOnPage", StringUtil.LTrimStr( (decimal)(GRID_nFirstRecordOnPage), 15, 0));
				GxWebStd.gx_hidden_field( context, "GRID_nEOF", StringUtil.LTrimStr( (decimal)(GRID_nEOF), 1, 0));
				GxWebStd.gx_hidden_field( context, "GRID_Rows", StringUtil.LTrimStr( (decimal)(subGrid_Rows), 6, 0));
				// These fields hold the filter values as rendered, formatted like their visible
				// inputs; for example, a CFE type of 111 is written as "111".
				GxWebStd.gx_hidden_field( context, "GXH_vCAETCFE", StringUtil.LTrimStr( (decimal)(AV17CAETCFE), 3, 0));
				GxWebStd.gx_hidden_field( context, "GXH_vCAESERIE", AV18CAESerie);
				GxWebStd.gx_hidden_field( context, "GXH_vCAEDNRO", StringUtil.LTrimStr( (decimal)(AV19CAEDNro), 7, 0));
				GxWebStd.gx_hidden_field( context, "GXH_vCAESUCURSALDGICOD", StringUtil.LTrimStr( (decimal)(AV24CAESucursalDgiCod), 4, 0));
				GxWebStd.gx_hidden_field( context, "GXH_vSINASIGNAR", StringUtil.BoolToStr( AV31SinAsignar));
				context.WriteHtmlText( "</form>") ;
				// The build number is appended as a query string to the script source.
				context.AddJavascriptSource("gxgen.js", "?"+context.GetBuildNumber( 80183));
				include_jscripts( ) ;
				context.WriteHtmlText( "</body></html>") ;
			}
		}
		/// <summary>
		/// AV17CAETCFE and AV24CAESucursalDgiCod hold the type and branch filters; zero means no
		/// filter in conditional_H00183.
		/// </summary>
		private short nRC_Grid, nGXsfl_55_idx, nGXWrapped, wbEnd, wbStart, GRID_nEOF, subGrid_Rows, subGrid_Backcolorstyle, subGrid_Allowselection, subGrid_Allowcollapsing, AV17CAETCFE, AV24CAESucursalDgiCod, A142CAETCFE, A515CAESucursalDgiCod, A334CAEAvisoVencido, AV29Aviso, A4FEIDDocTipoCFE, A21FEEMICdgDGISucur, A310FEFacturaEsExterna, A320SucursalCodDgiSuc, AV39GXLvl58, AV40GXLvl65, GRID_nGridOutOfScope;
		private int GRID_nFirstRecordOnPage, GRID_nCurrentRecord, GRID_nRecordCount, AV11GridPageCount, AV19CAEDNro, A144CAEDNro, A145CAEHNro, A149CAEUAS, AV22CAEUAS, A6FEIDDocNro, gxdynajaxindex, subGrid_Islastpage, imgBtninsert_Visible, lblFiltertextsucursal_Visible, edtavDelete_Visible, edtavDelete_Enabled, edtavDisponible_Visible, edtavDisponible_Enabled, edtavCaeuas_Visible, edtavCaeuas_Enabled, edtavSucnom_Visible, edtavSucnom_Enabled;
		private long A1EmpresaId, A141CAERucE, A146CAENA, AV20EmpresaID, AV32Disponible;
		private bool AV31SinAsignar, wbErr, returnInSub, AV5IsAuthorized, n515CAESucursalDgiCod, n4FEIDDocTipoCFE, n5FEIDDocSerie, n21FEEMICdgDGISucur, n6FEIDDocNro, n310FEFacturaEsExterna;
		private DateTime Gx_date, A147CAEFA, A148CAEFVD;
		/// <summary>
		/// sGXsfl_55_idx is the four-digit form of nGXsfl_55_idx and must be kept in step with it,
		/// as sendrow_552 and EVT182 do.
		/// </summary>
		private string gxfirstwebparm, gxfirstwebparm_bkp, sDynURL, FormProcess, sPrefix, sEvt, EvtGridId, EvtRowId, sEvtType, GXKey, GXCCtl, gxwrpcisep, scmdbuf, GX_FocusControl, GXt_char1, sStyleString, ClassString, StyleString, TempTags, ROClassString, sGXsfl_55_idx, AV15Delete, AV16Display, AV37Delete_GXI, AV38Display_GXI, AV18CAESerie, AV21CAESerieX, AV23SucNom, AV25CAESPORSUCURSAL, AV28CAEDesdeCFE, AV36Pgmname, A143CAESerie, A150CAEEstado, A5FEIDDocSerie, A317SucursalNombre;
		private string subGrid_Internalname, subGrid_Class, subGrid_Linesclass, tblTable_Internalname, tblTablesearch_Internalname, tblTablegridcontainer_Internalname, lblTitletext_Internalname, lblTitletext_Jsonclick, lblFiltertextcaetcfe_Internalname, lblFiltertextcaetcfe_Jsonclick, lblFiltertextcaeserie_Internalname, lblFiltertextcaeserie_Jsonclick, lblFiltertextcaednro_Internalname, lblFiltertextcaednro_Jsonclick, lblFiltertextsucursal_Internalname, lblFiltertextsucursal_Jsonclick, lblFiltertextsucursal2_Internalname, lblFiltertextsucursal2_Jsonclick, lblTableseparator_Internalname, lblTableseparator_Jsonclick, imgImage1_Internalname, imgImage1_Jsonclick, imgBtninsert_Internalname, imgBtninsert_Jsonclick;
		private string cmbavCaetcfe_Internalname, cmbavCaetcfe_Jsonclick, edtavCaeserie_Internalname, edtavCaeserie_Jsonclick, edtavCaednro_Internalname, edtavCaednro_Jsonclick, dynavCaesucursaldgicod_Internalname, dynavCaesucursaldgicod_Jsonclick, chkavSinasignar_Internalname, edtavDelete_Internalname, edtavDelete_Jsonclick, edtavDelete_Tooltiptext, edtavDisplay_Internalname, edtavDisplay_Link, edtavDisplay_Tooltiptext;
		private string edtEmpresaId_Internalname, edtEmpresaId_Jsonclick, edtCAERucE_Internalname, edtCAERucE_Jsonclick, cmbCAETCFE_Internalname, cmbCAETCFE_Jsonclick, edtCAESerie_Internalname, edtCAESerie_Jsonclick, edtCAEDNro_Internalname, edtCAEDNro_Jsonclick, edtCAEHNro_Internalname, edtCAEHNro_Jsonclick, edtCAENA_Internalname, edtCAENA_Jsonclick, edtCAEFA_Internalname, edtCAEFA_Jsonclick, edtCAEFVD_Internalname, edtCAEFVD_Jsonclick, edtavDisponible_Internalname, edtavDisponible_Jsonclick, edtavCaeuas_Internalname, edtavCaeuas_Jsonclick, edtavSucnom_Internalname, edtavSucnom_Jsonclick, edtCAEEstado_Internalname, edtCAEEstado_Jsonclick, edtCAEAvisoVencido_Internalname, edtCAEAvisoVencido_Jsonclick, chkavAviso_Internalname;
		/// <summary>
		/// Single-slot result buffers: each getResults case writes element 0 of the arrays for its
		/// cursor, with H00182 through H00187 mapping to cursors 0 to 5.
		/// </summary>
		private short[] H00182_A51SucursalId, H00182_A320SucursalCodDgiSuc, H00183_A142CAETCFE, H00183_A515CAESucursalDgiCod, H00183_A334CAEAvisoVencido, H00184_A142CAETCFE, H00184_A515CAESucursalDgiCod, H00184_A334CAEAvisoVencido, H00186_A4FEIDDocTipoCFE, H00186_A21FEEMICdgDGISucur, H00186_A310FEFacturaEsExterna, H00187_A51SucursalId, H00187_A320SucursalCodDgiSuc;
		private int[] H00183_A144CAEDNro, H00183_A145CAEHNro, H00183_A149CAEUAS, H00184_A144CAEDNro, H00184_A145CAEHNro, H00184_A149CAEUAS, H00185_AGRID_nRecordCount, H00186_A6FEIDDocNro;
		private long[] H00182_A1EmpresaId, H00183_A1EmpresaId, H00183_A146CAENA, H00183_A141CAERucE, H00184_A1EmpresaId, H00184_A146CAENA, H00184_A141CAERucE, H00186_A3FECabId, H00186_A1EmpresaId, H00187_A1EmpresaId;
		private bool[] H00183_n515CAESucursalDgiCod, H00184_n515CAESucursalDgiCod, H00186_n4FEIDDocTipoCFE, H00186_n5FEIDDocSerie, H00186_n21FEEMICdgDGISucur, H00186_n6FEIDDocNro, H00186_n310FEFacturaEsExterna;
		private string[] H00182_A317SucursalNombre, H00183_A143CAESerie, H00183_A150CAEEstado, H00184_A143CAESerie, H00184_A150CAEEstado, H00186_A5FEIDDocSerie, H00187_A317SucursalNombre;
		private DateTime[] H00183_A148CAEFVD, H00183_A147CAEFA, H00184_A148CAEFVD, H00184_A147CAEFA, H00186_A2FEFechaAlta;
		private GXWebForm Form;
		private GXWebGrid GridContainer;
		private GXWebColumn GridColumn;
		private GXWebRow GridRow;
		private GXCombobox cmbavCaetcfe, dynavCaesucursaldgicod, cmbCAETCFE;
		private GXCheckbox chkavSinasignar, chkavAviso;
		private GxStringCollection gxdynajaxctrlcodr, gxdynajaxctrldescr;
		private msglist BackMsgLst, LclMsgLst;
		private GxHttpRequest AV8HTTPRequest;
		private GxWebSession AV7Session;
		private SdtContext AV6Context;
		private SdtGridState AV9GridState;
		private SdtGridState_FilterValue AV10GridStateFilterValue;
		private SdtTransactionContext AV12TrnContext;
		private DataStoreProvider pr_default;
	}
	/// <summary>
	/// Holds the SQL for the page's six cursors and copies each fetched row into the page's
	/// buffers.
	/// </summary>
	public class wwcaes__default : DataStoreHelperBase
	{
		/// <summary>
		/// Builds the filtered WHERE clause for the list and count queries. The company condition
		/// is always present. Each other filter adds a condition only when it is set; otherwise it
		/// flags its parameter slot in GXv_int1, whose indexes follow prmH00183: 1-2 number, 3
		/// serie, 4 branch, 5 type, 6 date. For example, number 0, serie "A", branch 0, type 111
		/// with unassigned off yields company, serie and type conditions, with slots 1, 2, 4 and 6
		/// flagged.
		/// </summary>
		protected Object[] conditional_H00183( int AV19CAEDNro ,
		                                       string AV18CAESerie ,
		                                       short AV24CAESucursalDgiCod ,
		                                       short AV17CAETCFE ,
		                                       bool AV31SinAsignar ,
		                                       string sSelectString ,
		                                       string sOrderString )
		{
			string sWhereString = " WHERE (EmpresaId = @AV20EmpresaID)";
			short[] GXv_int1 = new short[7];
			if ( ! (0==AV19CAEDNro) )
			{
				// Selects ranges that contain the number, so the same value is bound twice; for
				// example, 150 matches a 101-200 range but not a 201-300 range.
				sWhereString = sWhereString + " and (CAEHNro >= @AV19CAEDNro and CAEDNro <= @AV19CAEDNro1)";
			}
			else
			{
				GXv_int1[1] = 1;
				GXv_int1[2] = 1;
			}
			// The serie is right-trimmed first, so a serie made only of spaces counts as no
			// filter.
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV18CAESerie)) )
			{
				sWhereString = sWhereString + " and (CAESerie = @AV18CAESerie)";
			}
			else
			{
				GXv_int1[3] = 1;
			}
			if ( ! (0==AV24CAESucursalDgiCod) )
			{
				sWhereString = sWhereString + " and (CAESucursalDgiCod = @AV24CAESucursalDgiCod)";
			}
			else
			{
				GXv_int1[4] = 1;
			}
			if ( ! (0==AV17CAETCFE) )
			{
				sWhereString = sWhereString + " and (CAETCFE = @AV17CAETCFE)";
			}
			else
			{
				GXv_int1[5] = 1;
			}
			// Unassigned ranges are those that expire on or after the date bound to @Gx_date and
			// whose last assigned number CAEUAS is still 0.
			if ( AV31SinAsignar )
			{
				sWhereString = sWhereString + " and (CAEFVD >= @Gx_date and CAEUAS = 0)";
			}
			else
			{
				GXv_int1[6] = 1;
			}
			// Returns the statement text and the flag array; slot 0 is never flagged because the
			// company condition is unconditional.
			return new Object[] {sSelectString + sWhereString + sOrderString, GXv_int1} ;
		}

		/// <summary>
		/// dynConstraints arrive in the order number, serie, branch, type, unassigned. Cursor 3
		/// gets a bare COUNT(*) without ORDER BY. Cursors 1 and 2 select thirteen columns sorted by
		/// company, RUC, type, serie and start number. These three are the only cursors defined
		/// with empty SQL text in getCursors.
		/// </summary>
		public override Object[] getDynamicStatement( int cursor ,
		                                              Object[] dynConstraints )
		{
			/* H00183 and H00184 read the rows, H00185 counts them. */
			return conditional_H00183((int)dynConstraints[0] , (string)dynConstraints[1] , (short)dynConstraints[2] , (short)dynConstraints[3] , (bool)dynConstraints[4] , ((cursor==3) ? "SELECT COUNT(*) FROM CAES" : "SELECT CAEDNro, CAEHNro, CAESerie, CAETCFE, EmpresaId, CAESucursalDgiCod, CAEUAS, CAEAvisoVencido, CAEEstado, CAEFVD, CAEFA, CAENA, CAERucE FROM CAES"), ((cursor==3) ? "" : " ORDER BY EmpresaId, CAERucE, CAETCFE, CAESerie, CAEDNro"));
		}

		/// <summary>
		/// Each cursor's array position is the cursor number used by execute and by the getResults
		/// switch. H00186 fetches FECab documents for a company, type and serie whose number lies
		/// within a range, highest number first. H00187 looks up branches by company and DGI branch
		/// code.
		/// </summary>
		public override CursorDef[] getCursors( )
		{
			// The name order must match the slot indexes that conditional_H00183 flags.
			string[] prmH00183 = new string[] {"@AV20EmpresaID", "@AV19CAEDNro", "@AV19CAEDNro1", "@AV18CAESerie", "@AV24CAESucursalDgiCod", "@AV17CAETCFE", "@Gx_date"};
			return new CursorDef[] {
				new CursorDef("H00182", "SELECT EmpresaId, SucursalId, SucursalCodDgiSuc, SucursalNombre FROM Sucursal ORDER BY SucursalNombre", new string[] {})
				,new CursorDef("H00183", "", prmH00183)
				,new CursorDef("H00184", "", prmH00183)
				,new CursorDef("H00185", "", prmH00183)
				,new CursorDef("H00186", "SELECT FEFechaAlta, FECabId, EmpresaId, FEIDDocTipoCFE, FEIDDocSerie, FEEMICdgDGISucur, FEIDDocNro, FEFacturaEsExterna FROM FECab WHERE EmpresaId = @EmpresaId and FEIDDocTipoCFE = @CAETCFE and FEIDDocSerie = @CAESerie and FEIDDocNro <= @CAEHNro and FEIDDocNro >= @CAEDNro ORDER BY FEIDDocNro DESC", new string[] {"@EmpresaId", "@CAETCFE", "@CAESerie", "@CAEHNro", "@CAEDNro"})
				,new CursorDef("H00187", "SELECT SucursalId, EmpresaId, SucursalCodDgiSuc, SucursalNombre FROM Sucursal WHERE EmpresaId = @EmpresaId and SucursalCodDgiSuc = @FEEMICdgDGISucur", new string[] {"@EmpresaId", null, "@FEEMICdgDGISucur"})
			};
		}

		/// <summary>
		/// Copies the current row into the buffers for the cursor. Column ordinals start at 1, and
		/// a wasNull flag follows each nullable column's value.
		/// </summary>
		public override void getResults( int cursor ,
		                                 IFieldGetter rslt ,
		                                 Object[] buf )
		{
			switch ( cursor )
			{
				// H00182 reads the company, branch id, DGI branch code and name.
				case 0 :
					((long[]) buf[0])[0] = rslt.getLong(1) ;
					((short[]) buf[1])[0] = rslt.getShort(2) ;
					((short[]) buf[2])[0] = rslt.getShort(3) ;
					((string[]) buf[3])[0] = rslt.getVarchar(4) ;
					return;
				// Both list cursors read the thirteen columns in SELECT order into fourteen
				// buffers, with slot 6 holding the null flag for CAESucursalDgiCod (column 6).
				// Reordering the SELECT means changing these lines.
				case 1 :
				case 2 :
					((int[]) buf[0])[0] = rslt.getInt(1) ;
					((int[]) buf[1])[0] = rslt.getInt(2) ;
					((string[]) buf[2])[0] = rslt.getVarchar(3) ;
					((short[]) buf[3])[0] = rslt.getShort(4) ;
					((long[]) buf[4])[0] = rslt.getLong(5) ;
					((short[]) buf[5])[0] = rslt.getShort(6) ;
					((bool[]) buf[6])[0] = rslt.wasNull(6);
					((int[]) buf[7])[0] = rslt.getInt(7) ;
					((short[]) buf[8])[0] = rslt.getShort(8) ;
					((string[]) buf[9])[0] = rslt.getVarchar(9) ;
					((DateTime[]) buf[10])[0] = rslt.getGXDate(10) ;
					((DateTime[]) buf[11])[0] = rslt.getGXDate(11) ;
					((long[]) buf[12])[0] = rslt.getLong(12) ;
					((long[]) buf[13])[0] = rslt.getLong(13) ;
					return;
				// The count goes into a single int.
				case 3 :
					((int[]) buf[0])[0] = rslt.getInt(1) ;
					return;
				// Reads a FECab row; columns 4 to 8 may be null, and each is followed by its flag.
				case 4 :
					((DateTime[]) buf[0])[0] = rslt.getGXDate(1) ;
					((long[]) buf[1])[0] = rslt.getLong(2) ;
					((long[]) buf[2])[0] = rslt.getLong(3) ;
					((short[]) buf[3])[0] = rslt.getShort(4) ;
					((bool[]) buf[4])[0] = rslt.wasNull(4);
					((string[]) buf[5])[0] = rslt.getVarchar(5) ;
					((bool[]) buf[6])[0] = rslt.wasNull(5);
					((short[]) buf[7])[0] = rslt.getShort(6) ;
					((bool[]) buf[8])[0] = rslt.wasNull(6);
					((int[]) buf[9])[0] = rslt.getInt(7) ;
					((bool[]) buf[10])[0] = rslt.wasNull(7);
					((short[]) buf[11])[0] = rslt.getShort(8) ;
					((bool[]) buf[12])[0] = rslt.wasNull(8);
					return;
				// H00187 reads the branch id, company, DGI branch code and name.
				case 5 :
					((short[]) buf[0])[0] = rslt.getShort(1) ;
					((long[]) buf[1])[0] = rslt.getLong(2) ;
					((short[]) buf[2])[0] = rslt.getShort(3) ;
					((string[]) buf[3])[0] = rslt.getVarchar(4) ;
					return;
			}
		}
	}
}
