/*
 * Writes the given value into CAEAvisoVencido of the CAES row matched by company, RUC, CFE type,
 * serie and start number, using one parameterized UPDATE; when no row matches, nothing changes.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs {
	public class prccaesavisovencido : GXProcedure
	{
		public prccaesavisovencido( GxContext context )
		{
			this.context = context;
		}

		public void execute( long aP0_EmpresaId ,
		                     long aP1_CAERucE ,
		                     short aP2_CAETCFE ,
		                     string aP3_CAESerie ,
		                     int aP4_CAEDNro ,
		                     short aP5_CAEAvisoVencido )
		{
			// The buffer list is empty because an UPDATE returns no columns to copy back.
			pr_default = new DataStoreProvider(context, new prccaesavisovencido__default(), new Object[][] {new Object[] {}});
			/* Optimized UPDATE. */
			/* Using cursor P00032 */
			pr_default.execute(0, new Object[] {aP5_CAEAvisoVencido, aP0_EmpresaId, aP1_CAERucE, aP2_CAETCFE, aP3_CAESerie, aP4_CAEDNro});
			pr_default.close(0);
			/* End optimized UPDATE. */
		}

		private DataStoreProvider pr_default;
	}

	public class prccaesavisovencido__default : DataStoreHelperBase
	{
		public override CursorDef[] getCursors( )
		{
			// Parameter names follow the order execute passes its values: the new value first,
			// then the five WHERE columns.
			return new CursorDef[] {new CursorDef("P00032", "UPDATE CAES SET CAEAvisoVencido = @CAEAvisoVencido WHERE EmpresaId = @EmpresaId and CAERucE = @CAERucE and CAETCFE = @CAETCFE and CAESerie = @CAESerie and CAEDNro = @CAEDNro", new string[] {"@CAEAvisoVencido", "@EmpresaId", "@CAERucE", "@CAETCFE", "@CAESerie", "@CAEDNro"})};
		}
	}
}
