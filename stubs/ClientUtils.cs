// Stand-in for the host program's ClientUtils: who is signed in, the privilege lookup, pictures
// from the program's folder, and the host's Oracle database, here a SQLite file that the
// environment variable LAYOUT_DB names. The Oracle SQL of the screen runs as it is written: only
// the Oracle forms it uses are turned into SQLite's before it runs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

public static class ClientUtils
{
    public static string UserPara1;
    public static string fProgramName;
    public static string fFunctionName;
    public static string fCurrentProject;

    /// <summary>
    /// Oracle's dual and ALL_TAB_COLUMNS as views, and the stand-in's own privilege table.
    /// </summary>
    const string sSetup =
        "create view if not exists dual as select 'X' dummy; " +
        "create view if not exists ALL_TAB_COLUMNS as select upper(m.name) TABLE_NAME, upper(p.name) COLUMN_NAME " +
        "  from sqlite_master m, pragma_table_info(m.name) p where m.type = 'table'; " +
        "create table if not exists user_privilege (user_id text, function_name text, program_name text, privilege integer); ";

    public static DataSet ExecuteSQL(string sSQL)
    {
        return ExecuteSQL(sSQL, new object[0][]);
    }

    /// <summary>
    /// Runs one statement. Each Params row is { ParameterDirection, OracleType, name, value } and
    /// binds the value to ":name". The first table holds the rows, an empty one for insert, update
    /// and delete.
    /// </summary>
    public static DataSet ExecuteSQL(string sSQL, object[][] Params)
    {
        using (SqliteConnection conn = new SqliteConnection("Data Source=" + Environment.GetEnvironmentVariable("LAYOUT_DB")))
        {
            conn.Open();
            new SqliteCommand(sSetup, conn).ExecuteNonQuery();
            SqliteCommand cmd = new SqliteCommand(ToSqlite(sSQL), conn);
            foreach (object[] param in Params)
                cmd.Parameters.Add(new SqliteParameter(":" + param[2], param[3]));
            DataSet ds = new DataSet();
            new SqliteDataAdapter(cmd).Fill(ds);
            if (ds.Tables.Count == 0) ds.Tables.Add();
            return ds;
        }
    }

    /// <summary>
    /// The schema prefix, nvl, to_char with hh24:mi:ss, sysdate, "Delete table" and the (+) outer
    /// join, in SQLite's words.
    /// </summary>
    static string ToSqlite(string sSQL)
    {
        string s = Regex.Replace(sSQL, @"\bsajet\.", "", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\bnvl\(", "ifnull(", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\bto_char\((.+?),\s*'([^']*)'\)", m => "strftime('" +
            m.Groups[2].Value.Replace("hh24", "%H").Replace("mi", "%M").Replace("ss", "%S") + "'," + m.Groups[1].Value + ")", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\bsysdate\b", "datetime('now','localtime')", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"^\s*delete\s+(?!from\b)", "delete from ", RegexOptions.IgnoreCase);
        return s.Contains("(+)") ? OuterJoin(s) : s;
    }

    /// <summary>
    /// In "from t1 a, t2 b where ... x.c = b.c(+)" each table whose column carries (+) becomes
    /// "left join t2 b on" its marked conditions, in the order of the from list. The other
    /// conditions stay in where.
    /// </summary>
    static string OuterJoin(string s)
    {
        Match m = Regex.Match(s, @"^(.*?\bfrom\b)(.*?)\bwhere\b(.*?)(\border\s+by\b.*)?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        Dictionary<string, List<string>> joins = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        List<string> where = new List<string>();
        foreach (string sCond in Regex.Split(m.Groups[3].Value, @"\band\b", RegexOptions.IgnoreCase))
        {
            string sAlias = Regex.Match(sCond, @"(\w+)\.\w+\s*\(\+\)").Groups[1].Value;
            if (sAlias == "")
                where.Add(sCond);
            else if (joins.ContainsKey(sAlias))
                joins[sAlias].Add(sCond.Replace("(+)", ""));
            else
                joins[sAlias] = new List<string> { sCond.Replace("(+)", "") };
        }
        string sFrom = "";
        foreach (string sTable in m.Groups[2].Value.Split(','))
        {
            string sAlias = sTable.Trim().Split(' ').Last();
            if (joins.ContainsKey(sAlias))
                sFrom += " left join " + sTable + " on " + string.Join(" and ", joins[sAlias]);
            else
                sFrom += (sFrom == "" ? " " : ", ") + sTable;
        }
        return m.Groups[1].Value + sFrom + (where.Count > 0 ? " where " + string.Join(" and ", where) : "") + " " + m.Groups[4].Value;
    }

    /// <summary>
    /// The privilege level of the user for the function and program, 0 where none is stored.
    /// </summary>
    public static int GetPrivilege(string sUserID, string sFunction, string sProgram)
    {
        object[][] Params = new object[3][];
        Params[0] = new object[] { ParameterDirection.Input, OracleType.VarChar, "user_id", sUserID ?? "" };
        Params[1] = new object[] { ParameterDirection.Input, OracleType.VarChar, "function_name", sFunction ?? "" };
        Params[2] = new object[] { ParameterDirection.Input, OracleType.VarChar, "program_name", sProgram ?? "" };
        DataSet ds = ExecuteSQL("select privilege from user_privilege where user_id = :user_id " +
                                "and function_name = :function_name and program_name = :program_name", Params);
        return ds.Tables[0].Rows.Count == 0 ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["privilege"]);
    }

    /// <summary>
    /// A picture from the program's folder, null when the file is absent.
    /// </summary>
    public static Image LoadImage(string sFile)
    {
        string sPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sFile);
        return File.Exists(sPath) ? Image.FromFile(sPath) : null;
    }
}
