/*
 * Signs a user in from two URL parameters, the user code and then the password, and always
 * redirects to wwcaes.aspx. webExecute reads the user's row through cursor P00042.
 * aprclogin__default.getResults copies that row's columns into the one-element arrays handed to
 * the DataStoreProvider, and ClaveValida then checks the password. Only on a match does it store
 * the row's company and role as Context XML under the session key "Context", which loadcontext
 * reads back. On a failed sign-in the session is left as it was.
 */
using System;
using System.Security.Cryptography;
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
			// The arrays must exist before the provider is built, because getResults writes each
			// row into element 0 of these same arrays.
			P00042_A1EmpresaId = new long[1] ;
			P00042_A70RolId = new short[1] ;
			P00042_A71UsuarioClave = new string[1] ;
			pr_default = new DataStoreProvider(context, new aprclogin__default(), new Object[][] {new Object[] {P00042_A1EmpresaId, P00042_A70RolId, P00042_A71UsuarioClave}});
			/* Using cursor P00042 */
			pr_default.execute(0, new Object[] {AV8UsuarioCod});
			// Status 101 means the code found no user. The && then skips ClaveValida, whose Split
			// would otherwise run on the hash element that was never set.
			if ( (pr_default.getStatus(0) != 101) && ClaveValida(AV9UsuarioClave, P00042_A71UsuarioClave[0]) )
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

		// UsuarioClave holds the base64 salt, ':' and the base64 PBKDF2-SHA256 hash (10000 rounds, 32 bytes) of the password
		private static bool ClaveValida( string clave , string guardada )
		{
			string[] partes = guardada.Split(':');
			// A stored value without exactly one ':' counts as a wrong password, and so does one
			// with more than one.
			if ( partes.Length != 2 ) return false;
			using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(clave, Convert.FromBase64String(partes[0]), 10000, HashAlgorithmName.SHA256))
				return Convert.ToBase64String(kdf.GetBytes(32)) == partes[1];
		}

		private string AV8UsuarioCod, AV9UsuarioClave;
		private string[] P00042_A71UsuarioClave;
		private long[] P00042_A1EmpresaId;
		private short[] P00042_A70RolId;
		private SdtContext AV10Context;
		private DataStoreProvider pr_default;
	}

	public class aprclogin__default : DataStoreHelperBase
	{
		public override CursorDef[] getCursors( )
		{
			return new CursorDef[] {new CursorDef("P00042", "SELECT EmpresaId, RolId, UsuarioClave FROM Usuario WHERE UsuarioCod = @UsuarioCod", new string[] {"@UsuarioCod"})};
		}

		public override void getResults( int cursor , IFieldGetter rslt , Object[] buf )
		{
			((long[]) buf[0])[0] = rslt.getLong(1) ;
			((short[]) buf[1])[0] = rslt.getShort(2) ;
			((string[]) buf[2])[0] = rslt.getVarchar(3) ;
		}
	}
}
