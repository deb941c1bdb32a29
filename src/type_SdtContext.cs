/*
 * Holds a company id and a role id; isauthorized grants access whenever the role id is nonzero.
 */
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class SdtContext : GxUserType
	{
		public SdtContext( GxContext context )
		{
			this.context = context;
		}

		public long gxTpr_Empresaid { get; set; }
		public short gxTpr_Rolid { get; set; }
	}
}
