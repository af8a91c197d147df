/*
 * Small helpers for converting between character codes and characters, and for running a SQL
 * command into a new DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SOLRIFEN.Print
{
    public class PublicClass
    {
        #region Asc Chr
        public char Chr(int i)
        {
            return (Convert.ToChar(i));
        }
        public int Asc(char ch)
        {
            // ASCII encoding turns any character above 127 into '?', so such characters return 63.
            return System.Text.Encoding.ASCII.GetBytes(ch.ToString())[0];
        }
        #endregion

        #region Excute SQL
        public DataTable ExcuteSQLToDataTable(string strConn, string strCommand)
        {
            SqlConnection sqlconnection = new SqlConnection(strConn);
            DataTable dt = new DataTable();

            SqlDataAdapter da = new SqlDataAdapter(strCommand, sqlconnection);
            // Fill opens the closed connection itself and closes it again when done.
            da.Fill(dt);
            
            sqlconnection.Close();

            return dt;

        }
        #endregion

    }
}
