/*
 * Holds a grid's current page and its filter values. The filter collection is created with the
 * object and has no setter, so callers add to it rather than replace it.
 */
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class SdtGridState : GxUserType
	{
		public SdtGridState( GxContext context )
		{
			this.context = context;
		}

		public short gxTpr_Currentpage { get; set; }
		public GXBaseCollection<SdtGridState_FilterValue> gxTpr_Filtervalues { get; } = new GXBaseCollection<SdtGridState_FilterValue>();
	}

	public class SdtGridState_FilterValue : GxUserType
	{
		public SdtGridState_FilterValue( GxContext context )
		{
			this.context = context;
		}

		public string gxTpr_Value { get; set; } = "";
	}
}
