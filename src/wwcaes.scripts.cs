/*
 * Adds three JavaScript sources to the page context, each with a query-string suffix, whenever
 * nGXWrapped is not 1.
 */
namespace GeneXus.Programs
{
    public partial class wwcaes : GeneXus.Http.GXDataArea, System.Web.SessionState.IRequiresSessionState
    {
        protected void include_jscripts()
        {
            if (!(nGXWrapped == 1))
            {
                context.AddJavascriptSource("messages.spa.js", "?" + context.GetBuildNumber(80183));
                context.AddJavascriptSource("gxdec.js", "?" + context.GetBuildNumber(80183));
                // Unlike the two sources above, this suffix is a fixed literal, not a number from
                // context.GetBuildNumber.
                context.AddJavascriptSource("wwcaes.js", "?20236288181240");
            }
        }
    }
}
