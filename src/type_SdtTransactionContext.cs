/*
 * Carries a caller's object name, URL and delete flag together with a transaction name; the
 * strings start empty rather than null.
 */
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class SdtTransactionContext : GxUserType
	{
		public SdtTransactionContext( GxContext context )
		{
			this.context = context;
		}

		public string gxTpr_Callerobject { get; set; } = "";
		public bool gxTpr_Callerondelete { get; set; }
		public string gxTpr_Callerurl { get; set; } = "";
		public string gxTpr_Transactionname { get; set; } = "";
	}
}
