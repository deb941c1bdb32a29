/*
 * Prepares the server-side state of the "Work With CAES" grid page: its control names, default
 * display flags, empty field values, and the data store that feeds the grid and filters.
 * init_default_properties maps each control field to its internal name. initialize_properties
 * applies those names, then sets visibility, enabled flags, tooltips and form caption. initialize
 * creates the form, buffers and session objects and wires six result-buffer sets into pr_default.
 * cleanup flushes output and releases resources at the end. initialize_properties and
 * init_default_properties write to Form, so they need the Form object that initialize creates.
 */
using System;
using System.Web;
using GeneXus.Http;
using GeneXus.Http.Server;
using GeneXus.Http.Client;
using GeneXus.Utils;
using GeneXus.WebControls;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Server.Services;
using GeneXus.WebServices;
using System.CodeDom.Compiler;
using GeneXus.Programs;
using GeneXus.XML;
using GeneXus.Data.NTier;
using GeneXus.Metadata;
using GeneXus.Cryptography;
using System.Web.SessionState;
using System.Web.Security;
namespace GeneXus.Programs
{
	public partial class wwcaes : GXDataArea, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Every control field gets the fixed uppercase name used to find it in the page and in
		/// posted data. Filter inputs get names that start with "v", such as "vCAETCFE", while
		/// their caption labels start with "FILTERTEXT". Renaming one breaks any client code or
		/// posted value keyed to the old name.
		/// </summary>
		protected void init_default_properties( )
		{
			lblTitletext_Internalname = "TITLETEXT";
			lblFiltertextcaetcfe_Internalname = "FILTERTEXTCAETCFE";
			cmbavCaetcfe_Internalname = "vCAETCFE";
			lblFiltertextcaeserie_Internalname = "FILTERTEXTCAESERIE";
			edtavCaeserie_Internalname = "vCAESERIE";
			lblFiltertextcaednro_Internalname = "FILTERTEXTCAEDNRO";
			edtavCaednro_Internalname = "vCAEDNRO";
			imgImage1_Internalname = "IMAGE1";
			lblFiltertextsucursal_Internalname = "FILTERTEXTSUCURSAL";
			dynavCaesucursaldgicod_Internalname = "vCAESUCURSALDGICOD";
			lblFiltertextsucursal2_Internalname = "FILTERTEXTSUCURSAL2";
			chkavSinasignar_Internalname = "vSINASIGNAR";
			lblTableseparator_Internalname = "TABLESEPARATOR";
			tblTablesearch_Internalname = "TABLESEARCH";
			imgBtninsert_Internalname = "BTNINSERT";
			tblTablegridcontainer_Internalname = "TABLEGRIDCONTAINER";
			tblTable_Internalname = "TABLE";
			// Form must already exist here, because this line sets a property on it.
			Form.Internalname = "FORM";
			subGrid_Internalname = "GRID";
		}

		/// <summary>
		/// Control names are assigned first, so each later setting applies to a control that
		/// already has its name. The Jsonclick fields all start empty.
		/// </summary>
		public override void initialize_properties( )
		{
			init_default_properties( ) ;
			chkavAviso.Visible = -1;
			chkavAviso.Enabled = 1;
			edtCAEAvisoVencido_Jsonclick = "";
			edtCAEEstado_Jsonclick = "";
			edtavSucnom_Jsonclick = "";
			// The branch-name column starts with Visible set to 0, unlike the neighbouring
			// columns, which are set to -1.
			edtavSucnom_Visible = 0;
			edtavCaeuas_Jsonclick = "";
			edtavCaeuas_Visible = -1;
			edtavDisponible_Jsonclick = "";
			edtavDisponible_Visible = -1;
			edtCAEFVD_Jsonclick = "";
			edtCAEFA_Jsonclick = "";
			edtCAENA_Jsonclick = "";
			edtCAEHNro_Jsonclick = "";
			edtCAEDNro_Jsonclick = "";
			edtCAESerie_Jsonclick = "";
			cmbCAETCFE_Jsonclick = "";
			edtCAERucE_Jsonclick = "";
			edtEmpresaId_Jsonclick = "";
			edtavDelete_Jsonclick = "";
			edtavDelete_Enabled = 1;
			dynavCaesucursaldgicod_Jsonclick = "";
			lblFiltertextsucursal_Visible = 1;
			edtavCaednro_Jsonclick = "";
			edtavCaeserie_Jsonclick = "";
			cmbavCaetcfe_Jsonclick = "";
			subGrid_Allowcollapsing = 0;
			subGrid_Allowselection = 0;
			// These enabled flags of 1 are overwritten with 0 at the end of initialize for the
			// Disponible and Sucnom columns. Whichever of the two methods runs last decides the
			// final state.
			edtavSucnom_Enabled = 1;
			edtavCaeuas_Enabled = 1;
			edtavDisponible_Enabled = 1;
			edtavDisplay_Tooltiptext = "Visualizar";
			edtavDisplay_Link = "";
			edtavDelete_Tooltiptext = "Eliminar";
			edtavDelete_Visible = -1;
			subGrid_Class = "Grid_WorkWith";
			subGrid_Backcolorstyle = 3;
			imgBtninsert_Visible = 1;
			dynavCaesucursaldgicod.Visible = 1;
			chkavSinasignar.Caption = "";
			subGrid_Rows = 0;
			Form.Headerrawhtml = "";
			Form.Background = "";
			// 16777215 is 0xFFFFFF, which is white when read as an RGB integer.
			Form.Backcolor = 16777215;
			Form.Caption = "Work With CAES";
		}

		/// <summary>
		/// Output is flushed before cursors and connections are closed, so buffered page content is
		/// sent first. Connections are closed only when this page is the main program. When another
		/// object calls this page, that caller keeps its connections open.
		/// </summary>
		public void cleanup( )
		{
			flushBuffer();
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Every string field starts as "" and every date field starts as DateTime.MinValue, so
		/// later code never reads a null.
		/// </summary>
		public override void initialize( )
		{
			gxfirstwebparm = "";
			gxfirstwebparm_bkp = "";
			AV16Display = "";
			AV15Delete = "";
			sDynURL = "";
			FormProcess = "";
			AV18CAESerie = "";
			AV36Pgmname = "";
			A317SucursalNombre = "";
			A5FEIDDocSerie = "";
			Gx_date = DateTime.MinValue;
			GX_FocusControl = "";
			Form = new GXWebForm();
			sPrefix = "";
			sEvt = "";
			EvtGridId = "";
			EvtRowId = "";
			sEvtType = "";
			edtavDelete_Internalname = "";
			edtavDisplay_Internalname = "";
			edtEmpresaId_Internalname = "";
			edtCAERucE_Internalname = "";
			cmbCAETCFE_Internalname = "";
			edtCAESerie_Internalname = "";
			edtCAEDNro_Internalname = "";
			edtCAEHNro_Internalname = "";
			edtCAENA_Internalname = "";
			edtCAEFA_Internalname = "";
			edtCAEFVD_Internalname = "";
			edtavDisponible_Internalname = "";
			edtavCaeuas_Internalname = "";
			edtavSucnom_Internalname = "";
			edtCAEEstado_Internalname = "";
			edtCAEAvisoVencido_Internalname = "";
			chkavAviso_Internalname = "";
			A143CAESerie = "";
			A147CAEFA = DateTime.MinValue;
			A148CAEFVD = DateTime.MinValue;
			AV23SucNom = "";
			A150CAEEstado = "";
			GXKey = "";
			GXCCtl = "";
			gxdynajaxctrlcodr = new GxStringCollection();
			gxdynajaxctrldescr = new GxStringCollection();
			gxwrpcisep = "";
			scmdbuf = "";
			// Each H0018x array holds one row of output for one query. The n-prefixed bool arrays
			// sit beside the column arrays that carry the same number, for example n515 with A515.
			H00182_A1EmpresaId = new long[1] ;
			H00182_A51SucursalId = new short[1] ;
			H00182_A320SucursalCodDgiSuc = new short[1] ;
			H00182_A317SucursalNombre = new string[] {""} ;
			GridContainer = new GXWebGrid( context);
			H00183_A144CAEDNro = new int[1] ;
			H00183_A145CAEHNro = new int[1] ;
			H00183_A143CAESerie = new string[] {""} ;
			H00183_A142CAETCFE = new short[1] ;
			H00183_A1EmpresaId = new long[1] ;
			H00183_A515CAESucursalDgiCod = new short[1] ;
			H00183_n515CAESucursalDgiCod = new bool[] {false} ;
			H00183_A149CAEUAS = new int[1] ;
			H00183_A334CAEAvisoVencido = new short[1] ;
			H00183_A150CAEEstado = new string[] {""} ;
			H00183_A148CAEFVD = new DateTime[] {DateTime.MinValue} ;
			H00183_A147CAEFA = new DateTime[] {DateTime.MinValue} ;
			H00183_A146CAENA = new long[1] ;
			H00183_A141CAERucE = new long[1] ;
			// H00184 declares the same columns, in the same order, as H00183.
			H00184_A144CAEDNro = new int[1] ;
			H00184_A145CAEHNro = new int[1] ;
			H00184_A143CAESerie = new string[] {""} ;
			H00184_A142CAETCFE = new short[1] ;
			H00184_A1EmpresaId = new long[1] ;
			H00184_A515CAESucursalDgiCod = new short[1] ;
			H00184_n515CAESucursalDgiCod = new bool[] {false} ;
			H00184_A149CAEUAS = new int[1] ;
			H00184_A334CAEAvisoVencido = new short[1] ;
			H00184_A150CAEEstado = new string[] {""} ;
			H00184_A148CAEFVD = new DateTime[] {DateTime.MinValue} ;
			H00184_A147CAEFA = new DateTime[] {DateTime.MinValue} ;
			H00184_A146CAENA = new long[1] ;
			H00184_A141CAERucE = new long[1] ;
			H00185_AGRID_nRecordCount = new int[1] ;
			// The loaded context is stored once here, so it is available to the later event code
			// without being loaded again.
			AV6Context = new loadcontext( context).executeUdp( );
			AV37Delete_GXI = "";
			AV38Display_GXI = "";
			AV25CAESPORSUCURSAL = "";
			AV28CAEDesdeCFE = "";
			GXt_char1 = "";
			H00186_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			H00186_A3FECabId = new long[1] ;
			H00186_A1EmpresaId = new long[1] ;
			H00186_A4FEIDDocTipoCFE = new short[1] ;
			H00186_n4FEIDDocTipoCFE = new bool[] {false} ;
			H00186_A5FEIDDocSerie = new string[] {""} ;
			H00186_n5FEIDDocSerie = new bool[] {false} ;
			H00186_A21FEEMICdgDGISucur = new short[1] ;
			H00186_n21FEEMICdgDGISucur = new bool[] {false} ;
			H00186_A6FEIDDocNro = new int[1] ;
			H00186_n6FEIDDocNro = new bool[] {false} ;
			H00186_A310FEFacturaEsExterna = new short[1] ;
			H00186_n310FEFacturaEsExterna = new bool[] {false} ;
			H00187_A51SucursalId = new short[1] ;
			H00187_A1EmpresaId = new long[1] ;
			H00187_A320SucursalCodDgiSuc = new short[1] ;
			H00187_A317SucursalNombre = new string[] {""} ;
			AV21CAESerieX = "";
			// The request, session, grid-state and transaction-context objects are created here
			// and bound to the current context.
			AV8HTTPRequest = new GxHttpRequest( context);
			AV9GridState = new SdtGridState(context);
			AV7Session = context.GetSession();
			AV10GridStateFilterValue = new SdtGridState_FilterValue(context);
			AV12TrnContext = new SdtTransactionContext(context);
			sStyleString = "";
			ClassString = "";
			StyleString = "";
			lblTitletext_Jsonclick = "";
			TempTags = "";
			imgBtninsert_Jsonclick = "";
			subGrid_Linesclass = "";
			GridColumn = new GXWebColumn();
			lblFiltertextcaetcfe_Jsonclick = "";
			lblFiltertextcaeserie_Jsonclick = "";
			lblFiltertextcaednro_Jsonclick = "";
			imgImage1_Jsonclick = "";
			lblFiltertextsucursal_Jsonclick = "";
			lblFiltertextsucursal2_Jsonclick = "";
			lblTableseparator_Jsonclick = "";
			BackMsgLst = new msglist();
			LclMsgLst = new msglist();
			GridRow = new GXWebRow();
			ROClassString = "";
			// The buffer sets are matched to the cursors of wwcaes__default by their position in
			// this list. Inserting or reordering one set would feed query results into the wrong
			// arrays.
			pr_default = new DataStoreProvider(context, new wwcaes__default(),
				new Object[][] {
					new Object[] {
					H00182_A1EmpresaId, H00182_A51SucursalId, H00182_A320SucursalCodDgiSuc, H00182_A317SucursalNombre
					}
					, new Object[] {
					H00183_A144CAEDNro, H00183_A145CAEHNro, H00183_A143CAESerie, H00183_A142CAETCFE, H00183_A1EmpresaId, H00183_A515CAESucursalDgiCod, H00183_n515CAESucursalDgiCod, H00183_A149CAEUAS, H00183_A334CAEAvisoVencido, H00183_A150CAEEstado,
					H00183_A148CAEFVD, H00183_A147CAEFA, H00183_A146CAENA, H00183_A141CAERucE
					}
					, new Object[] {
					H00184_A144CAEDNro, H00184_A145CAEHNro, H00184_A143CAESerie, H00184_A142CAETCFE, H00184_A1EmpresaId, H00184_A515CAESucursalDgiCod, H00184_n515CAESucursalDgiCod, H00184_A149CAEUAS, H00184_A334CAEAvisoVencido, H00184_A150CAEEstado,
					H00184_A148CAEFVD, H00184_A147CAEFA, H00184_A146CAENA, H00184_A141CAERucE
					}
					, new Object[] {
					H00185_AGRID_nRecordCount
					}
					, new Object[] {
					H00186_A2FEFechaAlta, H00186_A3FECabId, H00186_A1EmpresaId, H00186_A4FEIDDocTipoCFE, H00186_n4FEIDDocTipoCFE, H00186_A5FEIDDocSerie, H00186_n5FEIDDocSerie, H00186_A21FEEMICdgDGISucur, H00186_n21FEEMICdgDGISucur, H00186_A6FEIDDocNro,
					H00186_n6FEIDDocNro, H00186_A310FEFacturaEsExterna, H00186_n310FEFacturaEsExterna
					}
					, new Object[] {
					H00187_A51SucursalId, H00187_A1EmpresaId, H00187_A320SucursalCodDgiSuc, H00187_A317SucursalNombre
					}
				}
			);
			// Gx_date replaces the DateTime.MinValue placeholder set earlier with today's date,
			// taken from the context.
			AV36Pgmname = "WWCAES";
			Gx_date = DateTimeUtil.Today( context);
			AV36Pgmname = "WWCAES";
			Gx_date = DateTimeUtil.Today( context);
			// The context error code is reset to 0 after setup, so later checks start with no
			// error.
			context.Gx_err = 0;
			// These two grid columns end up read-only.
			edtavDisponible_Enabled = 0;
			edtavSucnom_Enabled = 0;
		}
	}
}
