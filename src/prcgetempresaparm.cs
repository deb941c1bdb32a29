/*
 * Reads one company-specific parameter value from EmpresaParm by company id and parameter code,
 * and returns an empty string when no row matches. The value reaches the caller through a
 * one-element buffer that prcgetempresaparm__default.getResults fills when the cursor fetches.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs {
	public class prcgetempresaparm : GXProcedure
	{
		public prcgetempresaparm( GxContext context )
		{
			this.context = context;
		}

		public void execute( long aP0_EmpresaId ,
		                     string aP1_EmpresaParmCod ,
		                     out string aP2_EmpresaParmValor )
		{
			AV8EmpresaId = aP0_EmpresaId;
			AV9EmpresaParmCod = aP1_EmpresaParmCod;
			AV10EmpresaParmValor = "";
			P00022_A64EmpresaParmValor = new string[] {""} ;
			// Position 0 of this buffer list is the array that getResults writes column 1 into.
			pr_default = new DataStoreProvider(context, new prcgetempresaparm__default(), new Object[][] {new Object[] {P00022_A64EmpresaParmValor}});
			/* Using cursor P00022 */
			pr_default.execute(0, new Object[] {AV8EmpresaId, AV9EmpresaParmCod});
			// Status 101 is treated as no row found, so the empty default set above is returned.
			if ( (pr_default.getStatus(0) != 101) )
			{
				AV10EmpresaParmValor = P00022_A64EmpresaParmValor[0];
			}
			pr_default.close(0);
			aP2_EmpresaParmValor = AV10EmpresaParmValor;
		}

		private long AV8EmpresaId;
		private string AV9EmpresaParmCod, AV10EmpresaParmValor;
		private string[] P00022_A64EmpresaParmValor;
		private DataStoreProvider pr_default;
	}

	public class prcgetempresaparm__default : DataStoreHelperBase
	{
		public override CursorDef[] getCursors( )
		{
			return new CursorDef[] {new CursorDef("P00022", "SELECT EmpresaParmValor FROM EmpresaParm WHERE EmpresaId = @EmpresaId and EmpresaParmCod = @EmpresaParmCod", new string[] {"@EmpresaId", "@EmpresaParmCod"})};
		}

		public override void getResults( int cursor , IFieldGetter rslt , Object[] buf )
		{
			((string[]) buf[0])[0] = rslt.getVarchar(1) ;
		}
	}
}
