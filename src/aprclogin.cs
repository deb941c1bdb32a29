using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http;
namespace GeneXus.Programs {
	public class aprclogin : GXHttpHandler
	{
		public aprclogin( )
		{
			context = new GxContext(  );
			IsMain = true;
		}

		public override void webExecute( )
		{
			AV8UsuarioCod = GetNextPar( );
			AV9UsuarioClave = GetNextPar( );
			P00042_A1EmpresaId = new long[1] ;
			P00042_A70RolId = new short[1] ;
			pr_default = new DataStoreProvider(context, new aprclogin__default(), new Object[][] {new Object[] {P00042_A1EmpresaId, P00042_A70RolId}});
			/* Using cursor P00042 */
			pr_default.execute(0, new Object[] {AV8UsuarioCod, AV9UsuarioClave});
			if ( (pr_default.getStatus(0) != 101) )
			{
				AV10Context = new SdtContext(context);
				AV10Context.gxTpr_Empresaid = P00042_A1EmpresaId[0];
				AV10Context.gxTpr_Rolid = P00042_A70RolId[0];
				context.GetSession().Set("Context", AV10Context.ToXml(false, true, "Context", "cfe.facturacionElectronica.com.uy"));
			}
			pr_default.close(0);
			context.wjLoc = formatLink("wwcaes.aspx");
			context.wjLocDisableFrm = 1;
			flushBuffer();
			context.CloseConnections();
		}

		private string AV8UsuarioCod, AV9UsuarioClave;
		private long[] P00042_A1EmpresaId;
		private short[] P00042_A70RolId;
		private SdtContext AV10Context;
		private DataStoreProvider pr_default;
	}

	public class aprclogin__default : DataStoreHelperBase
	{
		public override CursorDef[] getCursors( )
		{
			return new CursorDef[] {new CursorDef("P00042", "SELECT EmpresaId, RolId FROM Usuario WHERE UsuarioCod = @UsuarioCod and UsuarioClave = @UsuarioClave", new string[] {"@UsuarioCod", "@UsuarioClave"})};
		}

		public override void getResults( int cursor , IFieldGetter rslt , Object[] buf )
		{
			((long[]) buf[0])[0] = rslt.getLong(1) ;
			((short[]) buf[1])[0] = rslt.getShort(2) ;
		}
	}
}
