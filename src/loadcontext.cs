using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs {
	public class loadcontext : GXProcedure
	{
		public loadcontext( GxContext context )
		{
			this.context = context;
		}

		public void execute( out SdtContext aP0_Context )
		{
			/* The signed-in user's context, kept as XML in the web session; empty when nobody signed in. */
			AV8Context = new SdtContext(context);
			AV8Context.FromXml(context.GetSession().Get("Context"), "");
			aP0_Context = AV8Context;
		}

		public SdtContext executeUdp( )
		{
			execute(out aP0_Context);
			return aP0_Context ;
		}

		private SdtContext AV8Context, aP0_Context;
	}
}
