/*
 * Builds and pages a web grid of CAE rows for the WWCAES program, filtered by AV20EmpresaID, a CFE
 * type, a series, a starting number, a branch code and a SinAsignar checkbox. STRUP180 runs first:
 * it sets today's date, fills the branch dropdown from cursor 0, runs the start event and, on a
 * POST, reads the posted filters and the grid paging state from the request. RF182 then runs the
 * filtered query, copies each row into the A-prefixed fields and hands it to E14182, stopping at
 * the page limit. The subgrid_* helpers move GRID_nFirstRecordOnPage between pages, and
 * subGrid_Recordcount runs a separate count query with the same filters. gxnrGrid_newrow renders
 * rows for an Ajax request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Linq;
using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Utils;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Cryptography;
using GeneXus.Web.Security;
using GeneXus.WebControls;
using GeneXus.Http;
using GeneXus.Programs;
namespace GeneXus.Programs {
   public partial class wwcaes : GXDataArea, IRequiresSessionState
   {
      /// <summary>
      /// Loads the branch code/description lists and rebuilds the dropdown from them. Each code is
      /// parsed to a short and written back as trimmed text, so "0012" becomes 12 and then "12".
      /// </summary>
      protected void GXVvCAESUCURSALDGICOD_html182( )
      {
         short gxdynajaxvalue;
         GXDLVvCAESUCURSALDGICOD_data182( ) ;
         gxdynajaxindex = 1;
         // Empties the control first, so a second call does not append a second copy of every
         // entry.
         dynavCaesucursaldgicod.removeAllItems();
         // The code and description lists are read with the same 1-based index, from 1 up to
         // Count, so they must have the same length.
         while ( gxdynajaxindex <= gxdynajaxctrlcodr.Count )
         {
            gxdynajaxvalue = (short)(NumberUtil.Val( gxdynajaxctrlcodr.Item(gxdynajaxindex), "."));
            dynavCaesucursaldgicod.addItem(StringUtil.Trim( StringUtil.Str( (decimal)(gxdynajaxvalue), 4, 0)), gxdynajaxctrldescr.Item(gxdynajaxindex), 0);
            gxdynajaxindex = (int)(gxdynajaxindex+1);
         }
         // Only when the list has entries, AV24CAESucursalDgiCod is re-read through getValidValue
         // for its current text and the result is sent to the client.
         if ( dynavCaesucursaldgicod.ItemCount > 0 )
         {
            AV24CAESucursalDgiCod = (short)(NumberUtil.Val( dynavCaesucursaldgicod.getValidValue(StringUtil.Trim( StringUtil.Str( (decimal)(AV24CAESucursalDgiCod), 4, 0))), "."));
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV24CAESucursalDgiCod", StringUtil.LTrimStr( (decimal)(AV24CAESucursalDgiCod), 4, 0));
         }
      }

      /// <summary>
      /// Fills two parallel lists, codes and descriptions, that the dropdown builder reads by
      /// index. A fixed first entry, code "0" with "(Ninguno)", comes before the branch rows.
      /// </summary>
      protected void GXDLVvCAESUCURSALDGICOD_data182( )
      {
         gxdynajaxctrlcodr.Clear();
         gxdynajaxctrldescr.Clear();
         gxdynajaxctrlcodr.Add(StringUtil.Str( (decimal)(0), 1, 0));
         gxdynajaxctrldescr.Add("(Ninguno)");
         pr_default.execute(0);
         // Status 101 marks the end of the cursor's rows. Until then, each row adds its four-digit
         // branch code, left-trimmed, and its right-trimmed name.
         while ( (pr_default.getStatus(0) != 101) )
         {
            gxdynajaxctrlcodr.Add(StringUtil.LTrim( StringUtil.NToC( (decimal)(H00182_A320SucursalCodDgiSuc[0]), 4, 0, ".", "")));
            gxdynajaxctrldescr.Add(StringUtil.RTrim( H00182_A317SucursalNombre[0]));
            pr_default.readNext(0);
         }
         // Closes cursor 0 so it can be executed again on the next fill.
         pr_default.close(0);
      }

      /// <summary>
      /// Renders grid rows for an Ajax request, starting at the given row index and running while
      /// the index is at most nRC_Grid. After the loop it writes the grid container's JavaScript
      /// source to the response.
      /// </summary>
      protected void gxnrGrid_newrow( short nRC_Grid ,
                                      short nGXsfl_55_idx ,
                                      string sGXsfl_55_idx ,
                                      string AV16Display ,
                                      string AV15Delete )
      {
         GxWebStd.set_html_headers( context, 0, "", "");
         // Every control name carries the row's four-character index as a suffix, so row "0003"
         // uses names such as "CAESERIE_0003".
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
         while ( nGXsfl_55_idx <= nRC_Grid )
         {
            sendrow_552( ) ;
            // On the last page, the index wraps back to 1 once it would pass the records per page.
            // For example, with 10 rows per page, index 10 becomes 1 instead of 11.
            nGXsfl_55_idx = (short)(((subGrid_Islastpage==1)&&(nGXsfl_55_idx+1>subGrid_Recordsperpage( ))) ? 1 : nGXsfl_55_idx+1);
            // Pads the index to four digits, so 7 becomes "0007".
            sGXsfl_55_idx = StringUtil.PadL( StringUtil.LTrimStr( (decimal)(nGXsfl_55_idx), 4, 0), 4, "0");
            // The names are rebuilt with the new suffix so that the next sendrow_552 call writes
            // the controls of the next row.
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
         context.GX_webresponse.AddString(GridContainer.ToJavascriptSource());
      }

      /// <summary>
      /// Redraws the grid through RF182.
      /// </summary>
      protected void Refresh( )
      {
         RF182( ) ;
      }

      /// <summary>
      /// Loads the current page of CAE rows and renders the grid. If the stored offset lies beyond
      /// the filtered rows, it loads the page again from the first page.
      /// </summary>
      protected void RF182( )
      {
         GridContainer.AddObjectProperty("GridName", "Grid");
         GridContainer.AddObjectProperty("CmpContext", "");
         GridContainer.AddObjectProperty("InMasterPage", "false");
         // PageSize is -1 when subGrid_Rows is 0, which is the value subGrid_Recordsperpage uses
         // for no row limit.
         GridContainer.PageSize = subGrid_Recordsperpage( );
         wbStart = 55;
         // Loading always starts at row index 1, "0001".
         nGXsfl_55_idx = 1;
         sGXsfl_55_idx = StringUtil.PadL( StringUtil.LTrimStr( (decimal)(nGXsfl_55_idx), 4, 0), 4, "0");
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
         // E11182 runs before any row is read. The query only runs if it left no redirect location
         // in wjLoc and nUserReturn is not 1.
         E11182 ();
         if ( String.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) && ( context.nUserReturn != 1 ) )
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
            // Passes the filter variables and the row fields, with their type codes, to cursor 1
            // before it is executed.
            pr_default.dynParam(1, new Object[]{ new Object[]{
                                                 AV19CAEDNro ,
                                                 AV18CAESerie ,
                                                 AV24CAESucursalDgiCod ,
                                                 AV17CAETCFE ,
                                                 AV31SinAsignar ,
                                                 A145CAEHNro ,
                                                 A144CAEDNro ,
                                                 A143CAESerie ,
                                                 A515CAESucursalDgiCod ,
                                                 A142CAETCFE ,
                                                 A148CAEFVD ,
                                                 Gx_date ,
                                                 A149CAEUAS ,
                                                 AV20EmpresaID ,
                                                 A1EmpresaId } ,
                                                 new int[]{
                                                 3, 7, 2, 2, 10, 3, 3, 7, 2, 10, 2, 8, 8, 3, 4, 4
                                                 }
            });
            // The parameters are the company, the starting number twice, then the series, branch
            // code, CFE type and today's date.
            pr_default.execute(1, new Object[] {AV20EmpresaID, AV19CAEDNro, AV19CAEDNro, AV18CAESerie, AV24CAESucursalDgiCod, AV17CAETCFE, Gx_date});
            nGXsfl_55_idx = 1;
            GRID_nEOF = 0;
            // Reads until the cursor ends, or without limit when subGrid_Rows is 0. Otherwise it
            // stops once GRID_nCurrentRecord reaches the first record on the page plus the page
            // size, for example 20 + 10 = 30.
            while ( ( (pr_default.getStatus(1) != 101) ) && ( ( ( subGrid_Rows == 0 ) || ( GRID_nCurrentRecord < GRID_nFirstRecordOnPage + subGrid_Recordsperpage( ) ) ) ) )
            {
               // Each read places the current row in element 0 of the H00183 buffers, which are
               // copied into the fields that E14182 and the row renderer use.
               A144CAEDNro = H00183_A144CAEDNro[0];
               A145CAEHNro = H00183_A145CAEHNro[0];
               A143CAESerie = H00183_A143CAESerie[0];
               A142CAETCFE = H00183_A142CAETCFE[0];
               A1EmpresaId = H00183_A1EmpresaId[0];
               A515CAESucursalDgiCod = H00183_A515CAESucursalDgiCod[0];
               // The branch code and the CAEUAS value are also pushed to the client with each row.
               context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A515CAESucursalDgiCod", StringUtil.LTrimStr( (decimal)(A515CAESucursalDgiCod), 4, 0));
               n515CAESucursalDgiCod = H00183_n515CAESucursalDgiCod[0];
               A149CAEUAS = H00183_A149CAEUAS[0];
               context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A149CAEUAS", StringUtil.LTrimStr( (decimal)(A149CAEUAS), 7, 0));
               A334CAEAvisoVencido = H00183_A334CAEAvisoVencido[0];
               A150CAEEstado = H00183_A150CAEEstado[0];
               A148CAEFVD = H00183_A148CAEFVD[0];
               A147CAEFA = H00183_A147CAEFA[0];
               A146CAENA = H00183_A146CAENA[0];
               A141CAERucE = H00183_A141CAERucE[0];
               // E14182 processes each row while its fields hold that row's values.
               E14182 ();
               pr_default.readNext(1);
            }
            // GRID_nEOF is 1 only when the cursor ran out of rows, not when the page limit stopped
            // the loop. subgrid_nextpage uses it to refuse a further page.
            GRID_nEOF = (short)(((pr_default.getStatus(1) == 101) ? 1 : 0));
            pr_default.close(1);
            // If rows were counted but the row index is still 1, the offset points past the data,
            // for example offset 40 when the filters now match 15 rows. Paging is reset to the
            // first page and the query runs again once.
            if ( ( GRID_nCurrentRecord > 0 ) && ( GRID_nGridOutOfScope == 0 ) && ( nGXsfl_55_idx == 1 ) )
            {
               GRID_nCurrentRecord = 0;
               // Setting GRID_nGridOutOfScope to 1 records that this reload has been done.
               GRID_nGridOutOfScope = 1;
               subgrid_firstpage( ) ;
               pr_default.dynParam(2, new Object[]{ new Object[]{
                                                    AV19CAEDNro ,
                                                    AV18CAESerie ,
                                                    AV24CAESucursalDgiCod ,
                                                    AV17CAETCFE ,
                                                    AV31SinAsignar ,
                                                    A145CAEHNro ,
                                                    A144CAEDNro ,
                                                    A143CAESerie ,
                                                    A515CAESucursalDgiCod ,
                                                    A142CAETCFE ,
                                                    A148CAEFVD ,
                                                    Gx_date ,
                                                    A149CAEUAS ,
                                                    AV20EmpresaID ,
                                                    A1EmpresaId } ,
                                                    new int[]{
                                                    3, 7, 2, 2, 10, 3, 3, 7, 2, 10, 2, 8, 8, 3, 4, 4
                                                    }
               });
               // Cursor 2 receives the same seven parameters as cursor 1, so the reload returns
               // the same filtered set from offset 0.
               pr_default.execute(2, new Object[] {AV20EmpresaID, AV19CAEDNro, AV19CAEDNro, AV18CAESerie, AV24CAESucursalDgiCod, AV17CAETCFE, Gx_date});
               nGXsfl_55_idx = 1;
               GRID_nEOF = 0;
               while ( ( (pr_default.getStatus(2) != 101) ) && ( ( ( subGrid_Rows == 0 ) || ( GRID_nCurrentRecord < GRID_nFirstRecordOnPage + subGrid_Recordsperpage( ) ) ) ) )
               {
                  A144CAEDNro = H00184_A144CAEDNro[0];
                  A145CAEHNro = H00184_A145CAEHNro[0];
                  A143CAESerie = H00184_A143CAESerie[0];
                  A142CAETCFE = H00184_A142CAETCFE[0];
                  A1EmpresaId = H00184_A1EmpresaId[0];
                  A515CAESucursalDgiCod = H00184_A515CAESucursalDgiCod[0];
                  context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A515CAESucursalDgiCod", StringUtil.LTrimStr( (decimal)(A515CAESucursalDgiCod), 4, 0));
                  n515CAESucursalDgiCod = H00184_n515CAESucursalDgiCod[0];
                  A149CAEUAS = H00184_A149CAEUAS[0];
                  context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A149CAEUAS", StringUtil.LTrimStr( (decimal)(A149CAEUAS), 7, 0));
                  A334CAEAvisoVencido = H00184_A334CAEAvisoVencido[0];
                  A150CAEEstado = H00184_A150CAEEstado[0];
                  A148CAEFVD = H00184_A148CAEFVD[0];
                  A147CAEFA = H00184_A147CAEFA[0];
                  A146CAENA = H00184_A146CAENA[0];
                  A141CAERucE = H00184_A141CAERucE[0];
                  E14182 ();
                  pr_default.readNext(2);
               }
               // GRID_nEOF is recomputed from the reload so that it reflects the rows actually
               // shown.
               GRID_nEOF = (short)(((pr_default.getStatus(2) == 101) ? 1 : 0));
               pr_default.close(2);
            }
            // The grid markup is written by WB180 only when the query branch ran.
            wbEnd = 55;
            WB180( ) ;
         }
      }

      /// <summary>
      /// Rounds the record count up to whole pages. With 10 per page, 25 records give 25 % 10 = 5,
      /// so Int(2.5) + 1 = 3 pages, while 20 records give exactly 2.
      /// </summary>
      protected int subGrid_Pagecount( )
      {
         GRID_nRecordCount = subGrid_Recordcount( );
         if ( ((int)((GRID_nRecordCount) % (subGrid_Recordsperpage( )))) == 0 )
         {
            return (int)(NumberUtil.Int( (long)(GRID_nRecordCount/ (decimal)(subGrid_Recordsperpage( ))))) ;
         }
         return (int)(NumberUtil.Int( (long)(GRID_nRecordCount/ (decimal)(subGrid_Recordsperpage( ))))+1) ;
      }

      /// <summary>
      /// Counts the rows that match the current filters with cursor 3, which takes the same
      /// parameters as the page query, and reads the single count value.
      /// </summary>
      protected int subGrid_Recordcount( )
      {
         pr_default.dynParam(3, new Object[]{ new Object[]{
                                              AV19CAEDNro ,
                                              AV18CAESerie ,
                                              AV24CAESucursalDgiCod ,
                                              AV17CAETCFE ,
                                              AV31SinAsignar ,
                                              A145CAEHNro ,
                                              A144CAEDNro ,
                                              A143CAESerie ,
                                              A515CAESucursalDgiCod ,
                                              A142CAETCFE ,
                                              A148CAEFVD ,
                                              Gx_date ,
                                              A149CAEUAS ,
                                              AV20EmpresaID ,
                                              A1EmpresaId } ,
                                              new int[]{
                                              3, 7, 2, 2, 10, 3, 3, 7, 2, 10, 2, 8, 8, 3, 4, 4
                                              }
         });
         pr_default.execute(3, new Object[] {AV20EmpresaID, AV19CAEDNro, AV19CAEDNro, AV18CAESerie, AV24CAESucursalDgiCod, AV17CAETCFE, Gx_date});
         GRID_nRecordCount = H00185_AGRID_nRecordCount[0];
         pr_default.close(3);
         return (int)(GRID_nRecordCount) ;
      }

      /// <summary>
      /// Returns the grid's row count per page, or -1 when subGrid_Rows is 0 or less.
      /// </summary>
      protected int subGrid_Recordsperpage( )
      {
         if ( subGrid_Rows > 0 )
         {
            return subGrid_Rows*1 ;
         }
         else
         {
            return (int)(-1) ;
         }
      }

      /// <summary>
      /// Derives the one-based page number from the offset. For example, offset 20 with 10 per page
      /// gives Int(2) + 1 = 3.
      /// </summary>
      protected int subGrid_Currentpage( )
      {
         return (int)(NumberUtil.Int( (long)(GRID_nFirstRecordOnPage/ (decimal)(subGrid_Recordsperpage( ))))+1) ;
      }

      /// <summary>
      /// Moves to the first page by setting the offset to 0. It always returns 0.
      /// </summary>
      protected short subgrid_firstpage( )
      {
         GRID_nFirstRecordOnPage = 0;
         return 0 ;
      }

      /// <summary>
      /// Counts the records again and moves forward one page only if there are at least a page's
      /// worth and the last load did not reach the end. With 10 per page, 35 records, offset 20 and
      /// GRID_nEOF 0, the offset becomes 30. Otherwise it returns 2 and leaves the offset as it
      /// was.
      /// </summary>
      protected short subgrid_nextpage( )
      {
         GRID_nRecordCount = subGrid_Recordcount( );
         if ( ( GRID_nRecordCount >= subGrid_Recordsperpage( ) ) && ( GRID_nEOF == 0 ) )
         {
            GRID_nFirstRecordOnPage = (int)(GRID_nFirstRecordOnPage+subGrid_Recordsperpage( ));
         }
         else
         {
            return 2 ;
         }
         return 0 ;
      }

      /// <summary>
      /// Moves back a page only when a full page lies before the offset, for example 30 becomes 20.
      /// An offset of 5 returns 2 and is left as it is.
      /// </summary>
      protected short subgrid_previouspage( )
      {
         if ( GRID_nFirstRecordOnPage >= subGrid_Recordsperpage( ) )
         {
            GRID_nFirstRecordOnPage = (int)(GRID_nFirstRecordOnPage-subGrid_Recordsperpage( ));
         }
         else
         {
            return 2 ;
         }
         return 0 ;
      }

      /// <summary>
      /// Places the offset at the start of the last, possibly partial, page. With 10 per page, 35
      /// records give 35 - 5 = 30, 40 records give 40 - 10 = 30, and 8 records give 0.
      /// </summary>
      protected short subgrid_lastpage( )
      {
         GRID_nRecordCount = subGrid_Recordcount( );
         if ( GRID_nRecordCount > subGrid_Recordsperpage( ) )
         {
            if ( ((int)((GRID_nRecordCount) % (subGrid_Recordsperpage( )))) == 0 )
            {
               GRID_nFirstRecordOnPage = (int)(GRID_nRecordCount-subGrid_Recordsperpage( ));
            }
            else
            {
               GRID_nFirstRecordOnPage = (int)(GRID_nRecordCount-((int)((GRID_nRecordCount) % (subGrid_Recordsperpage( )))));
            }
         }
         else
         {
            GRID_nFirstRecordOnPage = 0;
         }
         return 0 ;
      }

      /// <summary>
      /// Converts a one-based page number to an offset: page 3 with 10 per page gives 20. Page 0 or
      /// a negative number gives 0.
      /// </summary>
      protected int subgrid_gotopage( int nPageNo )
      {
         if ( nPageNo > 0 )
         {
            GRID_nFirstRecordOnPage = (int)(subGrid_Recordsperpage( )*(nPageNo-1));
         }
         else
         {
            GRID_nFirstRecordOnPage = 0;
         }
         return (int)(0) ;
      }

      /// <summary>
      /// Sets up each request and, on a POST, reads the filters and the grid state back from the
      /// form. A changed filter restarts paging at offset 0.
      /// </summary>
      protected void STRUP180( )
      {
         AV36Pgmname = "WWCAES";
         Gx_date = DateTimeUtil.Today( context);
         context.Gx_err = 0;
         edtavDisponible_Enabled = 0;
         edtavSucnom_Enabled = 0;
         // The branch dropdown is filled before the start event, so the list exists when a posted
         // branch value is assigned to it below.
         GXVvCAESUCURSALDGICOD_html182( ) ;
         /* Execute Start event if defined. */
         context.wbGlbDoneStart = 0;
         E13182 ();
         // wbGlbDoneStart is 0 only while E13182 runs and is set to 1 after it returns.
         context.wbGlbDoneStart = 1;
         if ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 )
         {
            cmbavCaetcfe.Name = cmbavCaetcfe_Internalname;
            cmbavCaetcfe.CurrentValue = cgiGet( cmbavCaetcfe_Internalname);
            AV17CAETCFE = (short)(NumberUtil.Val( cgiGet( cmbavCaetcfe_Internalname), "."));
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV17CAETCFE", StringUtil.LTrimStr( (decimal)(AV17CAETCFE), 3, 0));
            AV18CAESerie = cgiGet( edtavCaeserie_Internalname);
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV18CAESerie", AV18CAESerie);
            // The posted starting number must lie between 0 and 9999999. A value such as 12345678
            // adds the GXM_badnum message, moves focus to the field, sets wbErr and resets
            // AV19CAEDNro to 0.
            if ( ( ( context.localUtil.CToN( cgiGet( edtavCaednro_Internalname), ",", ".") < Convert.ToDecimal( 0 )) ) || ( ( context.localUtil.CToN( cgiGet( edtavCaednro_Internalname), ",", ".") > Convert.ToDecimal( 9999999 )) ) )
            {
               GX_msglist.addItem(context.GetMessage( "GXM_badnum", ""), 1, "vCAEDNRO");
               GX_FocusControl = edtavCaednro_Internalname;
               context.httpAjaxContext.ajax_rsp_assign_attri("", false, "GX_FocusControl", GX_FocusControl);
               wbErr = true;
               AV19CAEDNro = 0;
               context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV19CAEDNro", StringUtil.LTrimStr( (decimal)(AV19CAEDNro), 7, 0));
            }
            else
            {
               AV19CAEDNro = (int)(context.localUtil.CToN( cgiGet( edtavCaednro_Internalname), ",", "."));
               context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV19CAEDNro", StringUtil.LTrimStr( (decimal)(AV19CAEDNro), 7, 0));
            }
            dynavCaesucursaldgicod.Name = dynavCaesucursaldgicod_Internalname;
            dynavCaesucursaldgicod.CurrentValue = cgiGet( dynavCaesucursaldgicod_Internalname);
            AV24CAESucursalDgiCod = (short)(NumberUtil.Val( cgiGet( dynavCaesucursaldgicod_Internalname), "."));
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV24CAESucursalDgiCod", StringUtil.LTrimStr( (decimal)(AV24CAESucursalDgiCod), 4, 0));
            // The SinAsignar checkbox arrives as text and is turned into a boolean.
            AV31SinAsignar = StringUtil.StrToBool( cgiGet( chkavSinasignar_Internalname));
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV31SinAsignar", StringUtil.BoolToStr( AV31SinAsignar));
            // Hidden form fields carry the grid state between requests: the row count, the
            // first-record offset, the end-of-data flag and the rows per page.
            nRC_Grid = (short)(context.localUtil.CToN( cgiGet( "nRC_Grid"), ",", "."));
            GRID_nFirstRecordOnPage = (int)(context.localUtil.CToN( cgiGet( "GRID_nFirstRecordOnPage"), ",", "."));
            GRID_nEOF = (short)(context.localUtil.CToN( cgiGet( "GRID_nEOF"), ",", "."));
            subGrid_Rows = (short)(context.localUtil.CToN( cgiGet( "GRID_Rows"), ",", "."));
            // GXKey is decrypted from the GX_SESSION_ID cookie with the server key.
            GXKey = GeneXus.Encryption.Crypto.Decrypt64( context.GetCookie( "GX_SESSION_ID"), GeneXus.Encryption.Crypto.GetServerKey( ));
            // Each GXH_ hidden field keeps the value a filter had when the page was drawn. Any
            // difference sends paging back to offset 0, so changing the series from "A" to "B"
            // starts at the first page.
            if ( context.localUtil.CToN( cgiGet( "GXH_vCAETCFE"), ",", ".") != Convert.ToDecimal( AV17CAETCFE ))
            {
               GRID_nFirstRecordOnPage = 0;
            }
            if ( StringUtil.StrCmp(cgiGet( "GXH_vCAESERIE"), AV18CAESerie) != 0 )
            {
               GRID_nFirstRecordOnPage = 0;
            }
            if ( context.localUtil.CToN( cgiGet( "GXH_vCAEDNRO"), ",", ".") != Convert.ToDecimal( AV19CAEDNro ))
            {
               GRID_nFirstRecordOnPage = 0;
            }
            if ( context.localUtil.CToN( cgiGet( "GXH_vCAESUCURSALDGICOD"), ",", ".") != Convert.ToDecimal( AV24CAESucursalDgiCod ))
            {
               GRID_nFirstRecordOnPage = 0;
            }
            if ( StringUtil.StrToBool( cgiGet( "GXH_vSINASIGNAR")) != AV31SinAsignar )
            {
               GRID_nFirstRecordOnPage = 0;
            }
         }
         else
         {
            // Requests other than POST run dynload_actions instead of reading the form.
            dynload_actions( ) ;
         }
      }

      /// <summary>
      /// Runs the start event E13182 and returns early when it leaves returnInSub set.
      /// </summary>
      protected void GXStart( )
      {
         E13182 ();
         if ( returnInSub )
         {
            returnInSub = true;
            return;
         }
      }

   }
}
