/*
 * Decides authorization by loading the session context through loadcontext and granting it
 * whenever that context's role id is nonzero.
 */
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs {
	public class isauthorized : GXProcedure
	{
		public isauthorized( GxContext context )
		{
			this.context = context;
		}

		public void execute( string aP0_GxObject ,
		                     out bool aP1_Authorized )
		{
			AV8Context = new loadcontext(context).executeUdp( );
			aP1_Authorized = ( AV8Context.gxTpr_Rolid != 0 );
		}

		private SdtContext AV8Context;
	}
}
