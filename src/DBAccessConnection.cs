using System.Configuration;
using System.Data.SqlClient;

namespace zalraZo
{
    public partial class DBAccess
    {
        // Read from the application's configuration once, before the first page is made: under
        // Mono, a System.Web.UI.Page turns ConfigurationManager to the web configuration.
        static readonly string connectionString = ConfigurationManager.ConnectionStrings["zalraZo"].ConnectionString;
        static readonly int webStranicaID = int.Parse(ConfigurationManager.AppSettings["WebStranicaID"]);

        /// <summary>
        /// The one connection that every call opens and closes, from the connection string
        /// "zalraZo" of the application's configuration.
        /// </summary>
        protected SqlConnection connection = new SqlConnection(connectionString);

        /// <summary>
        /// The site's number that every DORSANEX call sends, from the appSetting "WebStranicaID".
        /// </summary>
        protected int WebStranicaID = webStranicaID;
    }
}
