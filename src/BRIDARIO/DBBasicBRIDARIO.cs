/*
 * Declares an empty class whose parameterless constructor does nothing and sets no state.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;


namespace zalraZo.BRIDARIO
{
    public class DBBasicBRIDARIO
    {
        public DBBasicBRIDARIO()
        {
        }
    }
}
