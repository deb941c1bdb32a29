/*
 * Reads one global parameter value from the Parm table by code and returns an empty string when no
 * row matches. It works like the company lookup but has no company id.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs {
	public class prcgetparm : GXProcedure
	{
		public prcgetparm( GxContext context )
		{
			this.context = context;
		}

		public void execute( string aP0_ParmCod ,
		                     out string aP1_ParmValor )
		{
			AV8ParmCod = aP0_ParmCod;
			AV9ParmValor = "";
			// The array must exist before the provider is built, because it is the buffer the
			// fetched value is copied into.
			P00012_A61ParmValor = new string[] {""} ;
			pr_default = new DataStoreProvider(context, new prcgetparm__default(), new Object[][] {new Object[] {P00012_A61ParmValor}});
			/* Using cursor P00012 */
			pr_default.execute(0, new Object[] {AV8ParmCod});
			// Status 101 means no row was fetched, so the empty default stays.
			if ( (pr_default.getStatus(0) != 101) )
			{
				AV9ParmValor = P00012_A61ParmValor[0];
			}
			pr_default.close(0);
			aP1_ParmValor = AV9ParmValor;
		}

		private string AV8ParmCod, AV9ParmValor;
		private string[] P00012_A61ParmValor;
		private DataStoreProvider pr_default;
	}

	public class prcgetparm__default : DataStoreHelperBase
	{
		public override CursorDef[] getCursors( )
		{
			return new CursorDef[] {new CursorDef("P00012", "SELECT ParmValor FROM Parm WHERE ParmCod = @ParmCod", new string[] {"@ParmCod"})};
		}

		public override void getResults( int cursor , IFieldGetter rslt , Object[] buf )
		{
			((string[]) buf[0])[0] = rslt.getVarchar(1) ;
		}
	}
}
