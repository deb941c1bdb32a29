/*
 * Handles the events of the wwcaes list page. On start it checks authorization, reads the company
 * from the context, sets the grid to 10 rows and prepares the row icons. It then stores the
 * transaction context and restores saved filters (S112, S122), and shows or hides controls by role
 * and by a company parameter. For each grid row, E14182 builds the display link, computes how many
 * numbers are still available, resolves the last used number and branch name, and sends the row
 * only when it falls on the current page. S132 saves filters and the current page in the session
 * under the program name plus "GridState", and S122 reads them back in the same order. The
 * wb_table methods write the page's outer HTML table, each ending method calling the next
 * section's writer.
 */
using GeneXus.Data;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.WebControls;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace GeneXus.Programs
{
	public partial class wwcaes : GXDataArea, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Start-up handler. When authorization fails it sets a redirect to notauthorized.aspx with
		/// the program name in the query string, but it does not return, so the rest of the set-up
		/// still runs.
		/// </summary>
		protected void E13182( )
		{
			new isauthorized(context ).execute(  AV36Pgmname, out  AV5IsAuthorized) ;
			if ( ! AV5IsAuthorized )
			{
				context.wjLoc = formatLink("notauthorized.aspx") + "?" + UrlEncode(StringUtil.RTrim(AV36Pgmname));
				context.wjLocDisableFrm = 1;
			}
			AV20EmpresaID = AV6Context.gxTpr_Empresaid;
			subGrid_Rows = 10;
			AV15Delete = context.GetImagePath( "7695fe89-52c9-4b7e-871e-0e11548f823e", "", context.GetTheme( ));
			AV37Delete_GXI = GXDbFile.PathToUrl( context.GetImagePath( "7695fe89-52c9-4b7e-871e-0e11548f823e", "", context.GetTheme( )));
			edtavDelete_Tooltiptext = "Eliminar";
			AV16Display = context.GetImagePath( "f11923b6-6acd-4a79-bfc0-0cfc6f3bced5", "", context.GetTheme( ));
			AV38Display_GXI = GXDbFile.PathToUrl( context.GetImagePath( "f11923b6-6acd-4a79-bfc0-0cfc6f3bced5", "", context.GetTheme( )));
			edtavDisplay_Tooltiptext = "Visualizar";
			Form.Caption = "Listado de CAE";
			context.httpAjaxContext.ajax_rsp_assign_prop("", false, "FORM", "Caption", Form.Caption);
			// S112 runs before S122. If either sets returnInSub, the remaining start-up steps,
			// including the role and parameter checks, are skipped.
			S112 ();
			if (returnInSub) return;
			S122 ();
			if (returnInSub) return;
			edtavCaeuas_Enabled = 0;
			edtavSucnom_Enabled = 0;
			// Role ids 1 and 2 get the insert button and the delete column; every other role gets
			// neither. E12182 and E16182 repeat this same check when their actions run.
			if ( ( AV6Context.gxTpr_Rolid == 1 ) || ( AV6Context.gxTpr_Rolid == 2 ) )
			{
				imgBtninsert_Visible = 1;
				context.httpAjaxContext.ajax_rsp_assign_prop("", false, imgBtninsert_Internalname, "Visible", StringUtil.LTrim( StringUtil.Str( (decimal)(imgBtninsert_Visible), 5, 0)));
				edtavDelete_Visible = 1;
			}
			else
			{
				imgBtninsert_Visible = 0;
				context.httpAjaxContext.ajax_rsp_assign_prop("", false, imgBtninsert_Internalname, "Visible", StringUtil.LTrim( StringUtil.Str( (decimal)(imgBtninsert_Visible), 5, 0)));
				edtavDelete_Visible = 0;
			}
			// The company parameter is read through GXt_char1. Any value other than exactly "S"
			// hides both the branch filter label and its combo.
			GXt_char1 = AV25CAESPORSUCURSAL;
			new prcgetempresaparm(context ).execute(  AV20EmpresaID,  "CAESPORSUCURSAL", out  GXt_char1) ;
			AV25CAESPORSUCURSAL = GXt_char1;
			if ( StringUtil.StrCmp(AV25CAESPORSUCURSAL, "S") != 0 )
			{
				lblFiltertextsucursal_Visible = 0;
				context.httpAjaxContext.ajax_rsp_assign_prop("", false, lblFiltertextsucursal_Internalname, "Visible", StringUtil.LTrim( StringUtil.Str( (decimal)(lblFiltertextsucursal_Visible), 5, 0)));
				((GXWebControl)(dynavCaesucursaldgicod)).Visible = 0;
				context.httpAjaxContext.ajax_rsp_assign_prop("", false, dynavCaesucursaldgicod_Internalname, "Visible", StringUtil.LTrim( StringUtil.Str( (decimal)(((GXWebControl)(dynavCaesucursaldgicod)).Visible), 5, 0)));
			}
		}

		/// <summary>
		/// Refresh handler: it only saves the grid state, so the current filters and page are in
		/// the session for the next GET load.
		/// </summary>
		protected void E11182( )
		{
			S132 ();
			if (returnInSub) return;
		}

		/// <summary>
		/// Per-row load event. It reads the A-prefixed attributes of the current record and
		/// advances GRID_nCurrentRecord on every call, which the paging test below relies on.
		/// </summary>
		private void E14182( )
		{
			// The display link passes mode DSP followed by the record's key fields, in the same
			// order E16182 uses for DLT.
			edtavDisplay_Link = formatLink("cae_alta.aspx") + "?" + UrlEncode(StringUtil.RTrim("DSP")) + "," + UrlEncode("" +A141CAERucE) + "," + UrlEncode("" +A142CAETCFE) + "," + UrlEncode(StringUtil.RTrim(A143CAESerie)) + "," + UrlEncode("" +A144CAEDNro);
			// Available count is 0 when nothing remains above the last used number or when
			// A148CAEFVD is before today. Otherwise it counts from A144CAEDNro when nothing was
			// used (A149CAEUAS is 0), else from A149CAEUAS. Example: for range 1001-2000, last
			// used 1500 gives 500, and last used 0 gives 999.
			if ( ( A145CAEHNro - A149CAEUAS > 0 ) && ( A148CAEFVD >= Gx_date ) )
			{
				if ( A149CAEUAS == 0 )
				{
					AV32Disponible = (long)(A145CAEHNro-A144CAEDNro);
				}
				else
				{
					AV32Disponible = (long)(A145CAEHNro-A149CAEUAS);
				}
			}
			else
			{
				AV32Disponible = 0;
			}
			// Global parameter CAE_DESDECFE equal to "S" takes the last used number and branch
			// name from a document lookup. Any other value falls back to the stored A149CAEUAS
			// labelled "Sin Verificar".
			GXt_char1 = AV28CAEDesdeCFE;
			new prcgetparm(context ).execute(  "CAE_DESDECFE", out  GXt_char1) ;
			AV28CAEDesdeCFE = GXt_char1;
			if ( StringUtil.StrCmp(AV28CAEDesdeCFE, "S") == 0 )
			{
				// Stays 0 unless cursor 4 returns at least one document.
				AV39GXLvl58 = 0;
				/* Using cursor H00186 */
				pr_default.execute(4, new Object[] {A1EmpresaId, A142CAETCFE, A143CAESerie, A145CAEHNro, A144CAEDNro});
				// The loop stops at status 101, and the break at its end means only the first
				// matching document is used.
				while ( (pr_default.getStatus(4) != 101) )
				{
					A4FEIDDocTipoCFE = H00186_A4FEIDDocTipoCFE[0];
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A4FEIDDocTipoCFE", StringUtil.LTrim( StringUtil.Str( (decimal)(A4FEIDDocTipoCFE), 3, 0)));
					n4FEIDDocTipoCFE = H00186_n4FEIDDocTipoCFE[0];
					A5FEIDDocSerie = H00186_A5FEIDDocSerie[0];
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A5FEIDDocSerie", A5FEIDDocSerie);
					n5FEIDDocSerie = H00186_n5FEIDDocSerie[0];
					A21FEEMICdgDGISucur = H00186_A21FEEMICdgDGISucur[0];
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A21FEEMICdgDGISucur", StringUtil.LTrim( StringUtil.Str( (decimal)(A21FEEMICdgDGISucur), 4, 0)));
					n21FEEMICdgDGISucur = H00186_n21FEEMICdgDGISucur[0];
					A6FEIDDocNro = H00186_A6FEIDDocNro[0];
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A6FEIDDocNro", StringUtil.LTrim( StringUtil.Str( (decimal)(A6FEIDDocNro), 7, 0)));
					n6FEIDDocNro = H00186_n6FEIDDocNro[0];
					A310FEFacturaEsExterna = H00186_A310FEFacturaEsExterna[0];
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A310FEFacturaEsExterna", StringUtil.Str( (decimal)(A310FEFacturaEsExterna), 1, 0));
					n310FEFacturaEsExterna = H00186_n310FEFacturaEsExterna[0];
					AV39GXLvl58 = 1;
					// The matched document's number becomes the last used number shown in the row.
					AV22CAEUAS = A6FEIDDocNro;
					AV40GXLvl65 = 0;
					/* Using cursor H00187 */
					pr_default.execute(5, new Object[] {A1EmpresaId, n21FEEMICdgDGISucur, A21FEEMICdgDGISucur});
					while ( (pr_default.getStatus(5) != 101) )
					{
						A320SucursalCodDgiSuc = H00187_A320SucursalCodDgiSuc[0];
						context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A320SucursalCodDgiSuc", StringUtil.LTrim( StringUtil.Str( (decimal)(A320SucursalCodDgiSuc), 4, 0)));
						A317SucursalNombre = H00187_A317SucursalNombre[0];
						context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A317SucursalNombre", A317SucursalNombre);
						AV40GXLvl65 = 1;
						AV23SucNom = A317SucursalNombre;
						pr_default.readNext(5);
					}
					pr_default.close(5);
					if ( AV40GXLvl65 == 0 )
					{
						AV23SucNom = "No dada de alta";
					}
					/* Exiting from a For First loop. */
					if (true) break;
				}
				// Closed after the break so the cursor is released before the next row reuses it.
				pr_default.close(4);
				// With no matching document, the row shows 0 and "sin CAES asignados".
				if ( AV39GXLvl58 == 0 )
				{
					AV22CAEUAS = 0;
					AV23SucNom = "sin CAES asignados";
				}
			}
			else
			{
				AV22CAEUAS = A149CAEUAS;
				AV23SucNom = "Sin Verificar";
			}
			// E15182 later passes this value back along with the row's keys.
			AV29Aviso = A334CAEAvisoVencido;
			if ( wbStart != -1 )
			{
				wbStart = 55;
			}
			// The row is sent on the last page, when rows are unlimited (subGrid_Rows is 0), or
			// when its index is in [first, first + records per page). Example: with first 10 and
			// 10 per page, records 10 to 19 are sent.
			if ( ( subGrid_Islastpage == 1 ) || ( subGrid_Rows == 0 ) || ( ( GRID_nCurrentRecord >= GRID_nFirstRecordOnPage ) && ( GRID_nCurrentRecord < GRID_nFirstRecordOnPage + subGrid_Recordsperpage( ) ) ) )
			{
				sendrow_552( ) ;
			}
			// Incremented whether or not the row was sent, so the index keeps counting all records
			// read.
			GRID_nCurrentRecord = (int)(GRID_nCurrentRecord+1);
		}

		/// <summary>
		/// Sends the current row's key fields and AV29Aviso to prccaesavisovencido, so the
		/// A-prefixed attributes must be positioned on that row.
		/// </summary>
		protected void E15182( )
		{
			new prccaesavisovencido(context ).execute(  A1EmpresaId,  A141CAERucE,  A142CAETCFE,  A143CAESerie,  A144CAEDNro,  AV29Aviso) ;
		}

		/// <summary>
		/// Repeats the role check from E13182. On success it navigates to cae_alta.aspx in INS mode
		/// with zero keys and an empty series; otherwise it only adds a message.
		/// </summary>
		protected void E12182( )
		{
			/* 'DoInsert' Routine */
			if ( ( AV6Context.gxTpr_Rolid == 1 ) || ( AV6Context.gxTpr_Rolid == 2 ) )
			{
				AV21CAESerieX = "";
				context.wjLoc = formatLink("cae_alta.aspx") + "?" + UrlEncode(StringUtil.RTrim("INS")) + "," + UrlEncode(StringUtil.RTrim("0")) + "," + UrlEncode(StringUtil.RTrim("0")) + "," + UrlEncode(StringUtil.RTrim(AV21CAESerieX)) + "," + UrlEncode(StringUtil.RTrim("0"));
				context.wjLocDisableFrm = 1;
			}
			else
			{
				GX_msglist.addItem("No tiene permisos para ejecutar esta acción");
			}
		}

		/// <summary>
		/// Same role check as insert. On success it opens cae_alta.aspx in DLT mode with the
		/// selected row's key fields.
		/// </summary>
		protected void E16182( )
		{
			if ( ( AV6Context.gxTpr_Rolid == 1 ) || ( AV6Context.gxTpr_Rolid == 2 ) )
			{
				context.wjLoc = formatLink("cae_alta.aspx") + "?" + UrlEncode(StringUtil.RTrim("DLT")) + "," + UrlEncode("" +A141CAERucE) + "," + UrlEncode("" +A142CAETCFE) + "," + UrlEncode(StringUtil.RTrim(A143CAESerie)) + "," + UrlEncode("" +A144CAEDNro);
				context.wjLocDisableFrm = 1;
			}
			else
			{
				GX_msglist.addItem("No tiene permisos para ejecutar esta acción");
			}
		}

		protected void E17182( )
		{
			context.DoAjaxRefresh();
		}

		/// <summary>
		/// Only GET requests restore state. Filters at positions 1 to 3 are read only when at least
		/// 3 are stored, in the order S132 writes them: CAETCFE, CAESerie, CAEDNro.
		/// </summary>
		protected void S122( )
		{
			/* 'LOADGRIDSTATE' Routine */
			if ( StringUtil.StrCmp(AV8HTTPRequest.Method, "GET") == 0 )
			{
				AV9GridState.FromXml(AV7Session.Get(AV36Pgmname+"GridState"), "");
				if ( AV9GridState.gxTpr_Filtervalues.Count >= 3 )
				{
					AV17CAETCFE = (short)(NumberUtil.Val( ((SdtGridState_FilterValue)AV9GridState.gxTpr_Filtervalues.Item(1)).gxTpr_Value, "."));
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV17CAETCFE", StringUtil.LTrim( StringUtil.Str( (decimal)(AV17CAETCFE), 3, 0)));
					AV18CAESerie = ((SdtGridState_FilterValue)AV9GridState.gxTpr_Filtervalues.Item(2)).gxTpr_Value;
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV18CAESerie", AV18CAESerie);
					AV19CAEDNro = (int)(NumberUtil.Val( ((SdtGridState_FilterValue)AV9GridState.gxTpr_Filtervalues.Item(3)).gxTpr_Value, "."));
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV19CAEDNro", StringUtil.LTrim( StringUtil.Str( (decimal)(AV19CAEDNro), 7, 0)));
				}
				// A saved page beyond the current page count is clamped to the last page; for
				// example, saved page 5 with 3 pages goes to page 3. A page count of 0 uses the
				// saved page as is.
				if ( AV9GridState.gxTpr_Currentpage > 0 )
				{
					AV11GridPageCount = (int)(subGrid_Pagecount());
					if ( ( AV11GridPageCount > 0 ) && ( AV11GridPageCount < AV9GridState.gxTpr_Currentpage ) )
					{
						subgrid_gotopage( AV11GridPageCount) ;
					}
					else
					{
						subgrid_gotopage( AV9GridState.gxTpr_Currentpage) ;
					}
				}
			}
		}

		/// <summary>
		/// Reloads the stored state first, then overwrites the current page and rebuilds the filter
		/// list before saving back.
		/// </summary>
		protected void S132( )
		{
			/* 'SAVEGRIDSTATE' Routine */
			AV9GridState.FromXml(AV7Session.Get(AV36Pgmname+"GridState"), "");
			AV9GridState.gxTpr_Currentpage = (short)(subGrid_Currentpage());
			context.httpAjaxContext.ajax_rsp_assign_sdt_attri("", false, "AV9GridState", AV9GridState);
			// The filter list is rebuilt in a fixed order, and S122 reads it by position, so the
			// two must stay aligned.
			AV9GridState.gxTpr_Filtervalues.Clear();
			AV10GridStateFilterValue = new SdtGridState_FilterValue(context);
			// Numbers are stored as fixed-width text (3 and 7 digits) and converted back with
			// NumberUtil.Val on load.
			AV10GridStateFilterValue.gxTpr_Value = StringUtil.Str( (decimal)(AV17CAETCFE), 3, 0);
			context.httpAjaxContext.ajax_rsp_assign_sdt_attri("", false, "AV10GridStateFilterValue", AV10GridStateFilterValue);
			AV9GridState.gxTpr_Filtervalues.Add(AV10GridStateFilterValue, 0);
			AV10GridStateFilterValue = new SdtGridState_FilterValue(context);
			AV10GridStateFilterValue.gxTpr_Value = AV18CAESerie;
			context.httpAjaxContext.ajax_rsp_assign_sdt_attri("", false, "AV10GridStateFilterValue", AV10GridStateFilterValue);
			AV9GridState.gxTpr_Filtervalues.Add(AV10GridStateFilterValue, 0);
			AV10GridStateFilterValue = new SdtGridState_FilterValue(context);
			AV10GridStateFilterValue.gxTpr_Value = StringUtil.Str( (decimal)(AV19CAEDNro), 7, 0);
			context.httpAjaxContext.ajax_rsp_assign_sdt_attri("", false, "AV10GridStateFilterValue", AV10GridStateFilterValue);
			AV9GridState.gxTpr_Filtervalues.Add(AV10GridStateFilterValue, 0);
			AV7Session.Set(AV36Pgmname+"GridState", AV9GridState.ToXml(false, true, "GridState", "cfe.facturacionElectronica.com.uy"));
		}

		/// <summary>
		/// Stores a transaction context in the session under "TrnContext". It names this program as
		/// caller, uses the script name plus query string as the caller URL, sets Callerondelete to
		/// true and sets the transaction to "CAES".
		/// </summary>
		protected void S112( )
		{
			/* 'LOADTRANSACTIONSTATE' Routine */
			AV12TrnContext = new SdtTransactionContext(context);
			AV12TrnContext.gxTpr_Callerobject = AV36Pgmname;
			context.httpAjaxContext.ajax_rsp_assign_sdt_attri("", false, "AV12TrnContext", AV12TrnContext);
			AV12TrnContext.gxTpr_Callerondelete = true;
			context.httpAjaxContext.ajax_rsp_assign_sdt_attri("", false, "AV12TrnContext", AV12TrnContext);
			AV12TrnContext.gxTpr_Callerurl = AV8HTTPRequest.ScriptName+"?"+AV8HTTPRequest.QueryString;
			context.httpAjaxContext.ajax_rsp_assign_sdt_attri("", false, "AV12TrnContext", AV12TrnContext);
			AV12TrnContext.gxTpr_Transactionname = "CAES";
			context.httpAjaxContext.ajax_rsp_assign_sdt_attri("", false, "AV12TrnContext", AV12TrnContext);
			AV7Session.Set("TrnContext", AV12TrnContext.ToXml(false, true, "TransactionContext", "cfe.facturacionElectronica.com.uy"));
		}

		/// <summary>
		/// Writes the outer table's title row and opens the cell for table 2. With wbgen false it
		/// writes nothing and only passes the flag along the chain.
		/// </summary>
		protected void wb_table1_2_182( bool wbgen )
		{
			if ( wbgen )
			{
				sStyleString = "";
				GxWebStd.gx_table_start( context, tblTable_Internalname, tblTable_Internalname, "", "ViewTable", 0, "", "", 0, 0, sStyleString, "", 0);
				context.WriteHtmlText( "<tbody>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td class=\"SubTitle\" >") ;
				/* Text block */
				ClassString = "";
				StyleString = "";
				GxWebStd.gx_label_ctrl( context, lblTitletext_Internalname, "Listado de CAE", "", "", lblTitletext_Jsonclick, "", StyleString, ClassString, 0, "", 1, 1, 0, "HLP_WWCAES.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				wb_table2_8_182( true) ;
			}
			else
			{
				wb_table2_8_182( false) ;
			}
		}

		/// <summary>
		/// Closes the cell holding table 2 and opens the next cell for table 3.
		/// </summary>
		protected void wb_table2_8_182e( bool wbgen )
		{
			if ( wbgen )
			{
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				wb_table3_48_182( true) ;
			}
			else
			{
				wb_table3_48_182( false) ;
			}
		}

		/// <summary>
		/// Closes table 3's cell, writes an empty row, closes the outer table and then calls the
		/// outer table's ending method.
		/// </summary>
		protected void wb_table3_48_182e( bool wbgen )
		{
			if ( wbgen )
			{
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "</tbody>") ;
				context.WriteHtmlText( "</table>") ;
				wb_table1_2_182e( true) ;
			}
			else
			{
				wb_table1_2_182e( false) ;
			}
		}
	}

}
